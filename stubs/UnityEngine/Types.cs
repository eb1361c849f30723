// Stand-in for the Unity engine's value types, components and static services that the scripts
// use. Nothing is rendered, simulated or played: each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			// Uses the default float format, as in (10, 0, 0); Unity prints fixed decimals.
			return "(" + x + ", " + y + ", " + z + ")";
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
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public override string ToString ()
		{
			return base.ToString () + (isKinematic ? " kinematic" : "");
		}
	}

	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return Engine.objects.Where (o => o.activeInHierarchy && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			// An unknown parameter reads false with no warning; Unity logs one.
			return bools.ContainsKey (name) && bools [name];
		}

		public override string ToString ()
		{
			return base.ToString () + string.Concat (bools.Select (b => " " + b.Key + "=" + b.Value));
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public override string ToString ()
		{
			return base.ToString () + (isPlaying ? " playing" : "");
		}
	}

	public class LensFlare : Behaviour
	{
	}

	public class Sprite : Object
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, for the life of the process; Unity writes PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return ints.ContainsKey (key) ? ints [key] : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Array.IndexOf (Engine.scenes, Engine.loadedScene); } }

		public static string loadedLevelName { get { return Engine.loadedScene; } }

		public static void LoadLevel (string name)
		{
			Engine.pendingScene = name;
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (Engine.scenes [index]);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Mathf
	{
		public static int Min (int a, int b)
		{
			return Math.Min (a, b);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keysDown.Contains (key);
		}
	}
}
