// Stand-in for Unity's Time, Input, Animator, audio, PlayerPrefs, Debug, Application, ContextMenu,
// UI Text and Toggle, and the EventSystem.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	// Each frame is 1/60 s of game time times timeScale.
	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// The mouse as the host sets it each frame; pressed and released hold for one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool pressed, held, released;
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
	}

	// Integer parameters. In place of the events on the editor's clips, AddEvent gives a value of a parameter,
	// a message and a clip length: when a parameter changes to that value, the message goes to the
	// components of this object once the length has passed, unless it changes again first.
	public class Animator : MonoBehaviour {
		public Dictionary<int, (string, float)> events = new Dictionary<int, (string, float)>();
		Dictionary<string, int> values = new Dictionary<string, int>();
		string message;
		double due;

		public void AddEvent(int value, string message, float length) { events[value] = (message, length); }
		public int GetInteger(string name) { int v; values.TryGetValue(name, out v); return v; }

		public void SetInteger(string name, int value) {
			if (GetInteger(name) == value) return;
			values[name] = value;
			(string, float) e;
			message = events.TryGetValue(value, out e) ? e.Item1 : null;
			due = Time.now + e.Item2;
		}

		void Update() {
			if (message == null || Time.now < due - 1e-6) return;
			string m = message;
			message = null;
			gameObject.Send(m);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	// No sound is made: a source only knows whether it plays; one that does not loop stops when its clip ends.
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1;
		bool playing;
		double start;

		public bool isPlaying { get { return playing && (loop || Time.now < start + clip.length); } }
		public void Play() { playing = true; start = Time.now; }
		public void Stop() { playing = false; }
	}

	// Kept as key=value lines in the file that PLAYERPREFS_PATH names (playerprefs.txt in the working folder
	// by default), read at each use and written at each change.
	public static class PlayerPrefs {
		static string path { get { return System.Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Read() {
			if (!File.Exists(path)) return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static int GetInt(string key) { int v; Read().TryGetValue(key, out v); return v; }

		public static void SetInt(string key, int value) {
			Dictionary<string, int> data = Read();
			data[key] = value;
			File.WriteAllLines(path, data.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	// Scenes load at the end of the frame; Quit ends the host's run.
	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static void LoadLevelAsync(string name) { LoadLevelAsync(Engine.sceneNames.IndexOf(name)); }
		public static void LoadLevelAsync(int index) { Engine.pendingLoad = index; }
		public static void Quit() { Engine.quit = true; }
	}

	public class ContextMenuAttribute : System.Attribute {
		public ContextMenuAttribute(string itemName) { }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Toggle : Component {
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems {
	// With no rendered UI, buttons are pressed only through the host's taps, so a pointer is never over one.
	public class EventSystem : MonoBehaviour {
		public static EventSystem current;
		void OnEnable() { current = this; }
		public bool IsPointerOverGameObject(int pointerId = -1) { return false; }
	}
}
