/*
 * Keeps one pending action for a payment result: Awake makes the component the shared instance,
 * and handleResult runs the action on "1".
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour {

	private Action callback;

	private static AdPayCallback mInstance;

	/// <summary>
	/// Null until an Awake runs; a later component's Awake replaces it.
	/// </summary>
	public static AdPayCallback Instance {
		get {
			return mInstance;
		}
	}

	void Awake()
	{
		Debug.Log ("+++AdPayCallback Awake: ");
		mInstance = this;

		DontDestroyOnLoad (gameObject);
	}

	public void handleResult(string result)
	{
		Debug.Log ("+++AdPayCallback handleResult: " + result);
		// Only "1" (paid) fires the callback, once per SetCallback.
		if (result == "1" && callback != null)
		{
			callback.Invoke ();
			callback = null;
		}
	}

	public void SetCallback(Action action)
	{
		callback = action;
	}
}
