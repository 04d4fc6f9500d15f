// The two scenes as the editor's scene files would build and wire them. Lengths in metres: the goal line
// at z = 50, its centre at x = 0, the mouth 7.32 wide and 2.44 high.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// What the editor's Button does here: a tap calls its handler.
public class Button : Component {
	public System.Action onClick;
}

public static class Scenes {
	/// <summary>
	/// Walls go on layer 8, and GameManager gets the mask 1 &lt;&lt; 8 = 256, so a Raycast with
	/// that mask tests only WallKhungThanh.
	/// </summary>
	const int LayerWall = 8;

	/// <summary>
	/// The parent is set before the local position, so the position is relative to the parent. Each
	/// new object joins Engine.objects at once.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, Vector3 position = default) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}

	static void Box(GameObject g, Vector3 center, Vector3 size, bool isTrigger = false) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = isTrigger;
	}

	static GameObject Goal(string name, Vector3 position, Vector3 size, bool isTrigger) {
		GameObject g = Obj(name, null, position);
		Box(g, Vector3.zero, size, isTrigger);
		return g;
	}

	static Text Label(GameObject g) {
		return g.AddComponent<Text>();
	}

	/// <summary>
	/// The button is a child named name under the panel. The host finds it by that name, so names
	/// may repeat across panels.
	/// </summary>
	static void Tap(string name, Component panel, System.Action click) {
		Obj(name, panel.transform).AddComponent<Button>().onClick = click;
	}

	/// <summary>
	/// Runs inside Engine.Load while loading is set, so every reference is wired before any Awake.
	/// The root objects are woken after the builder returns.
	/// </summary>
	public static void GameStart() {
		SoundControl sound = Obj("SoundControl").AddComponent<SoundControl>();
		string[] clips = { "menu music", "play music", "crowd", "flick", "ball flying", "miss", "goal", "panel", "click", "cheer" };
		// Each clip lasts 2 s, so a source that does not loop reports isPlaying for 120 frames at
		// timeScale 1.
		sound.lstClip = System.Array.ConvertAll(clips, n => new AudioClip { name = n, length = 2 });
		sound.numberMaxMusicBackground = 3;
		Obj("DataGame").AddComponent<DataGame>();
		UIGameStart ui = Obj("UIGameStart").AddComponent<UIGameStart>();
		ui.txtHighWaveArcade = Label(Obj("HighWaveArcade", ui.transform));
		ui.txtHighWaveTimeDowm = Label(Obj("HighWaveTime", ui.transform));
		Tap("arcade", ui, ui.ButtonModeArcade);
		Tap("time", ui, ui.ButtonModeTimeDown);
	}

	public static void GamePlay() {
		// The camera starts 30 m before the goal line at z = 50 and 2.5 m up. The tag lets
		// Camera.main find it.
		GameObject cam = Obj("Main Camera", null, new Vector3(0, 2.5f, 20));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		ManagerCamera managerCamera = cam.AddComponent<ManagerCamera>();
		// This is the mouth's centre: half of 2.44 m high, on the goal line.
		managerCamera.posLookKhungThanh = Obj("PosLookKhungThanh", null, new Vector3(0, 1.22f, 50)).transform;
		Obj("EventSystem").AddComponent<EventSystem>();

		GameObject ball = Obj("Ball");
		ball.tag = Constraints.TAG_BALLFOOTBALL;
		BallKick ballKick = ball.AddComponent<BallKick>();
		ballKick.mRigibody = ball.AddComponent<Rigidbody>();
		// A 0.22 m cube raised by half its size, so its bottom sits at the ball's own height.
		Box(ball, new Vector3(0, 0.11f, 0), new Vector3(0.22f, 0.22f, 0.22f));
		ballKick.effectTrail = Obj("Trail", ball.transform);
		ballKick.lstBall = new GameObject[] { Obj("BallWhite", ball.transform), Obj("BallRed", ball.transform) };

		GameObject kicker = Obj("Kicker");
		SoccerPlayer soccerPlayer = kicker.AddComponent<SoccerPlayer>();
		Obj("PosCamGoal", kicker.transform, new Vector3(0, 2, -3));
		GameObject model = Obj("KickerModel", kicker.transform);
		soccerPlayer.m_animator = model.AddComponent<Animator>();
		// When the model's integer parameter takes the FLICK value, EventEndKick follows 0.5 s
		// later; EventEndDatBong follows 1 s after DATBONG. The messages reach only KickerModel's
		// components, SoccerPlayerAnim among them, not the SoccerPlayer on Kicker.
		soccerPlayer.m_animator.AddEvent(Constraints.PLAYER_SOCCER_FLICK, "EventEndKick", 0.5f);
		soccerPlayer.m_animator.AddEvent(Constraints.PLAYER_SOCCER_DATBONG, "EventEndDatBong", 1);
		model.AddComponent<SoccerPlayerAnim>().soccerPlayer = soccerPlayer;

		// The keeper stands on the goal line. Its 1.9 m box is raised 0.95 m, so it starts at
		// ground level.
		GameObject keeper = Obj("Goalkeeper", null, new Vector3(0, 0, 50));
		SoccerPlayerThuMon thuMon = keeper.AddComponent<SoccerPlayerThuMon>();
		thuMon.m_animator = keeper.AddComponent<Animator>();
		thuMon.m_rigibody = keeper.AddComponent<Rigidbody>();
		// With mass 2, AddForce adds force × 0.01 to the velocity instead of force × 0.02.
		thuMon.m_rigibody.mass = 2;
		thuMon.ballKick = ballKick;
		thuMon.posThuMon = Obj("PosThuMon", null, new Vector3(0, 0, 50)).transform;
		Box(keeper, new Vector3(0, 0.95f, 0), new Vector3(1, 1.9f, 0.6f));

		GameObject defender = Obj("Defender");
		defender.tag = Constraints.TAG_PLAYERRAOCHAN;
		SoccerPlayerRaoChan raoChan = defender.AddComponent<SoccerPlayerRaoChan>();
		raoChan.m_animator = defender.AddComponent<Animator>();
		Box(defender, new Vector3(0, 0.9f, 0), new Vector3(0.8f, 1.8f, 0.5f));
		// Taken out of the scene, the defender gets no Awake, Update or contacts and is not found.
		// It stays a template, and its copies made by Instantiate are new scene objects.
		Engine.Remove(defender);

		Transform groupCauThu = Obj("GroupCauThu").transform;
		// Three kicking spots 23 to 25 m from the goal line, each with a PosCam child 5 m behind
		// and 2.5 m above it.
		foreach (Vector3 spot in new[] { new Vector3(-6, 0, 26), new Vector3(0, 0, 25), new Vector3(6, 0, 27) })
			Obj("PosCam", Obj("PosCauThu", groupCauThu, spot).transform, new Vector3(0, 2.5f, -5));
		Transform groupRaoChan = Obj("GroupRaoChan").transform;
		// x = -6, -4, ..., 6 gives seven defender spots 10 m before the goal line.
		for (int x = -6; x <= 6; x += 2) Obj("PosRaoChan", groupRaoChan, new Vector3(x, 0, 40));

		// The scoring trigger fills the mouth, 7.32 × 2.44 m, and spans z 49.9 to 50.5, just
		// behind the line.
		Goal("KhungThanh", new Vector3(0, 1.22f, 50.2f), new Vector3(7.32f, 2.44f, 0.6f), true).AddComponent<KhungThanh>();
		// Posts sit at x = ±3.76, half the mouth plus half a post, and stand 2.54 m tall. The
		// crossbar, centred at 2.54 m, spans 2.44 to 2.64 m in height and covers both posts.
		Goal("CotTrai", new Vector3(-3.76f, 1.27f, 50), new Vector3(0.2f, 2.54f, 0.4f), false).AddComponent<KhungThanhCotDoc>();
		Goal("CotPhai", new Vector3(3.76f, 1.27f, 50), new Vector3(0.2f, 2.54f, 0.4f), false).AddComponent<KhungThanhCotDoc>();
		Goal("XaNgang", new Vector3(0, 2.54f, 50), new Vector3(7.72f, 0.2f, 0.4f), false).AddComponent<KhungThanhCotDoc>();
		// The miss trigger begins at z = 50.5, where the scoring trigger ends, and runs to 53. It
		// is 80 m wide and spans y = -1 to 31.
		Goal("FailKhungThanh", new Vector3(0, 15, 51.75f), new Vector3(80, 32, 2.5f), true).AddComponent<FailKhungThanh>();
		// A solid wall at z 52.4 to 52.6, inside the miss trigger and on the layer the mask picks.
		Goal("WallKhungThanh", new Vector3(0, 15, 52.5f), new Vector3(70, 30, 0.2f), false).layer = LayerWall;

		GameObject managers = Obj("GameManager");
		GameManager gameManager = managers.AddComponent<GameManager>();
		ballKick.gameManager = gameManager;
		gameManager.ballKick = ballKick;
		gameManager.layerWallKhungThanh = 1 << LayerWall;
		gameManager.soccerPlayer = soccerPlayer;
		gameManager.managerCamera = managerCamera;
		ManagerCreatePlayer createPlayer = managers.AddComponent<ManagerCreatePlayer>();
		createPlayer.GroupCauThu = groupCauThu;
		createPlayer.ballKick = ballKick;
		createPlayer.soccerPlayer = soccerPlayer;
		createPlayer.thuMonLoop = thuMon;
		createPlayer.mainCamera = managerCamera;
		ManagerCreateRaoChan createRaoChan = managers.AddComponent<ManagerCreateRaoChan>();
		createRaoChan.GroupRaoChan = groupRaoChan;
		createRaoChan.soccerRaoChan = raoChan;
		createRaoChan.ballKickLookAt = ballKick;
		ManagerWave managerWave = managers.AddComponent<ManagerWave>();
		managerWave.managerPlayerRaoChan = createRaoChan;
		managerWave.managerPlayer = createPlayer;
		managerWave.soccerPlayerThuMon = thuMon;

		UIGamePlay ui = Obj("UIGamePlay").AddComponent<UIGamePlay>();
		gameManager.uiGamePlay = managerWave.uiGamePlay = ui;
		gameManager.managerWave = managerWave;
		ui.panelWave = Obj("PanelWave", ui.transform).AddComponent<PanelWave>();
		ui.panelWave.txtWave = Label(ui.panelWave.gameObject);
		ui.panelCoin = Obj("PanelCoin", ui.transform).AddComponent<PanelCoin>();
		ui.panelCoin.txtCoin = Label(ui.panelCoin.gameObject);
		ui.panelBallNum = Obj("PanelBallNum", ui.transform).AddComponent<PanelBallNum>();
		ui.panelBallNum.txtBall = Label(ui.panelBallNum.gameObject);
		ui.panelTime = Obj("PaneTime", ui.transform).AddComponent<PaneTime>();
		ui.panelTime.txtTime = Label(ui.panelTime.gameObject);
		// The time label shows TIME_MAX before any script runs.
		ui.panelTime.txtTime.text = Constraints.TIME_MAX.ToString();
		ui.panelTime.uiGamePlay = ui;
		ui.panelWin = Obj("PanelWin", ui.transform).AddComponent<PanelWin>();
		ui.panelWin.managerWave = managerWave;
		Tap("next", ui.panelWin, ui.panelWin.ButtonNextWave);
		Tap("home", ui.panelWin, ui.panelWin.ButtonHome);
		Tap("quit", ui.panelWin, ui.panelWin.ButtonQuit);
		ui.panelLose = Obj("PanelLose", ui.transform).AddComponent<PanelLose>();
		ui.panelLose.managerWave = managerWave;
		Tap("retry", ui.panelLose, ui.panelLose.ButtonRetry);
		Tap("home", ui.panelLose, ui.panelLose.ButtonHome);
		Tap("quit", ui.panelLose, ui.panelLose.ButtonQuit);
		ui.panelPause = Obj("PanelPause", ui.transform).AddComponent<PanelPause>();
		Tap("continue", ui.panelPause, ui.panelPause.ButtonContinues);
		Tap("home", ui.panelPause, ui.panelPause.ButtonHome);
		Tap("quit", ui.panelPause, ui.panelPause.ButtonQuit);
		// The panels are hidden while loading is set, so Load skips them when it wakes the scene.
		// Their Awake and OnEnable come the first time one is shown.
		foreach (Component panel in new Component[] { ui.panelWin, ui.panelLose, ui.panelPause }) panel.gameObject.SetActive(false);
		PanelButtonGamePlay buttons = Obj("PanelButtonGamePlay", ui.transform).AddComponent<PanelButtonGamePlay>();
		buttons.toggleAudio = Obj("ToggleAudio", buttons.transform).AddComponent<Toggle>();
		buttons.uiGamePlay = ui;
		Tap("pause", buttons, buttons.ButtonPause);
		Tap("sound", buttons, buttons.ClickToggleSound);

		Entertailment entertailment = Obj("Entertailment").AddComponent<Entertailment>();
		entertailment.rdRain = Obj("Rain", entertailment.transform);
		entertailment.rdSnow = Obj("Snow", entertailment.transform);
	}
}
