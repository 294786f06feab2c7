// Stand-in for the Unity engine, which is absent here: the frame, trigger physics, level loading and
// the application, written from what src/, stubs/ and example/ call, not from Unity's code.
// Host-side members, for example/ and tests/ only: Application.levels (the scene builder registered
// for each level index), Application.Frame() (runs one frame) and Application.quitting.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		internal static Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(GameObject gameObject, float due)> destroys = new List<(GameObject, float)> ();
		internal static bool quitting;
		static int levelToLoad = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// <summary>At the end of the frame every object goes and the scene registered for that index is built.</summary>
		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting = true;
		}

		// Stands in for the browser.
		public static void OpenURL(string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}

		/// <summary>One frame of 1/60 s: Start, physics, Update, due Invokes, LateUpdate, due Destroys, a pending level load.</summary>
		internal static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			Physics ();
			foreach (var b in Behaviours ()) {
				if (!b.enabled || !b.gameObject.activeInHierarchy)
					continue;
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
				b.Call ("Update");
			}
			foreach (var i in invokes.Where (i => i.due <= Time.time).ToList ()) {
				invokes.Remove (i);
				i.behaviour.Call (i.method);
			}
			foreach (var b in Behaviours ())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy)
					b.Call ("LateUpdate");
			foreach (var d in destroys.Where (d => d.due <= Time.time).ToList ()) {
				destroys.Remove (d);
				d.gameObject.transform.parent = null;
				Remove (d.gameObject);
			}
			if (levelToLoad >= 0) {
				foreach (var g in GameObject.scene)
					g.destroyed = true;
				GameObject.scene.Clear ();
				invokes.Clear ();
				destroys.Clear ();
				touching.Clear ();
				int level = levelToLoad;
				levelToLoad = -1;
				levels [level] ();
			}
			Input.Clear ();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return GameObject.scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			GameObject.scene.Remove (g);
			invokes.RemoveAll (i => i.behaviour.gameObject == g);
			foreach (var child in g.transform.children)
				Remove (child.gameObject);
		}

		// Rigidbodies move; then each pair of active colliders where one side holds a Rigidbody or is a
		// CharacterController gets OnTriggerEnter, Stay or Exit on every script of both objects.
		static void Physics()
		{
			foreach (var r in GameObject.scene.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Rigidbody> ()).Where (r => r != null).ToList ()) {
				if (r.useGravity)
					r.velocity.y -= 9.81f * Time.deltaTime;
				r.transform.position += r.velocity * Time.deltaTime;
			}
			var colliders = GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders [i].Moves || colliders [j].Moves)
						if (colliders [i].Overlaps (colliders [j]))
							now.Add ((colliders [i], colliders [j]));
			foreach (var p in now)
				Send (p, touching.Contains (p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching.Where (p => !now.Contains (p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy))
				Send (p, "OnTriggerExit");
			touching = now;
		}

		static void Send((Collider a, Collider b) pair, string message)
		{
			foreach (var s in pair.a.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				s.Call (message, pair.b);
			foreach (var s in pair.b.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				s.Call (message, pair.a);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>A box of size centred on its transform; every collider is a trigger.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal virtual Vector3 Box { get { return size; } }
		internal bool Moves { get { return this is CharacterController || GetComponent<Rigidbody> () != null; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, s = Box + other.Box;
			return Mathf.Abs (d.x) * 2 < s.x && Mathf.Abs (d.y) * 2 < s.y && Mathf.Abs (d.z) * 2 < s.z;
		}
	}

	/// <summary>A box of 2 radius × height × 2 radius that stops at the ground plane y = 0.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		public bool isGrounded;

		internal override Vector3 Box { get { return new Vector3 (2 * radius, height, 2 * radius); } }

		public void Move(Vector3 motion)
		{
			var p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	/// <summary>Mass 1; moves its transform by its velocity each frame, gravity pulling while useGravity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			velocity += new Vector3 (x, y, z);
		}
	}

	public enum ForceMode { Force, Impulse }
}
