// A stand-in for the Unity engine: only the members that the scripts and their host call, and a plain
// loop. Physics is not simulated: the host sends OnTriggerEnter and OnCollisionEnter itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI
{
}

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN components here, while Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = (target - current).magnitude;
			return distance <= maxDistanceDelta ? target : target - (target - current) * (1 - maxDistanceDelta / distance);
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Removes the object at once and ignores components. Unity destroys at the end of the
		/// frame and can remove a single component.
		/// </summary>
		public static void Destroy (Object obj) => GameObject.scene.Remove (obj as GameObject);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => scene.Find (g => g.activeSelf && g.name == name);
		public static GameObject FindWithTag (string tag) => scene.Find (g => g.activeSelf && g.tag == tag);

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Reaches only this object's own scripts, while Unity also calls those on every ancestor.
		/// </summary>
		public void SendMessageUpwards (string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ())
				script.Send (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position, forward;

		public void LookAt (Transform target) => forward = (target.position - position).normalized;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Animation : Behaviour { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) => Console.WriteLine (message);
		public void StartCoroutine (string methodName) => Engine.Step ((IEnumerator)Send (methodName));

		internal object Send (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public static class Engine
	{
		static List<(float until, IEnumerator routine)> routines = new List<(float, IEnumerator)> ();

		// Clears the scene, coroutines and clock, as loading a scene does.
		public static void Clear ()
		{
			GameObject.scene.Clear ();
			routines.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		// A frame: Update, the coroutines whose wait is over, LateUpdate.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Run ("Update");
			foreach (var waiting in routines.FindAll (r => r.until <= Time.time)) {
				routines.Remove (waiting);
				Step (waiting.routine);
			}
			Run ("LateUpdate");
		}

		internal static void Step (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((Time.time + ((WaitForSeconds)routine.Current).seconds, routine));
		}

		static void Run (string methodName)
		{
			foreach (MonoBehaviour script in GameObject.scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ())
				if (script.enabled && script.gameObject.activeSelf) {
					if (!script.started) {
						script.started = true;
						script.Send ("Start");
					}
					script.Send (methodName);
				}
		}
	}
}
