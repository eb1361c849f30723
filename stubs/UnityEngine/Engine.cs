// Stand-in for the Unity engine's object model and player loop: game objects, components,
// behaviours, scenes, Invoke and coroutines. The console host and the tests drive it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// On a component this stays null; in Unity a component's name is its GameObject's name.
		/// </summary>
		public string name;

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public override string ToString ()
		{
			// Gives only the type name, which show prints; Unity's ToString gives the object name
			// followed by the type in brackets.
			return GetType ().Name;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public override string ToString ()
		{
			return base.ToString () + (enabled ? "" : " disabled");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (time, () => Engine.Call (this, methodName));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Schedule (time, () => {
				InvokeRepeating (methodName, repeatRate, repeatRate);
				Engine.Call (this, methodName);
			});
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only sets the flag. Unity also runs OnEnable or OnDisable here and, on first
			// activation, Awake at once; here Awake waits for the next Step.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A method name with no receiver is skipped silently; Unity logs an error by default.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ()) {
				Engine.Call (behaviour, methodName, value);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// Starts as all zeros, while a Unity Transform starts at the identity rotation (0, 0, 0,
		/// 1).
		/// </summary>
		public Quaternion rotation;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform Find (string name)
		{
			// Matches direct children by name only; Unity's Transform.Find also takes
			// slash-separated paths.
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}

	/// <summary>
	/// The engine's side, for the host and the tests: the build list of scenes, the builder that
	/// makes a scene's objects, key presses and one frame at a time.
	/// </summary>
	public static class Engine
	{
		public static string[] scenes = new string[0];
		public static Action<string> build;
		public static bool quit;
		internal static string loadedScene, pendingScene;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		static List<KeyValuePair<double, Action>> scheduled = new List<KeyValuePair<double, Action>> ();
		static double clock;

		public static void Press (KeyCode key)
		{
			keysPressed.Add (key);
		}

		public static void Step (float seconds)
		{
			if (pendingScene != null) {
				objects.Clear ();
				scheduled.Clear ();
				loadedScene = pendingScene;
				pendingScene = null;
				build (loadedScene);
				Console.WriteLine ("scene " + loadedScene);
			}
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode> ();
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.enabled && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started)) {
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, "Update");
				}
			}
			if (Time.deltaTime > 0) {
				foreach (KeyValuePair<double, Action> due in scheduled.Where (s => s.Key <= clock).ToArray ()) {
					scheduled.Remove (due);
					due.Value ();
				}
			}
		}

		static MonoBehaviour[] Behaviours ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		internal static void Schedule (float delay, Action action)
		{
			scheduled.Add (new KeyValuePair<double, Action> (clock + delay, action));
		}

		internal static void Resume (IEnumerator routine)
		{
			try {
				if (routine.MoveNext ()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					Schedule (wait == null ? 0f : wait.seconds, () => Resume (routine));
				}
			} catch (Exception e) {
				Log (e);
			}
		}

		internal static void Call (object target, string methodName, object value = null)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Log (e.InnerException);
			}
		}

		static void Log (Exception e)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}
}
