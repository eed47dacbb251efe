using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, through Adunion4Unity as the example joins it.
public class JobTests
{
	const string Ad = "org.example.ads.AdBridge.";
	const string Pay = "org.example.pay.PayBridge.";
	readonly Adunion4Unity ad = Adunion4Unity.Instance;

	/// <summary>
	/// xUnit builds a new instance per test, so this reset runs before each one and keeps records,
	/// Paid and NoAds from leaking between tests; Load comes last so its calls are recorded once.
	/// </summary>
	public JobTests()
	{
		AndroidJavaObject.Calls.Clear ();
		AndroidJavaObject.Paid = false;
		PlayerPrefs.SetInt ("NoAds", 0);
		ad.Load ();
	}

	int Count(string call)
	{
		return AndroidJavaObject.Calls.Count (c => c == call);
	}

	[Fact]
	public void LoadInitsBothClassesAndRegistersTheCallbacks()
	{
		Assert.Equal (1, Count (Ad + "init(android.app.Activity)"));
		Assert.Equal (1, Count (Pay + "onCreate(android.app.Activity)"));
		Assert.Equal (1, Count (Ad + "setHandleName(android.app.Activity, AdVedioCallBack)"));
		Assert.Equal (1, Count (Pay + "setHandleName(PayCallback)"));
		Assert.NotNull (AdVedioCallBack.Instance);
		Assert.NotNull (AdPayCallback.Instance);
	}

	[Fact]
	public void BannerShowsUnlessNoAdsAndCloses()
	{
		PlayerPrefs.SetInt ("NoAds", 1);
		ad.ShowBanner ("top");
		Assert.Equal (0, Count (Ad + "showBanner(android.app.Activity, top)"));
		PlayerPrefs.SetInt ("NoAds", 0);
		ad.ShowBanner ("top");
		Assert.Equal (1, Count (Ad + "showBanner(android.app.Activity, top)"));
		ad.CloseBanner ();
		Assert.Equal (1, Count (Ad + "closeBannerAd(android.app.Activity)"));
	}

	[Fact]
	public void FullScreenAdShowsUnlessNoAds()
	{
		PlayerPrefs.SetInt ("NoAds", 1);
		ad.ShowFullScreenAd ("pause");
		Assert.Equal (0, Count (Ad + "showFullAd(android.app.Activity, pause)"));
		PlayerPrefs.SetInt ("NoAds", 0);
		ad.ShowFullScreenAd ("pause");
		Assert.Equal (1, Count (Ad + "showFullAd(android.app.Activity, pause)"));
	}

	[Fact]
	public void VideoAdGivesTheRewardOnceAndOnlyOnOne()
	{
		int rewards = 0;
		AdVedioCallBack.Instance.SetCallback (() => rewards++);
		// Neither "0" nor an empty result fires the reward, so the callback stays pending.
		AdVedioCallBack.Instance.handleResult ("0");
		AdVedioCallBack.Instance.handleResult ("");
		Assert.Equal (0, rewards);
		ad.ShowVideoAd ("reward");
		Assert.Equal (1, Count (Ad + "showVideo(android.app.Activity, reward)"));
		Assert.Equal (1, rewards);
		AdVedioCallBack.Instance.handleResult ("1");
		Assert.Equal (1, rewards);
	}

	[Fact]
	public void MoreGameCallsTheAdClass()
	{
		ad.MoreGame ();
		Assert.Equal (1, Count (Ad + "MoreGame(android.app.Activity, moregame)"));
	}

	[Fact]
	public void ExitGameShowsTheExitDialog()
	{
		ad.ExitGame ();
		Assert.Equal (1, Count (Ad + "showExitDialog(android.app.Activity, Are you sure exit game?)"));
	}

	[Fact]
	public void MaskLogoShowsAndHidesOnceEach()
	{
		ad.ShowMaskLogo ();
		ad.ShowMaskLogo ();
		ad.CloseMaskLogo ();
		ad.CloseMaskLogo ();
		Assert.Equal (2, Count ("android.app.Activity.runOnUiThread(UnityEngine.AndroidJavaRunnable)"));
		Assert.Equal (1, Count ("com.lt.simpleimage.SimpleView.Show(android.view.Window)"));
		Assert.Equal (1, Count ("com.lt.simpleimage.SimpleView.Hide(android.view.Window)"));
	}

	[Fact]
	public void PayChargesTheProductIndexAndTellsOnlyAPaidCharge()
	{
		int paid = 0;
		AdPayCallback.Instance.SetCallback (() => paid++);
		ad.Pay ("ball7");
		Assert.Equal (1, Count (Pay + "doCharge(2, ball7)"));
		Assert.Equal (0, paid);
		AndroidJavaObject.Paid = true;
		// Two paid charges fire once, since the first clears the callback.
		ad.Pay ("ball7");
		ad.Pay ("ball7");
		Assert.Equal (1, paid);
		Assert.Throws<IndexOutOfRangeException> (() => ad.Pay ("ball99"));
	}

	[Fact]
	public void ServerTimeIsTheDeviceTimeInWholeSeconds()
	{
		// Whole local seconds since year 1; the range allows a second to tick over before the
		// call.
		long before = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		Assert.InRange (ad.GetServerTime (), before, before + 1);
	}
}
