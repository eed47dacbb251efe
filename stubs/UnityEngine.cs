// Stand-in for the Unity engine, which is not rebuilt here: only the members the scripts call,
// doing for them what Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void DontDestroyOnLoad(Object target)
		{
			// No scene is ever unloaded here, so there is nothing to keep.
		}
	}

	public class GameObject : Object
	{
		private static readonly List<GameObject> all = new List<GameObject>();
		private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
		public string name;

		public GameObject() : this("New Game Object") {}

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Invoke(component, "Awake");
			return component;
		}

		// Of several objects with one name, the newest answers.
		public static GameObject Find(string name)
		{
			return all.FindLast(go => go.name == name);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour component in components)
				Invoke(component, methodName, value);
		}

		private static void Invoke(MonoBehaviour component, string methodName, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(component, args);
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }

		// Runs the routine to its end at once; a yielded WWW has already read its file.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) {}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Application
	{
		public static string streamingAssetsPath {
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}
	}

	public class WWW : IDisposable
	{
		public string text { get; private set; }

		public WWW(string url)
		{
			text = File.ReadAllText(url);
		}

		// The file is read whole at once, so no request is left to release.
		public void Dispose() {}
	}
}
