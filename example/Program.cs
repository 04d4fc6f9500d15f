// The Unity player's part: registers and loads the scenes, runs the frames and passes a player's taps
// and swipes, one command a line on standard input. An optional argument seeds Random.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Host {
	/// <summary>
	/// Reset runs first, so objects of an earlier Host go, except those kept by DontDestroyOnLoad.
	/// Scenes are indexed in the order added: GameStart is 0 and GamePlay is 1.
	/// </summary>
	public Host(int seed) {
		Engine.Reset();
		Random.InitState(seed);
		Engine.AddScene(Constraints.SCENE_GAMESTART, Scenes.GameStart);
		Engine.AddScene(Constraints.SCENE_GAMEPLAY, Scenes.GamePlay);
		// LoadLevel only queues the load. This Step builds and wakes GameStart at the end of its
		// frame.
		Application.LoadLevel(Constraints.SCENE_GAMESTART);
		Engine.Step();
	}

	public static void Main(string[] args) {
		Host host = new Host(args.Length > 0 ? int.Parse(args[0]) : System.Environment.TickCount);
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) host.Run(line);
	}

	public void Run(string line) {
		string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		// Words after the command become numbers, NaN where they will not parse. So 'swipe 10 20 x
		// 40' falls through to the usage line (float.Equals counts NaN equal to itself), and 'wait
		// 0.5' steps 30 frames.
		float[] n = w.Skip(1).Select(s => float.TryParse(s, out float f) ? f : float.NaN).ToArray();
		if (w.Length == 2 && w[0] == "tap") Tap(w[1]);
		else if (w.Length == 5 && w[0] == "swipe" && !n.Contains(float.NaN)) Swipe(new Vector3(n[0], n[1], 0), new Vector3(n[2], n[3], 0));
		else if (w.Length == 2 && w[0] == "wait" && n[0] >= 0) Frames((int)System.Math.Round(n[0] * 60));
		else if (line.Trim() == "show") Show();
		else if (w.Length > 0) System.Console.WriteLine("commands: tap NAME, swipe X1 Y1 X2 Y2, wait S, show");
	}

	void Frames(int count) {
		// Frames run whatever Time.timeScale is, so at 0 they pass without game time.
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
	}

	void Tap(string name) {
		// Several panels hold a button named home, and only the one on an active panel matches.
		GameObject button = Engine.objects.Find(g => g.name == name && g.activeInHierarchy && g.GetComponent<Button>() != null);
		if (button == null) {
			System.Console.WriteLine("no button " + name + " showing");
			return;
		}
		button.GetComponent<Button>().onClick();
		// The extra frame lets a queued scene load happen.
		Frames(1);
	}

	// Presses at from, moves to to over a few frames and releases there, on an 800 x 600 screen.
	void Swipe(Vector3 from, Vector3 to) {
		Input.pressed = Input.held = true;
		// Six frames in all, the mouse moving 1/5 of the way each time. Pressed holds only in the
		// first frame and released only in the last, where held is already false.
		for (int i = 0; i <= 5; i++) {
			Input.mousePosition = Vector3.Lerp(from, to, i / 5f);
			Input.released = i == 5;
			Input.held = i < 5;
			Frames(1);
			Input.pressed = false;
		}
		Input.released = false;
	}

	void Show() {
		System.Console.WriteLine("scene " + Engine.sceneNames[Application.loadedLevel]);
		foreach (GameObject g in Engine.objects)
			if (g.activeInHierarchy && g.GetComponent<Text>() != null) System.Console.WriteLine(g.name + ": " + g.GetComponent<Text>().text);
		string[] panels = { "PanelWin", "PanelLose", "PanelPause" };
		System.Console.WriteLine("panels: " + string.Join(", ", panels.Where(p => Engine.objects.Exists(g => g.name == p && g.activeInHierarchy))));
		Toggle toggle = Object.FindObjectOfType<Toggle>();
		if (toggle != null) System.Console.WriteLine("sound toggle isOn: " + toggle.isOn);
		AudioSource[] sounds = SoundControl.instance.gameObject.GetComponents<AudioSource>();
		System.Console.WriteLine("playing: " + string.Join(", ", sounds.Where(a => a.isPlaying).Select(a => a.clip.name + " " + a.volume)));
		BallKick ball = Object.FindObjectOfType<BallKick>();
		if (ball != null) System.Console.WriteLine("ball " + ball.transform.position + ", camera " + Camera.main.transform.position);
	}
}
