// Stand-in for the Unity engine's player loop (not Unity's code): what the host (the example, the
// tests) calls to load a scene, run frames, touch, press keys, report contacts and start over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> all = new List<Component>();
		internal static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static double now;
		static double fixedTime;
		static int frame;
		static bool loading;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Builds a scene as Unity loads one: every object first, then Awake and OnEnable.</summary>
		public static void Load(Action build)
		{
			loading = true;
			build();
			loading = false;
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour && o.activeInHierarchy) Wake((MonoBehaviour)c);
		}

		/// <summary>Empties the scene, input and time, and PlayerPrefs unless they are kept for a new launch.</summary>
		public static void Reset(bool keepPrefs = false)
		{
			foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null) Destroy(o);
			objects.Clear(); all.Clear(); invokes.Clear(); coroutines.Clear();
			now = fixedTime = 0; frame = 0;
			if (!keepPrefs) PlayerPrefs.DeleteAll();
			Input.held = Input.up = false; Input.keys.Clear();
			Application.openedURLs.Clear(); Application.quitRequested = false;
			AudioListener.pause = false;
		}

		/// <summary>One frame of 1/60 s: Start (also of what another Start enabled), the fixed steps with the bodies' motion, Update, Invoke, coroutines.</summary>
		public static void Frame()
		{
			frame++;
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour mb in Live())
					if (!mb.started && mb.live) { mb.started = again = true; Call(mb, "Start"); }
			}
			now += 1.0 / 60;
			while (fixedTime + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live()) if (mb.live && mb.started) Call(mb, "FixedUpdate");
				foreach (Component c in all.ToArray())
				{
					Rigidbody2D rb = c as Rigidbody2D;
					if (rb == null || !rb.gameObject.activeInHierarchy) continue;
					rb.transform.position += (Vector3)rb.velocity * Time.fixedDeltaTime;
					rb.transform.eulerAngles += new Vector3(0, 0, rb.angularVelocity * Time.fixedDeltaTime);
				}
			}
			Time.deltaTime = 1f / 60;
			foreach (MonoBehaviour mb in Live()) if (mb.live && mb.started) Call(mb, "Update");
			foreach (var i in invokes.FindAll(x => x.Item3 <= now + 1e-6))
			{
				invokes.Remove(i);
				if (!i.Item1.gameObject.destroyed) Call(i.Item1, i.Item2);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (coroutines.Contains(co) && frame >= co.frame && now >= co.until - 1e-6) Step(co);
			Input.up = false;
			Input.keys.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		/// <summary>Holds a finger at a point given in fractions of the screen, 0 0 bottom left.</summary>
		public static void Touch(float x, float y)
		{
			Input.held = true;
			Input.mousePosition = new Vector3(x * Screen.width, y * Screen.height, 0);
		}

		public static void Release() { Input.held = false; Input.up = true; }

		/// <summary>The active object of that name nearest to a point.</summary>
		public static GameObject Nearest(string name, Vector3 to)
		{
			GameObject best = null;
			foreach (GameObject o in objects)
				if (o.name == name && o.activeInHierarchy && (best == null || Vector3.Distance(o.transform.position, to) < Vector3.Distance(best.transform.position, to))) best = o;
			return best;
		}

		/// <summary>The key reads as pressed down for the next frame.</summary>
		public static void Press(KeyCode key) { Input.keys.Add(key); }

		/// <summary>The app goes to the background (true) or comes back.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Live()) if (mb.live) Call(mb, "OnApplicationPause", paused);
		}

		/// <summary>
		/// Two colliders touch: trigger enter and one stay both ways where either is a trigger, else a
		/// collision enter both ways with a normal pointing from the other object.
		/// </summary>
		public static void Contact(GameObject a, GameObject b)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
			if (ca.isTrigger || cb.isTrigger)
			{
				Send(a, "OnTriggerEnter2D", cb); Send(b, "OnTriggerEnter2D", ca);
				Send(a, "OnTriggerStay2D", cb); Send(b, "OnTriggerStay2D", ca);
			}
			else
			{
				Vector2 n = ((Vector2)(a.transform.position - b.transform.position)).normalized;
				Send(a, "OnCollisionEnter2D", new Collision2D(b, n));
				Send(b, "OnCollisionEnter2D", new Collision2D(a, -n));
			}
		}

		internal static void Send(GameObject o, string method, params object[] args)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour) Call((MonoBehaviour)c, method, args);
		}

		static MonoBehaviour[] Live()
		{
			return all.FindAll(c => c is MonoBehaviour && ((MonoBehaviour)c).live).ConvertAll(c => (MonoBehaviour)c).ToArray();
		}

		/// <summary>Calls a method by name whatever its access; a missing one is passed over.</summary>
		internal static object Call(MonoBehaviour mb, string method, params object[] args)
		{
			Type t = mb.GetType();
			string key = t.FullName + "." + method + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type x = t; m == null && x != null; x = x.BaseType)
					foreach (MethodInfo i in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (i.Name == method && i.GetParameters().Length == args.Length) { m = i; break; }
				methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (loading) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable"); }
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.live) return;
			mb.live = false;
			Call(mb, "OnDisable");
		}

		/// <summary>
		/// An object became active or inactive in the hierarchy, with the children active themselves;
		/// deactivation also stops their coroutines.
		/// </summary>
		internal static void Activation(GameObject o, bool on)
		{
			if (loading) return;
			foreach (Component c in o.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (!on) { Disable(mb); coroutines.RemoveAll(c => c.owner == mb); }
				else if (o.activeInHierarchy) Wake(mb);
			}
			foreach (Transform t in o.transform.children.ToArray())
				if (t.gameObject._active) Activation(t.gameObject, on);
		}

		internal static void Destroy(GameObject o)
		{
			if (o.destroyed) return;
			o.SetActive(false);
			foreach (Transform t in o.transform.children.ToArray()) Destroy(t.gameObject);
			o.destroyed = true;
			if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
			objects.Remove(o);
			foreach (Component c in o.components) all.Remove(c);
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds waits on game time, anything else a frame.</summary>
		internal static void Step(Coroutine co)
		{
			if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
			WaitForSeconds w = co.routine.Current as WaitForSeconds;
			co.frame = frame + 1;
			co.until = w == null ? 0 : now + w.seconds;
		}

		/// <summary>Copies a whole tree with its components' fields; references inside it point to the copy.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool was = loading;
			loading = true;
			GameObject copy = CopyTree(original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			loading = was;
			copy._active = false;
			copy.SetActive(true);
			return copy;
		}

		static GameObject CopyTree(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(o.name, o.transform.GetType());
			g.tag = o.tag;
			g._active = o._active;
			map[o] = g;
			map[o.transform] = g.transform;
			if (parent != null) g.transform.Attach(parent);
			foreach (Component c in o.components)
				if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform t in o.transform.children) CopyTree(t.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) return map.ContainsKey(o) ? map[o] : o;
			Array a = v as Array;
			if (a == null) return v;
			a = (Array)a.Clone();
			if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
			return a;
		}
	}

	/// <summary>An effect's animation events: each function is sent with SendMessage that long after the object is enabled.</summary>
	public class AnimationEvents : MonoBehaviour
	{
		public float[] times;
		public string[] functions;
		float timer;

		void OnEnable() { timer = 0; }

		void Update()
		{
			float before = timer;
			timer += Time.deltaTime;
			for (int i = 0; i < times.Length; i++)
				if (times[i] > before && times[i] <= timer + 1e-6f) gameObject.SendMessage(functions[i]);
		}
	}
}
