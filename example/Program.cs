// The start: does the host's part (Instance, Load), then makes each job's call once, as the game would.
using UnityEngine;

Adunion4Unity ad = Adunion4Unity.Instance;
ad.Load ();
ad.ShowBanner ("bottom");
ad.CloseBanner ();
ad.ShowFullScreenAd ("pause");
AdVedioCallBack.Instance.SetCallback (() => Debug.Log ("+++ reward given"));
ad.ShowVideoAd ("reward");
ad.MoreGame ();
ad.ExitGame ();
ad.ShowMaskLogo ();
ad.CloseMaskLogo ();
AdPayCallback.Instance.SetCallback (() => Debug.Log ("+++ charge paid"));
ad.Pay ("ball7");
Debug.Log ("+++ server time: " + ad.GetServerTime ());
