// Stand-in for the Unity engine, which is absent here: input, math, prefs, log, animator and audio,
// written from what src/, stubs/ and example/ call, not from Unity's code. There is no sound device:
// an AudioSource only keeps its state. Host-side members, for example/ and tests/ only: Input's key,
// button and axis sets, mousePosition and touches, which the host sets for one frame (axes until changed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		internal static HashSet<string> buttonsDown = new HashSet<string> (), buttonsUp = new HashSet<string> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches [index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains (key); }
		/// <summary>
		/// In this stub GetButton is true only on the frame the button was pressed; in Unity it
		/// stays true for as long as the button is held.
		/// </summary>
		public static bool GetButton(string name) { return buttonsDown.Contains (name); }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains (name); }
		public static bool GetButtonUp(string name) { return buttonsUp.Contains (name); }
		/// <summary>
		/// An unknown axis gives 0 in this stub, unlike Unity, which throws ArgumentException for
		/// an axis that is not set up. Values are also returned as set, with no smoothing.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue (name, out var v) ? v : 0; }

		internal static void Clear()
		{
			keysDown.Clear ();
			keysUp.Clear ();
			buttonsDown.Clear ();
			buttonsUp.Clear ();
			touches = new Touch[0];
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Ended }

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 ();

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString() { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>Holds Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static readonly Quaternion identity = new Quaternion ();
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>The max is excluded.</summary>
		public static int Range(int min, int max) { return random.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine (message); }
		public static void Log(object message, Object context) { Console.WriteLine (message + " (" + context.name + ")"); }
	}

	/// <summary>Kept in memory for the run, across level loads.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt(string key) { return ints.TryGetValue (key, out var v) ? v : 0; }
		public static void SetInt(string key, int value) { ints [key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey (key); }
		public static void DeleteAll() { ints.Clear (); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, int> values = new Dictionary<string, int> ();

		public void SetInteger(string name, int value) { values [name] = value; }
		public int GetInteger(string name) { return values.TryGetValue (name, out var v) ? v : 0; }

		internal override Component Copy()
		{
			var copy = (Animator)base.Copy ();
			copy.values = new Dictionary<string, int> (values);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = paused = false; }
		public void Pause() { paused |= isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying |= paused; paused = false; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
		public float maxValue = 1;
	}
}

// Player.cs and StartAppBackPlugin.cs import these namespaces and call nothing in them.
namespace UnityEngine.SceneManagement
{
	class SceneManager { }
}

namespace UnityEngine.Advertisements
{
	class Advertisement { }
}
