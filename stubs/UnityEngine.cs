// Stand-in for the parts of Unity 4's engine (UnityEngine.dll) that the game's scripts call, with the
// frame loop that a Unity player runs; not Unity. Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public static float Distance (Vector2 a, Vector2 b) => new N.Vector2 (a.x - b.x, a.y - b.y).Length ();
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt (sqrMagnitude);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);
		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
		internal N.Vector3 n => new N.Vector3 (x, y, z);
		internal static Vector3 of (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion (N.Quaternion q) { this.q = q; }
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Lerp (a.q, b.q, Mathf.Clamp01 (t)));
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.q, b.q, Mathf.Clamp01 (t)));
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180f / MathF.PI;
		public static float Abs (float f) => Math.Abs (f);
		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);
		public static float Clamp (float f, float min, float max) => Math.Clamp (f, min, max);
		public static float Clamp01 (float f) => Clamp (f, 0, 1);
		public static float DeltaAngle (float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
		public static float MoveTowards (float current, float target, float max_delta) => current + Clamp (target - current, -max_delta, max_delta);
		public static float MoveTowardsAngle (float current, float target, float max_delta) => MoveTowards (current, current + DeltaAngle (current, target), max_delta);
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// Only a null reference reads as false here; Unity also treats a destroyed object as
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) => (object)o != null;
	}

	public class GameObject : Object
	{
		List<Component> _components = new List<Component> ();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal bool active_in_hierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.active_in_hierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			engine.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			if (value != activeSelf)
				engine.say (name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			_components.Add (c);
			if (c is MonoBehaviour b)
				engine.behaviours.Add (b);
			return c;
		}

		public T GetComponent<T> () where T : Component => (T)_components.Find (c => c is T);
		public AudioSource audio => GetComponent<AudioSource> ();
		public Animation animation => GetComponent<Animation> ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody> ();
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal void call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
	}

	public class Transform : Component
	{
		Transform _parent;
		N.Vector3 _position, _scale = N.Vector3.One;
		N.Quaternion _rotation = N.Quaternion.Identity;
		N.Vector3 lossy_scale => _parent == null ? _scale : _parent.lossy_scale * _scale;

		public Transform parent
		{
			get => _parent;
			set { Vector3 p = position; _parent = value; position = p; }
		}

		public Vector3 position
		{
			get => _parent == null ? Vector3.of (_position) : _parent.position + Vector3.of (N.Vector3.Transform (_parent.lossy_scale * _position, _parent.rotation.q));
			set => _position = _parent == null ? value.n : N.Vector3.Transform ((value - _parent.position).n, N.Quaternion.Inverse (_parent.rotation.q)) / _parent.lossy_scale;
		}

		public Quaternion rotation
		{
			get => new Quaternion (_parent == null ? _rotation : _parent.rotation.q * _rotation);
			set => _rotation = _parent == null ? value.q : N.Quaternion.Inverse (_parent.rotation.q) * value.q;
		}

		public Vector3 eulerAngles { get => euler (rotation.q); set => rotation = new Quaternion (quaternion (value)); }
		public Vector3 localEulerAngles { get => euler (_rotation); set => _rotation = quaternion (value); }
		public Vector3 localScale { get => Vector3.of (_scale); set => _scale = value.n; }
		public Vector3 TransformDirection (float x, float y, float z) => Vector3.of (N.Vector3.Transform (new N.Vector3 (x, y, z), rotation.q));
		public void LookAt (Transform target) => eulerAngles = angles ((target.position - position).n, 0);

		// z first, then x, then y, as Unity turns by Euler angles
		static N.Quaternion quaternion (Vector3 e) => N.Quaternion.CreateFromYawPitchRoll (e.y / Mathf.Rad2Deg, e.x / Mathf.Rad2Deg, e.z / Mathf.Rad2Deg);

		static Vector3 euler (N.Quaternion q)
		{
			N.Vector3 right = N.Vector3.Transform (N.Vector3.UnitX, q), up = N.Vector3.Transform (N.Vector3.UnitY, q);
			return angles (N.Vector3.Transform (N.Vector3.UnitZ, q), MathF.Atan2 (right.Y, up.Y));
		}

		static Vector3 angles (N.Vector3 forward, float roll) => new Vector3 (degrees (MathF.Atan2 (-forward.Y, new N.Vector2 (forward.X, forward.Z).Length ())), degrees (MathF.Atan2 (forward.X, forward.Z)), degrees (roll));

		// read back in 0..360, rounded past the float noise so that an angle stepped by whole degrees lands on them
		static float degrees (float radians) => (float)(Math.Round (radians * Mathf.Rad2Deg + 360, 4) % 360);
	}

	public class Camera : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 angularVelocity;
		public float drag;
		/// <summary>
		/// Torque goes straight into angularVelocity, scaled by deltaTime, with no mass or inertia
		/// tensor as Unity's AddTorque uses; drag is never read.
		/// </summary>
		public void AddTorque (float x, float y, float z) => angularVelocity += new Vector3 (x, y, z) * Time.deltaTime;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		float _end = -1;
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying => Time.time < _end;

		public void Play ()
		{
			_end = Time.time + clip.length / pitch;
			engine.say ("sound " + clip.name);
		}

		public void PlayOneShot (AudioClip one_shot) => engine.say ("sound " + one_shot.name);

		public void Stop ()
		{
			if (isPlaying)
				engine.say ("stopped " + clip.name);
			_end = -1;
		}
	}

	public class Animation : Component
	{
		float _end = -1;
		public float length = 1;
		public bool isPlaying => Time.time < _end;

		public void Play ()
		{
			_end = Time.time + length;
			engine.say ("animation " + gameObject.name);
		}
	}

	public class TrailRenderer : Component
	{
		public float startWidth;
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		/// <summary>
		/// Gives the typed value at once, or 0 for a name never set, without the smoothing that
		/// Unity's input settings can apply to GetAxis.
		/// </summary>
		public static float GetAxis (string name) => axes.GetValueOrDefault (name);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s, and engine.frame runs FixedUpdate exactly once a frame; Unity's frame
		/// time varies, and Unity runs FixedUpdate zero or more times per frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static int frameCount { get; internal set; }
		public static float time => frameCount * deltaTime;
	}

	public static class Random
	{
		static System.Random _random = new System.Random ();
		public static float Range (float min, float max) => min + (float)_random.NextDouble () * (max - min);
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			// Only records the name and prints it, and the scene's objects stay, unlike Unity,
			// which replaces the scene with the named level.
			loadedLevelName = name;
			engine.say ("LoadLevel " + name);
		}
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component, unlike Unity, which
		/// adds it along with the behaviour.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	// the player: the loaded scene's objects, and the frame loop that runs them
	public static class engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		public static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();

		public static void load (string level)
		{
			objects.Clear ();
			behaviours.Clear ();
			Input.axes.Clear ();
			Time.frameCount = 0;
			Application.loadedLevelName = level;
		}

		public static void frame ()
		{
			Time.frameCount++;
			each ("Start");
			each ("FixedUpdate");
			foreach (GameObject o in objects.ToArray ()) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				Vector3 w = body ? body.angularVelocity : Vector3.zero;
				if (w.sqrMagnitude > 0 && o.active_in_hierarchy)
					o.transform.rotation = new Quaternion (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (w.n), w.magnitude * Time.deltaTime) * o.transform.rotation.q);
			}
			each ("Update");
		}

		static void each (string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (!b.gameObject.active_in_hierarchy)
					continue;
				if (!b.started)
					b.call ("Start");
				b.started = true;
				if (method != "Start")
					b.call (method);
			}
		}

		public static void say (string what) => Console.WriteLine (Time.time.ToString ("0.00") + " " + what);
	}
}
