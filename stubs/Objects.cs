// Stand-in for the Unity engine: its scene objects and components, with only the members that
// the game's scripts, the example and the tests call. The frame that drives them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// Leaves the scene at the end of the frame, with all its components.
		public static void Destroy (Object obj) {
			if (obj is GameObject g)
				Engine.doomed.Add (g);
		}
		public static Object Instantiate (Object original) {
			var prefab = (GameObject)original;
			return new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
		}
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) {
		}
		internal GameObject (string name, bool inScene) {
			this.name = name;
			AddComponent<Transform> ();
			if (inScene)
				Engine.objects.Add (this);
		}
		public Transform transform => GetComponent<Transform> ();
		public Animation animation => GetComponent<Animation> ();
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (behaviour, methodName);
			if (!received)
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}
		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.animation;
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs methodName after that much scaled time, unless this object is destroyed first.
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}
		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);

		public void LookAt (Transform target) {
			var to = target.position - position;
			if (to.magnitude > 0)
				forward = to * (1 / to.magnitude);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);
		public override string ToString () => FormattableString.Invariant ($"({x:F1}, {y:F1}, {z:F1})");
	}

	public class Camera : Behaviour {
	}

	// Each frame the engine moves an enabled agent straight toward its destination.
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public float speed;
	}

	public enum PlayMode { StopSameLayer }

	public class Animation : Component {
		public string clip;		// the clip now playing

		public void Play (string animation) {
			clip = animation;
		}
		public void Play (string animation, PlayMode mode) {
			clip = animation;
		}
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}

	public static class Resources {
		// A prefab, outside the scene, when the program's Resources folder holds a file of that name.
		public static Object Load (string path) {
			var folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (Directory.Exists (folder) && Directory.GetFiles (folder, path + ".*").Length > 0)
				return new GameObject (path, false);
			return null;
		}
	}
}
