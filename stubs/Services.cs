// Stand-ins for the outside services the game calls (Flurry analytics, the ad network): nothing is sent,
// each call prints what it would send or show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;
		public static T Instance => instance == null ? instance = (T)new GameObject(typeof(T).Name).AddComponent(typeof(T)) : instance;
	}

	public class Flurry : MonoSingleton<Flurry>
	{
		public HashSet<string> openEvents = new();
		public void BeginLogEvent(string name) { openEvents.Add(name); Console.WriteLine("analytics: begin " + name); }
		public void EndLogEvent(string name) { if (openEvents.Remove(name)) Console.WriteLine("analytics: end " + name); }
	}
}

public class GBNHZshow : MonoBehaviour
{
	public static GBNHZshow Instance;
	void Awake() => Instance = this;
	public void Show() => Console.WriteLine("ad: shown");
	public void ShowNow() => Show();
}

public class LANRIDORFlurry : MonoBehaviour
{
	public void pSetEventNameKeyVal(string eventName, string key, string val) => Console.WriteLine($"analytics: {eventName} {key}={val}");
}
