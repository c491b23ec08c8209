// Stand-in for the Unity engine's core (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform) and for the player loop that drives them. Engine is the host's handle: it steps frames,
// loads scenes through the host's scene list and runs the render pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static string[] sceneNames;
		public static Action<int> buildScene;
		public static bool quit;
		static int? pendingScene;
		static readonly List<(MonoBehaviour script, float at, string method)> invokes = new List<(MonoBehaviour, float, string)> ();
		static readonly List<(MonoBehaviour script, float at, IEnumerator routine)> routines = new List<(MonoBehaviour, float, IEnumerator)> ();

		public static GameObject Find (string name) => objects.Find (o => o.name == name);

		internal static void LoadScene (int index) => pendingScene = index;

		/// <summary>Drops the old scene, has the host build the new one, then wakes its active objects.</summary>
		public static void Load (int index) {
			pendingScene = null;
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			Console.WriteLine ("Scene " + index + " \"" + sceneNames [index] + "\" loaded");
			buildScene (index);
			foreach (GameObject o in objects.ToArray ())
				if (o.transform.parent == null && o.activeSelf)
					o.Wake ();
		}

		public static void LoadPending () {
			if (pendingScene != null)
				Load (pendingScene.Value);
		}

		static IEnumerable<MonoBehaviour> Scripts () => objects.Where (o => o.activeInHierarchy)
			.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.enabled && s.awoken).ToList ();

		/// <summary>One frame: Start, Update, due Invokes and coroutines, the render pass, then a pending scene load.</summary>
		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour s in Scripts ())
				if (!s.started && s.isActiveAndEnabled) {
					s.started = true;
					s.Call ("Start");
				}
			foreach (MonoBehaviour s in Scripts ())
				if (s.started && s.isActiveAndEnabled)
					s.Call ("Update");
			foreach (var i in invokes.ToArray ())
				if (i.at <= Time.time && i.script.gameObject.activeInHierarchy && invokes.Remove (i))
					i.script.Call (i.method);
			foreach (var r in routines.ToArray ())
				if (r.at <= Time.time && r.script.gameObject.activeInHierarchy && routines.Remove (r))
					Resume (r.script, r.routine);
			Input.keyDown = null;
			foreach (Camera c in objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Camera> ()).Where (c => c.enabled).ToList ()) {
				Camera.current = c;
				foreach (MonoBehaviour s in Scripts ())
					if (s.started)
						s.Call ("OnWillRenderObject");
			}
			LoadPending ();
		}

		internal static void Invoke (MonoBehaviour script, string method, float delay) => invokes.Add ((script, Time.time + delay, method));

		/// <summary>Runs a coroutine to its next yield, and queues it: WaitForSeconds for its time, anything else (null, a WWW) for the next frame.</summary>
		internal static void Resume (MonoBehaviour script, IEnumerator routine) {
			try {
				if (routine.MoveNext ())
					routines.Add ((script, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime), routine));
			} catch (Exception e) {
				Debug.LogError (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	public class Object {
		public string name;

		public static implicit operator bool (Object o) => o != null;

		/// <summary>Textures and sprites hold only managed memory here, so there is nothing more to release.</summary>
		public static void Destroy (Object obj) { }

		public static T FindObjectOfType<T> () where T : Object =>
			Engine.objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();

		public override string ToString () => name;
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { name = name };
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () => GetComponent<T> () ?? transform.children
			.Select (t => t.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);

		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (activeInHierarchy)
				Wake ();
		}

		/// <summary>Awake on first activation, then OnEnable unless Awake turned the object off; then the active children.</summary>
		internal void Wake () {
			foreach (MonoBehaviour s in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!s.awoken) {
					s.awoken = true;
					s.Call ("Awake");
				}
				if (s.isActiveAndEnabled)
					s.Call ("OnEnable");
			}
			foreach (Transform child in transform.children.ToArray ())
				if (activeInHierarchy && child.gameObject.activeSelf)
					child.gameObject.Wake ();
		}

		/// <summary>Calls the method by name on every script of this object; inactive objects get no messages.</summary>
		public void SendMessage (string method) {
			if (activeInHierarchy)
				foreach (MonoBehaviour s in components.OfType<MonoBehaviour> ().ToArray ())
					s.Call (method);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string method, float delay) => Engine.Invoke (this, method, delay);

		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);

		internal void Call (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				m?.Invoke (this, null);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		public readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public void Rotate (Vector3 eulers) => eulerAngles = new Vector3 ((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
	}
}
