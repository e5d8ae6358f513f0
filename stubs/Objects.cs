// Stand-in for Unity's UnityEngine object model (no Unity on this machine): objects, GameObjects, components,
// transforms and MonoBehaviours with a frame-stepped coroutine runner; the host drives Awake/Start/Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		public bool destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool x = a is null || a.destroyed, y = b is null || b.destroyed;
			return x || y ? x && y : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
		protected Object Copy() => (Object)MemberwiseClone();

		public static T Instantiate<T>(T original) where T : Object => Inst(original, null, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Inst(original, position, rotation);
		static T Inst<T>(T o, Vector3? p, Quaternion r) where T : Object
		{
			var s = o as GameObject ?? (o as Component)?.gameObject;
			if (s is null) return (T)o.Copy();
			var g = Clone(s, s.name + "(Clone)");
			if (p != null) { g.transform.position = p.Value; g.transform.rotation = r; }
			if (MonoBehaviour.running) g.AwakeTree();
			return (o is Component c ? g.components[s.components.IndexOf(c)] : (Object)g) as T;
		}
		static GameObject Clone(GameObject s, string n)
		{
			var g = new GameObject(n) { tag = s.tag, activeSelf = s.activeSelf };
			if (s.transform is RectTransform) g.AddComponent<RectTransform>();
			Transform a = s.transform, b = g.transform;
			b.localPosition = a.localPosition; b.localRotation = a.localRotation; b.localScale = a.localScale;
			foreach (var c in s.components)
				if (c is not Transform)
				{
					var k = (Component)c.Copy();
					k.gameObject = g;
					if (k is MonoBehaviour m) { m.awoken = m.started = false; m.routines = new(); }
					g.components.Add(k);
				}
			foreach (var t in a.children) Clone(t.gameObject, t.name).transform.parent = b;
			return g;
		}
		/// <summary>
		/// Takes effect at once; Unity delays destruction until the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g) { g.transform.parent = null; g.Kill(); }
			else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}
		public static T FindObjectOfType<T>() where T : Object => FindObjectOfType(typeof(T)) as T;
		public static Object FindObjectOfType(Type t)
		{
			foreach (var g in GameObject.all)
				if (g.activeInHierarchy && g.GetComponent(t) is Component c) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new();
		public List<Component> components = new();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public GameObject(string name = "New Game Object") { this.name = name; all.Add(this); Add(new Transform()); }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only Awake runs on activation here; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool v) { activeSelf = v; if (v && MonoBehaviour.running) AwakeTree(); }
		internal void AwakeTree()
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToArray()) (c as MonoBehaviour)?.DoAwake();
			foreach (var t in transform.children.ToArray()) t.gameObject.AwakeTree();
		}
		internal void Kill()
		{
			destroyed = true;
			all.Remove(this);
			foreach (var c in components) c.destroyed = true;
			foreach (var t in transform.children) t.gameObject.Kill();
		}
		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
		public Component GetComponent(Type t) => components.Find(t.IsInstanceOfType);
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public Component AddComponent(Type t) => Add((Component)Activator.CreateInstance(t));
		Component Add(Component c)
		{
			c.gameObject = this;
			if (c is Transform t)
			{
				if (transform is null) components.Add(t);
				else { t.Take(transform); components[0] = t; }
				transform = t;
			}
			else components.Add(c);
			if (c is MonoBehaviour m && MonoBehaviour.running && activeInHierarchy) m.DoAwake();
			return c;
		}
		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		public static bool running;
		public bool awoken, started;
		internal List<Routine> routines = new();
		internal class Routine : Coroutine { public IEnumerator e; public float due; public int frame; }

		public bool Call(string method, params object[] args)
		{
			for (var t = GetType(); t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters().Length == args.Length)
					{
						try { m.Invoke(this, args); }
						catch (TargetInvocationException x) { ExceptionDispatchInfo.Capture(x.InnerException).Throw(); }
						return true;
					}
			return false;
		}
		public void DoAwake() { if (!awoken) { awoken = true; Call("Awake"); } }
		public void DoStart() { if (!started) { started = true; Call("Start"); } }
		public static void print(object message) => Console.WriteLine(message);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { e = routine };
			routines.Add(r);
			if (!Step(r)) routines.Remove(r);
			return r;
		}
		public void StepCoroutines()
		{
			foreach (var r in routines.ToArray())
				if (r.frame != Time.frameCount && Time.time >= r.due && routines.Contains(r) && !Step(r)) routines.Remove(r);
		}
		static bool Step(Routine r)
		{
			r.frame = Time.frameCount;
			if (!r.e.MoveNext()) return false;
			r.due = Time.time + (r.e.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform p;
		public List<Transform> children = new();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get => p; set { p?.children.Remove(this); p = value; p?.children.Add(this); } }
		public Vector3 position
		{
			get => p is null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p is null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
		}
		public Quaternion rotation
		{
			get => p is null ? localRotation : p.rotation * localRotation;
			set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		/// <summary>
		/// Matches direct children by name only; Unity also accepts a slash-separated path.
		/// </summary>
		public Transform Find(string name) => children.Find(c => c.name == name);
		public Transform GetChild(int i) => children[i];
		public int childCount => children.Count;
		internal void Take(Transform o)
		{
			localPosition = o.localPosition; localRotation = o.localRotation; localScale = o.localScale;
			children = o.children;
			foreach (var c in children) c.p = this;
			p = o.p;
			if (p is not null) p.children[p.children.IndexOf(o)] = this;
		}
	}

	public class RectTransform : Transform { }
}
