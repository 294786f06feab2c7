// Stand-in for the Unity engine, which is absent here: objects, components and transforms, written from
// what src/, stubs/ and example/ call, not from Unity's code. Host-side members, for example/ and
// tests/ only: GameObject.scene (every object of the loaded level), GameObject.components,
// Transform.children and Animator.values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its children and components; fields that refer inside the original
		/// are pointed at the copy's own objects.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<object, object> ();
			var copy = Copy (original as GameObject, null, map);
			foreach (var c in map.Values.OfType<Component> ())
				for (var t = c.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var v = f.GetValue (c);
						if (v != null && map.ContainsKey (v))
							f.SetValue (c, map [v]);
						else if (v is Object[] a && a.Any (map.ContainsKey)) {
							var b = (Object[])a.Clone ();
							for (int i = 0; i < b.Length; i++)
								if (b [i] != null && map.ContainsKey (b [i])) b [i] = (Object)map [b [i]];
							f.SetValue (c, b);
						}
					}
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake ();
			return copy as T;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject (original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (var c in original.components.Where (c => !(c is Transform))) {
				var n = c.Copy ();
				n.gameObject = copy;
				copy.components.Add (n);
				map [c] = n;
			}
			foreach (var child in original.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Removes a GameObject with its children t seconds of game time later, at the end of that frame.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Application.destroys.Add (((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true, destroyed;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Wake ();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			Wake ();
			return c;
		}

		public void SendMessage(string method)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (method);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		// Awake for behaviours that are now active in the hierarchy and have not had it yet.
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (var b in components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (var child in transform.children.ToList ())
				child.gameObject.Wake ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>Calls the method, private ones too, after that much game time, even while disabled.</summary>
		public void Invoke(string method, float time)
		{
			Application.invokes.Add ((this, method, Time.time + time));
		}

		// Calls a message method by name, as the engine does, if the script has one; an exception is
		// logged and the frame goes on.
		internal void Call(string method, params object[] args)
		{
			var key = (GetType (), method);
			if (!methods.TryGetValue (key, out var m))
				methods [key] = m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy ();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// Position is the parent's position plus localPosition; a parent's rotation is not applied.
	/// Rotations are Euler angles.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 forward {
			get {
				double yaw = localEulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)Math.Sin (yaw), 0, (float)Math.Cos (yaw));
			}
		}

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles += new Vector3 (x, y, z);
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			localEulerAngles = new Vector3 (0, (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
