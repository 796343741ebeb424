// Stand-in for the Unity engine, which is not here and is not rebuilt: only the members that the
// game's scripts call, with plain behaviour. No physics solver, renderer, audio or device: the host
// (the tests, the example) sets input, time, screen and clicks, and calls the scripts' messages
// through GameObject.SendMessage, as the engine would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public GameObject (string name)
		{
			this.name = name;
			this.transform = AddComponent<Transform> ();
		}
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}
		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}
		public void SetActiveRecursively (bool state)
		{
			activeSelf = state;
		}
		// Calls the public method of that name on each script of this object; one that takes no
		// parameter is called without the value.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ()) {
				// Only public methods are found, and an object whose scripts lack the method is
				// passed over silently; Unity also calls private methods and by default logs an
				// error when no script receives the message.
				MethodInfo method = component is MonoBehaviour ? component.GetType ().GetMethod (methodName) : null;
				if (method == null)
					continue;
				if (methodName == "OnGUI")
					GUI.ResetMatrix ();
				object[] args = method.GetParameters ().Length == 0 ? null : new[] { value };
				method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		// The engine's log.
		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent, Type requiredComponent2) { }
	}

	// No parenting here, so the local position is the position.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
		public void Translate (float x, float y, float z)
		{
			position += rotation * new Vector3 (x, y, z);
		}
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
		// Turns the forward axis (z) toward the point, keeping the up axis upright.
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = (worldPosition - position).normalized;
			if (direction.sqrMagnitude > 0)
				rotation = Quaternion.Euler (-MathF.Asin (direction.y) * Mathf.Rad2Deg, MathF.Atan2 (direction.x, direction.z) * Mathf.Rad2Deg, 0);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return MathF.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize ()
		{
			this = normalized;
		}
		internal static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		static Quaternion AngleAxis (float angle, float ax, float ay, float az)
		{
			float half = angle * Mathf.Deg2Rad / 2, s = MathF.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (half));
		}
		// Degrees, applied about z, then x, then y, as in the engine.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, 0, 1, 0) * AngleAxis (x, 1, 0, 0) * AngleAxis (z, 0, 0, 1);
		}
		static float Dot (Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}
		static float Angle (Quaternion a, Quaternion b)
		{
			return 2 * MathF.Acos (Math.Min (Math.Abs (Dot (a, b)), 1)) * Mathf.Rad2Deg;
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			float cos = Dot (a, b), sign = cos < 0 ? -1 : 1;
			cos *= sign;
			float wa = 1 - t, wb = t;
			if (cos < 0.9995f) {
				float angle = MathF.Acos (cos);
				wa = MathF.Sin (wa * angle) / MathF.Sin (angle);
				wb = MathF.Sin (wb * angle) / MathF.Sin (angle);
			}
			wb *= sign;
			Quaternion q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float m = MathF.Sqrt (Dot (q, q));
			return new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m);
		}
		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle (from, to);
			return angle == 0 ? to : Slerp (from, to, maxDegreesDelta / angle);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
		public override string ToString ()
		{
			return string.Format ("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Clamp (float value, float min, float max)
		{
			return Math.Max (min, Math.Min (max, value));
		}
		public static float Sqrt (float f)
		{
			return MathF.Sqrt (f);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public enum ForceMode { Force = 0, VelocityChange = 2 }

	// Only what the scripts ask of it: the host moves the body by its velocity each step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool freezeRotation;
		/// <summary>
		/// Only stored: nothing here adds gravity to a body, while Unity accelerates a body with
		/// useGravity set by Physics.gravity.
		/// </summary>
		public bool useGravity = true;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += mode == ForceMode.VelocityChange ? force : force / mass * Time.deltaTime;
		}
		public void AddForceAtPosition (Vector3 force, Vector3 position)
		{
			// The position is ignored, so no torque results, unlike Unity, which also turns the
			// body by the force's offset from its centre of mass.
			AddForce (force);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public class Collider : Component { }
	public class CapsuleCollider : Collider { }
	public class CharacterController : Collider
	{
		/// <summary>
		/// Moves by the whole motion, through any collider, and returns nothing; Unity's Move stops
		/// at colliders and returns CollisionFlags.
		/// </summary>
		public void Move (Vector3 motion)
		{
			transform.position += motion;
		}
	}
	public class Collision
	{
		public GameObject gameObject;
	}
	public class ControllerColliderHit { }
	public enum CollisionFlags { None = 0 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The device's state, set by the host.
	public static class Input
	{
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<string> buttonsDown = new HashSet<string> ();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index)
		{
			return touches[index];
		}
		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}
		public static bool GetButtonDown (string buttonName)
		{
			return buttonsDown.Contains (buttonName);
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
	}

	// Keeps which clip plays; blending is not rendered.
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;
		public AnimationState this[string name] {
			get {
				AnimationState state;
				// An unknown clip name gets a new state here, where Unity gives null.
				if (!states.TryGetValue (name, out state))
					states[name] = state = new AnimationState ();
				return state;
			}
		}
		public void Stop ()
		{
			playing = null;
		}
		/// <summary>
		/// fadeLength is ignored, and a clip counts as playing until another is chosen or Stop is
		/// called, even with WrapMode.Once; in Unity a Once clip stops playing when it reaches its
		/// end.
		/// </summary>
		public void CrossFade (string animation, float fadeLength = 0.3f)
		{
			playing = animation;
		}
		public bool IsPlaying (string name)
		{
			return playing == name;
		}
	}

	public class AudioClip : Object { }

	// Keeps the clips played, in order; nothing is heard.
	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip> ();
		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest (Vector2 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}

	public class GUISkin : Object { }
	public class Texture : Object { }

	// Immediate-mode GUI without drawing: a button answers the click that the host has set, seen
	// through the current scale, which is reset before each OnGUI.
	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? click;
		internal static Vector2 scale = new Vector2 (1, 1), offset;
		internal static void ResetMatrix ()
		{
			scale = new Vector2 (1, 1);
			offset = Vector2.zero;
		}
		public static bool Button (Rect position, string text)
		{
			return click.HasValue && position.Contains (new Vector2 ((click.Value.x - offset.x) / scale.x, (click.Value.y - offset.y) / scale.y));
		}
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot (Vector2 scale, Vector2 pivotPoint)
		{
			GUI.offset = new Vector2 (pivotPoint.x + scale.x * (GUI.offset.x - pivotPoint.x), pivotPoint.y + scale.y * (GUI.offset.y - pivotPoint.y));
			GUI.scale = new Vector2 (GUI.scale.x * scale.x, GUI.scale.y * scale.y);
		}
	}

	// Levels are loaded by the host, which watches loadedLevelName; nothing opens a store or a
	// browser, and nothing quits.
	public static class Application
	{
		public static string loadedLevelName = "";
		public static readonly List<string> streamedLevels = new List<string> ();
		public static string openedURL;
		public static bool quitCalled;
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
		public static bool CanStreamedLevelBeLoaded (string levelName)
		{
			return streamedLevels.Contains (levelName);
		}
		public static void OpenURL (string url)
		{
			openedURL = url;
		}
		public static void Quit ()
		{
			quitCalled = true;
		}
	}
}
