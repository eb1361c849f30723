using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Console host: does the engine's part for the scripts. It loads MainMenu, then runs one frame
/// after each typed command until input ends or the game quits.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds per frame. A wait of N seconds runs round(N / 0.02) frames in all: wait 1 gives 49
	/// loop steps plus the step at the end of Run, which makes 50 frames.
	/// </summary>
	public const float Frame = 0.02f;

	public static void Main ()
	{
		// Install must come first: LoadLevel only records the scene, and the Step below builds it
		// through the builder that Install hands to Engine.
		Scenes.Install ();
		Application.LoadLevel ("MainMenu");
		Engine.Step (Frame);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Carries out one command, then runs one frame.
	/// </summary>
	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		// Joining the rest back together lets names with spaces, such as Environment Selection,
		// reach enter, leave, load and show; send uses single words only.
		string name = string.Join (" ", words.Skip (1));
		if (command == "send" && words.Length >= 3) {
			GameObject target = GameObject.Find (words [1]);
			if (target == null) {
				Console.WriteLine ("no active object " + words [1]);
			} else if (words.Length > 3) {
				target.SendMessage (words [2], int.Parse (words [3]));
			} else {
				target.SendMessage (words [2]);
			}
		} else if (command == "key" && words.Length == 2 && Enum.TryParse (words [1], out KeyCode key)) {
			Engine.Press (key);
		} else if ((command == "enter" || command == "leave") && words.Length >= 2) {
			GameObject zone = GameObject.Find (name);
			// The player is looked up among all objects before the zone check, so in a scene with
			// no object tagged Player, First throws.
			Collider player = Engine.objects.First (o => o.tag == "Player").GetComponent<Collider> ();
			if (zone == null) {
				Console.WriteLine ("no active object " + name);
			} else {
				zone.SendMessage (command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player);
			}
		} else if (command == "wait" && words.Length == 2) {
			for (int i = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / Frame); i > 1; i--) {
				Engine.Step (Frame);
			}
		} else if (command == "load" && words.Length >= 2) {
			Application.LoadLevel (name);
		} else if (command == "pref" && words.Length == 3) {
			PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
		} else if (command == "pref" && words.Length == 2) {
			Console.WriteLine (words [1] + " = " + PlayerPrefs.GetInt (words [1]));
		} else if (command == "show" && words.Length >= 2) {
			// Unlike GameObject.Find, this also finds inactive objects; Skip(1) drops the
			// Transform that every object gets first.
			GameObject shown = Engine.objects.FirstOrDefault (o => o.name == name);
			if (shown == null) {
				Console.WriteLine ("no object " + name);
			} else {
				Console.WriteLine (name + (shown.activeInHierarchy ? " active " : " inactive ") + shown.transform.position + ": " + string.Join (", ", shown.components.Skip (1)));
			}
		} else {
			Console.WriteLine ("commands: send OBJECT METHOD [NUMBER], key Escape, enter OBJECT, leave OBJECT, wait SECONDS, load SCENE, pref KEY [NUMBER], show OBJECT");
		}
		// Every line, even an unknown one, advances one frame.
		Engine.Step (Frame);
	}
}
