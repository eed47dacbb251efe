// Stand-in for Unity's Android bridge and the Java side behind it (an ad SDK, a billing SDK and a
// device, not rebuilt here): no Java runs, so each call is printed as "java: Class.method(args)"
// and kept in Calls; the ad and pay classes answer by UnitySendMessage's way, on the object name
// that setHandleName gave them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> Calls = new List<string>();
		// The billing stand-in answers unpaid; only a test's own call sets this.
		public static bool Paid;
		private static readonly Dictionary<string, string> handleNames = new Dictionary<string, string>();

		protected readonly string className;

		// A handle to an existing Java object or class: making it calls no Java.
		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public AndroidJavaObject(string className, params object[] args) : this(className)
		{
			Record("<init>", args);
		}

		public override string ToString()
		{
			return className;
		}

		protected void Record(string methodName, object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			Debug.Log("java: " + call);
			Calls.Add(call);
		}

		public void Call(string methodName, params object[] args)
		{
			Record(methodName, args);
			if (methodName == "runOnUiThread")
				((AndroidJavaRunnable)args[0])();
		}

		// Only getWindow is asked for.
		public T Call<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return (T)(object)new AndroidJavaObject("android.view.Window");
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Record(methodName, args);
			if (methodName == "setHandleName")
				handleNames[className] = (string)args[args.Length - 1];
			else if (methodName == "showVideo")
				Answer("1");
			else if (methodName == "doCharge")
				Answer(Paid ? "1" : "0");
		}

		private void Answer(string result)
		{
			GameObject.Find(handleNames[className]).SendMessage("handleResult", result);
		}

		public void Dispose() {}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) {}

		// Only UnityPlayer.currentActivity is asked for.
		public T GetStatic<T>(string fieldName)
		{
			Record(fieldName, new object[0]);
			return (T)(object)new AndroidJavaObject("android.app.Activity");
		}
	}
}
