/*
 * Bridges Unity to Java ad and payment classes through AndroidJavaClass static calls. Load reads a
 * text file from streaming assets and splits it into the ad and pay class names. Init then
 * resolves those classes and the current activity, initialises both, and creates the callback
 * objects whose names it passes to the Java side. The ad, mask and pay methods call through the
 * cached class, activity and window fields, so they depend on that setup having finished. Banner
 * and full-screen ads are skipped once the NoAds preference is nonzero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Adunion4Unity : MonoBehaviour
{
	private static Adunion4Unity mInstance;

	/// <summary>
	/// Lazily creates a persistent host object if none exists; Awake also assigns mInstance, so an
	/// instance placed in a scene registers itself.
	/// </summary>
	public static Adunion4Unity Instance {
		get {
			if (mInstance == null) {
				GameObject go = new GameObject("Adunion4Unity");
				mInstance = go.AddComponent<Adunion4Unity> ();
				DontDestroyOnLoad (go);
			}
			return mInstance;
		}
	}

	private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidPayClass;
	private AndroidJavaObject mMaskView;
	private AndroidJavaObject mActivity;
	private AndroidJavaObject mWindow;

	public string[] IAPids = new string[]{
		"dribbling_subscription",
		"practice_subscription",
		"ball7",
		"ball8",
		"ball9",
		"ball10",
		"ball11",
		"ball12",
		"ball13",
		"ball14",
		"ball15",
		"ball16",
		"ball17",
		"ball18",
		"ball19",
		"ball20",
		"ball21",
		"ball22",
		"ball23",
		"ball24",
		"ball25",
		"ball26",
		"jersey9",
		"jersey10",
		"jersey11",
		"jersey12",
		"jersey13",
		"jersey14",
		"jersey15",
		"jersey16",
		"jersey17",
		"jersey18",
		"jersey19",
		"crampon2",
		"crampon3",
		"crampon4",
		"crampon5",
		"crampon6",
		"ticket5",
		"ticket20",
		"ticket50",
		"ticket100",
		"mp100000",
		"mp250000",
		"mp500000",
		"mp1000000",
		"mp5000000",
		"starterpack"
	};

	private string AndroidAdClassName;
	private string AndroidPayClassName;

	private bool isShowMask = false;

	public void Load()
	{
		// WWW is used because on Android the streaming assets folder lives inside the APK and is
		// not reachable through ordinary file IO.
		string path = Application.streamingAssetsPath + "/0.dat";
		StartCoroutine(ILoad(path));
	}

	void Awake()
	{
		Debug.Log("Aduion4Unity Awake ++");
		mInstance = this;
		DontDestroyOnLoad (gameObject);
	}

	public IEnumerator ILoad(string path)
	{
		WWW www = new WWW(path);
		yield return www;

		string name = www.text;
		www.Dispose();
		Debug.Log("+++--- name: " + name);

		// A text such as "A_B" yields arr[0]="A" for the ad class and arr[1]="B" for the pay
		// class; any further underscore-separated parts are ignored.
		string[] arr = name.Split('_');
		AndroidAdClassName = arr[0];
		AndroidPayClassName = arr[1];
		Init();
		yield break;
	}

	private void Init()
	{
		// The null checks keep repeated Init calls from re-resolving Java classes or the activity.
		if (mAndroidAdClass == null) {
			mAndroidAdClass = new AndroidJavaClass (AndroidAdClassName);
		}
		if (mAndroidPayClass == null) {
			mAndroidPayClass = new AndroidJavaClass (AndroidPayClassName);
		}
		if (mActivity == null) {
			using (AndroidJavaClass jc = new AndroidJavaClass (UnityPlayerName)) {
				mActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			}	
		}

		if (mAndroidAdClass != null && mActivity != null) {
			mAndroidAdClass.CallStatic ("init", mActivity);
		}
		//支付初始化
		if(mAndroidPayClass != null && mActivity != null){
			mAndroidPayClass.CallStatic("onCreate",mActivity);
		}

		// The window is cached for the mask view's Show and Hide calls.
		if (mWindow == null && mActivity != null) {
			mWindow = mActivity.Call<AndroidJavaObject> ("getWindow");
		}	

		//看视频回调
		GameObject videoObj = new GameObject();
		videoObj.name = "AdVedioCallBack";
		// The ad class is told the callback object's name before the AdVedioCallBack component is
		// added; adding it runs its Awake, which sets its Instance.
		SetHandleName(videoObj.name);
		videoObj.AddComponent<AdVedioCallBack>();
		//支付回调
		GameObject payObj = new GameObject();
		payObj.name = "PayCallback";
		if(mAndroidPayClass != null)
			mAndroidPayClass.CallStatic("setHandleName",payObj.name);
		payObj.AddComponent<AdPayCallback>();
	}

	private void SetHandleName(string name)
	{
		mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
	}

	public void ShowBanner(string position)
	{
		// The default of 0 means ads show unless NoAds has been stored as nonzero.
		if (PlayerPrefs.GetInt("NoAds", 0) == 0)
		{
			Debug.Log ("+++ ShowBanner: " + position);
			mAndroidAdClass.CallStatic ("showBanner", mActivity, position);
		}
	}

	public void CloseBanner()
	{
		Debug.Log("+++ CloseBanner:");
		mAndroidAdClass.CallStatic ("closeBannerAd", mActivity);
	}

	public void ShowFullScreenAd(string type)
	{
		if (PlayerPrefs.GetInt("NoAds", 0) == 0)
		{
			Debug.Log ("+++ ShowFullScreenAd: " + type);
			mAndroidAdClass.CallStatic ("showFullAd", mActivity, type);
		}
	}

	public void ShowVideoAd(string type)
	{
		Debug.Log ("+++ ShowVideoAd: " + type);
		mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
	}

	public void MoreGame()
	{
		mAndroidAdClass.CallStatic ("MoreGame", mActivity, "moregame");
	}

	public void ExitGame()
	{
		if (mAndroidAdClass != null) {
			Debug.Log ("+++ ExitGame: ");
			mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
		}
	}

	public void ShowMaskLogo()
	{
		// The flag keeps repeated calls from queueing more than one ShowMask; it is flipped on the
		// Unity thread before the runnable runs.
		if (!isShowMask)
		{
			isShowMask = true;
			// The view work is posted through runOnUiThread so that it runs on the Android UI
			// thread.
			mActivity.Call ("runOnUiThread", new AndroidJavaRunnable (ShowMask));
		}
	}

	private void ShowMask()
	{
		if (mMaskView == null) {
			mMaskView = new AndroidJavaObject ("com.lt.simpleimage.SimpleView", mActivity);
		}

		if (mMaskView != null) {
			mMaskView.Call ("Show", mWindow);
		}
	}

	private void HideMask()
	{
		// If hide is requested before any show, a fresh view is created so that Hide still has a
		// target.
		if (mMaskView == null) {
			mMaskView = new AndroidJavaObject ("com.lt.simpleimage.SimpleView", mActivity);
		}

		if (mMaskView != null) {
			mMaskView.Call ("Hide", mWindow);
		}
	}

	public void CloseMaskLogo()
	{
		if (isShowMask)
		{
			isShowMask = false;
			mActivity.Call ("runOnUiThread", new AndroidJavaRunnable (HideMask));
		}
	}

	/**
		调用支付
	*/
	public void Pay(int payid,string payStr){
		if(mAndroidPayClass != null){
			Debug.Log("+++ pay id: "+payid);
			// When called through Pay(string), payid is the product's index in IAPids.
			mAndroidPayClass.CallStatic("doCharge",payid,payStr);
		}
	}

	public void Pay(string payStr){
		Debug.Log(payStr);
		int i = 0;
		// Linear search for the product id, so "ball7" gives i=2 and doCharge receives 2.
		for(;!payStr.Equals(IAPids[i]);i++);
		Pay(i,payStr);
	}

	/// <summary>
	/// Ticks count 100-nanosecond units since 0001-01-01, and dividing by TicksPerSecond
	/// (10,000,000) truncates them to whole seconds, so the result is not Unix epoch time.
	/// </summary>
	public long GetServerTime(){
		// Whole seconds of local device time.
		return System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
	}


}
