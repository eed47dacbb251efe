/*
 * Receives video-ad results on the game object whose name Adunion4Unity registers with the Java ad
 * class, and runs the stored callback when the result parses to 1; the callback is cleared
 * afterwards, so each SetCallback fires at most once.
 */
using UnityEngine;
using System;

public class AdVedioCallBack : MonoBehaviour {

	private Action callback;

	private static AdVedioCallBack mInstance;

	public static AdVedioCallBack Instance {
		get {
			return mInstance;
		}
	}

	void Awake()
	{
		Debug.Log ("+++AdVedioCallBack Awake: ");
		// The most recently woken instance wins; Instance stays null until some Awake has run.
		mInstance = this;

		DontDestroyOnLoad (gameObject);
	}

	public void handleResult(string result)
	{
		Debug.Log ("+++AdVedioCallBack handleResult: " + result);
		if (!String.IsNullOrEmpty (result))
		{
			if (Int32.Parse (result) == 1)
			{
				Debug.Log ("+++AdVedioCallBack");
				if (callback == null)
					Debug.Log ("DEMO1");
				
				if (callback != null)
				{
					callback.Invoke ();
					callback = null;
				}
			}
		}
	}

	public void SetCallback(Action action)
	{
		callback = action;
	}
}
