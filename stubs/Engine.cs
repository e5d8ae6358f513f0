// Stand-in for Unity's engine services (no Unity on this machine): host-driven time and input, logging,
// level loading, file-backed PlayerPrefs, a ground-plane Physics, silent audio/animation and editor attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; set; }
		/// <summary>
		/// Unity's deltaTime is read-only and scaled by timeScale; here it is whatever value was
		/// last assigned, and timeScale leaves it unchanged.
		/// </summary>
		public static float deltaTime { get; set; }
		public static float unscaledDeltaTime { get; set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; set; }
	}

	public enum KeyCode
	{
		Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		public static HashSet<KeyCode> keysDown = new();
		/// <summary>
		/// Reports a key for as long as keysDown holds it, where Unity reports it only in the frame
		/// the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application
	{
		public static Action<string> levelLoader;
		public static void LoadLevel(string name)
		{
			if (levelLoader != null) levelLoader(name);
			else Console.WriteLine("level: " + name);
		}
	}

	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static string loaded;
		static Dictionary<string, object> d;
		static CultureInfo C => CultureInfo.InvariantCulture;
		static Dictionary<string, object> D
		{
			get
			{
				if (loaded != path)
				{
					loaded = path;
					d = new();
					if (File.Exists(path))
						foreach (var l in File.ReadAllLines(path))
						{
							var p = l.Split('\t', 3);
							if (p.Length == 3) d[p[0]] = p[1] == "i" ? int.Parse(p[2], C) : p[1] == "f" ? float.Parse(p[2], C) : p[2];
						}
				}
				return d;
			}
		}
		static void Write() => File.WriteAllText(path, string.Concat(d.Select(e =>
			e.Key + "\t" + (e.Value is int ? "i" : e.Value is float ? "f" : "s") + "\t" + (e.Value is float f ? f.ToString("R", C) : Convert.ToString(e.Value, C)) + "\n")));
		static void Set(string k, object v) { D[k] = v; Write(); }
		public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => D.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static bool HasKey(string key) => D.ContainsKey(key);
		public static void DeleteKey(string key) { D.Remove(key); Write(); }
		public static void DeleteAll() { D.Clear(); Write(); }
		/// <summary>
		/// Empty here, unlike Unity's Save, which writes changes to disk; this stub already
		/// rewrites its file on every set or delete.
		/// </summary>
		public static void Save() { }
	}

	public struct RaycastHit { public Vector3 point; public float distance; }

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			var n = direction.normalized;
			hitInfo = default;
			// Only the ground plane y = 0 can be hit, where Unity tests colliders: an origin at y
			// 3 pointing straight down gives distance 3.
			if (n.y >= 0 || origin.y < 0) return false;
			hitInfo.distance = origin.y / -n.y;
			hitInfo.point = origin + n * hitInfo.distance;
			return true;
		}
	}

	public class Collider : Component { }

	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			var p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Animator : Behaviour
	{
		public List<string> triggers = new();
		Dictionary<string, float> floats = new();
		public void SetTrigger(string name) => triggers.Add(name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip, lastOneShot;
		public float volume = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
	}

	public class AudioClip : Object { public AudioClip(string name = "") { this.name = name; } }
	public class Sprite : Object { public Sprite(string name = "") { this.name = name; } }
	public class Canvas : Behaviour { }

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspectorAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
