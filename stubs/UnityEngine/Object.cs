// Stand-in for the Unity engine's object model (not Unity's code): objects, components, behaviours
// and transforms. Host drives their life cycle; nothing here renders.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>Deactivates the object and its children and takes it out of the scene.</summary>
		public static void Destroy(Object obj) { Host.Destroy(((GameObject)obj)); }

		/// <summary>
		/// Only a GameObject can be copied here: a component as the original throws
		/// InvalidCastException, whereas Unity copies the component's object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone((GameObject)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool _active = true, destroyed;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Type t = Array.Find(types, x => typeof(Transform).IsAssignableFrom(x)) ?? typeof(Transform);
			transform = (Transform)AddComponent(t);
			foreach (Type x in types) if (x != t) AddComponent(x);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy
		{
			get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == _active || destroyed) return;
			bool was = activeInHierarchy;
			_active = value;
			if (was != activeInHierarchy) Host.Activation(this, !was);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			components.Add(c);
			Host.all.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy) Host.Wake(mb);
			return c;
		}

		/// <summary>
		/// A method no component has is passed over silently; Unity's SendMessage, with its default
		/// options, logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string method) { Host.Send(this, method); }

		public void BroadcastMessage(string method)
		{
			SendMessage(method);
			foreach (Transform t in transform.children.ToArray())
				if (t.gameObject.activeInHierarchy) t.gameObject.BroadcastMessage(method);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
			return Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public static GameObject Find(string name)
		{
			// Matches whole names only; Unity also takes a path with slashes through the
			// hierarchy.
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb == null || !gameObject.activeInHierarchy) return;
				if (value) Host.Wake(mb); else Host.Disable(mb);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, live, started;

		/// <summary>Unity's log; here standard error, so the example's status lines stay apart.</summary>
		public static void print(object message) { Console.Error.WriteLine(message); }

		public void Invoke(string method, float time) { Host.invokes.Add(Tuple.Create(this, method, Host.now + time)); }

		public Coroutine StartCoroutine(string method)
		{
			return StartCoroutine((IEnumerator)Host.Call(this, method), method);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		/// <summary>
		/// Starts even on an inactive object; Unity refuses, logging an error, when the object is
		/// inactive.
		/// </summary>
		Coroutine StartCoroutine(IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { owner = this, method = method, routine = routine };
			Host.coroutines.Add(co);
			Host.Step(co);
			return co;
		}

		public void StopCoroutine(string method) { Host.coroutines.RemoveAll(c => c.owner == this && c.method == method); }
	}

	public class Transform : Component
	{
		[NonSerialized] Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		Vector3 _localPosition;
		float angle;
		Vector3 _localScale = Vector3.one;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		/// <summary>
		/// Setting keeps only z and drops x and y, unlike Unity, which keeps all three angles.
		/// </summary>
		public Vector3 localEulerAngles { get { return new Vector3(0, 0, Mathf.Repeat(angle, 360)); } set { angle = value.z; } }

		float parentAngle { get { return _parent == null ? 0 : _parent.worldAngle; } }
		float worldAngle { get { return parentAngle + angle; } }
		Vector3 lossyScale
		{
			get
			{
				Vector3 p = _parent == null ? Vector3.one : _parent.lossyScale;
				return new Vector3(p.x * _localScale.x, p.y * _localScale.y, p.z * _localScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (_parent == null) return _localPosition;
				Vector3 s = _parent.lossyScale;
				return _parent.position + Mathf.Rotate(_parent.worldAngle, new Vector3(_localPosition.x * s.x, _localPosition.y * s.y, _localPosition.z * s.z));
			}
			set
			{
				if (_parent == null) { _localPosition = value; return; }
				Vector3 s = _parent.lossyScale, v = Mathf.Rotate(-_parent.worldAngle, value - _parent.position);
				_localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}

		public Quaternion rotation { get { return Quaternion.Euler(0, 0, worldAngle); } set { angle = value.angle - parentAngle; } }
		public Vector3 eulerAngles { get { return new Vector3(0, 0, Mathf.Repeat(worldAngle, 360)); } set { angle = value.z - parentAngle; } }
		public Vector3 up { get { return TransformDirection(Vector3.up); } }
		public Vector3 right { get { return TransformDirection(new Vector3(1, 0, 0)); } }
		public Vector3 TransformDirection(Vector3 v) { return Mathf.Rotate(worldAngle, v); }

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				float a = worldAngle;
				bool was = gameObject.activeInHierarchy;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				angle = a - parentAngle;
				if (was != gameObject.activeInHierarchy) Host.Activation(gameObject, !was);
			}
		}

		internal void Attach(Transform p) { _parent = p; p.children.Add(this); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
