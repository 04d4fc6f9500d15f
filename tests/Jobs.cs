/*
 * Drives the game through Play's text commands and checks the printed panel and sound lines,
 * PlayerPrefs and live scene objects after each step. Each new Play sends saved data to a fresh
 * temporary file unless a path is passed, so only tests that reuse one path see data carried
 * between runs. Swipes use Play.Score to score and Play.Wide to miss, and "wait" advances game
 * time. The helpers look objects up at the moment they are called, so a check must come after the
 * Run that set up the state.
 */
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, played through the host's commands, and the rules that they rest on.
public class Jobs {
	/// <summary>
	/// Looked up again on every use, so a local copy such as flying or missed is a snapshot to
	/// compare against later.
	/// </summary>
	static Vector3 Ball { get { return Play.Find<BallKick>().transform.position; } }

	static bool AtSpot(Vector3 p) {
		// Compares only x and z with exact float equality, so a ball raised on its spot still
		// matches but any sideways drift does not.
		foreach (Transform t in Play.Find<ManagerCreatePlayer>().GroupCauThu) if (t.position.x == p.x && t.position.z == p.z) return true;
		return false;
	}

	[Fact]
	public void StartScreenSeedsDataShowsHighWavesAndPlaysMenuMusic() {
		string s = new Play().Run("show");
		Assert.Contains("HighWaveArcade: HIGH WAVE 1\nHighWaveTime: HIGH WAVE 1", s);
		Assert.Contains("playing: menu music 1\n", s);
		// A first run with empty prefs seeds AUDIO to 1 and COIN to 0, and creates both high-wave
		// keys.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt(DataGame.AUDIO), PlayerPrefs.GetInt(DataGame.COIN)));
		Assert.True(PlayerPrefs.HasKey(DataGame.WAVE_HIGHT_MODE_TIME) && PlayerPrefs.HasKey(DataGame.WAVE_HIGHT_MODE_BALL));
	}

	[Fact]
	public void ArcadeStartsWaveOneWithTenBallsAndThePlayerPlacingTheBall() {
		string s = new Play().Run("tap arcade", "show");
		// An empty "panels: " line means no panel is open.
		Assert.Contains("scene GamePlay\nPanelWave: 1\nPanelCoin: 0\nPanelBallNum: 10\npanels: \n", s);
		Assert.Contains("playing: play music 1, crowd 0.2\n", s);
		Assert.True(AtSpot(Ball));
		// The player stands exactly on the ball and is in the placing state, ready for a swipe.
		Assert.Equal(Ball, Play.Find<SoccerPlayer>().transform.position);
		Assert.Equal(Constraints.PLAYER_SOCCER_DATBONG, Play.Find<SoccerPlayer>().getState());
	}

	[Fact]
	public void TimeModeCountsDownFrom120EverySecond() {
		Play play = new Play();
		Assert.Contains("PanelBallNum: 0/10\nPaneTime: 120\n", play.Run("tap time", "show"));
		// The same Play keeps its clock, so 120 becomes 119 after one second and 117 after two
		// more.
		Assert.Contains("PaneTime: 119\n", play.Run("wait 1", "show"));
		Assert.Contains("PaneTime: 117\n", play.Run("wait 2", "show"));
	}

	/// <summary>
	/// Starts a fresh arcade game, kicks and waits one second so the ball is mid-flight. It checks
	/// that the camera follows the ball and returns the ball's x.
	/// </summary>
	static float BallXHalfwayThrough(string swipe) {
		new Play().Run("tap arcade", "wait 1", swipe, "wait 1");
		Assert.Equal(Play.Find<BallKick>().transform, Play.Find<ManagerCamera>().setPosAction);
		return Ball.x;
	}

	[Fact]
	public void KickFlicksThenCurvesTheBallByTheSwipeToTheReleasePoint() {
		Play play = new Play();
		play.Run("tap arcade", "wait 1", "swipe 300 300 400 300");
		Assert.Equal(Constraints.PLAYER_SOCCER_FLICK, Play.Find<SoccerPlayer>().getState());
		Assert.Contains("flick right\n", play.Run("wait 0.6"));
		Assert.Contains("flick left\n", new Play().Run("tap arcade", "wait 1", "swipe 500 300 400 300", "wait 0.6"));
		// Both swipes release at (400, 300) and differ only in direction, so the x gap halfway
		// through measures the curve alone.
		float bend = BallXHalfwayThrough("swipe 300 300 400 300") - BallXHalfwayThrough("swipe 500 300 400 300");
		Assert.InRange(bend, 13.5f, 14.01f);
	}

	[Fact]
	public void OnlyAReleaseOnTheGoalWallKicksAndNoSwipeUntilTheNextBall() {
		Play play = new Play();
		// A release at y 5 is off the goal wall, so nothing is kicked and the ball stays on its
		// spot.
		Assert.DoesNotContain("flick", play.Run("tap time", "wait 1", "swipe 400 300 400 5", "wait 1"));
		Assert.True(AtSpot(Ball));
		Assert.Contains("\ngoal\n", play.Run(Play.Score, "wait 2.5"));
		// This swipe comes right after a kick, while no new ball is placed yet, so it must not
		// flick.
		Assert.DoesNotContain("flick", play.Run(Play.Score, "wait 1"));
	}

	[Fact]
	public void GoalAddsCoinsShowsTheWinPanelInArcadeAndCountsInTime() {
		Play play = new Play();
		string s = play.Run("tap arcade", "wait 1", Play.Score, "wait 2", "show");
		Assert.Contains("\ngoal\n", s);
		// In arcade a goal adds 100 coins and keeps the ball count at 10.
		Assert.Contains("PanelCoin: 100\nPanelBallNum: 10\npanels: PanelWin\n", s);
		Assert.Contains("goal 1, panel 1", s);
		Assert.Equal(100, PlayerPrefs.GetInt(DataGame.COIN));
		Assert.Contains("cheer 1", play.Run("wait 1", "show"));
		Assert.Equal(Constraints.PLAYER_SOCCER_GOAL, Play.Find<SoccerPlayer>().getState());
		Assert.Equal("PosCamGoal", Play.Find<ManagerCamera>().setPosAction.name);
		Assert.Contains("PanelWave: 2\nPanelCoin: 100\nPanelBallNum: 10\npanels: \n", play.Run("tap next", "show"));
		Assert.True(AtSpot(Ball));

		// Coins carry over to time mode in the same run, so a second goal takes them from 100 to
		// 200. The ball leaves its spot and is placed again about three seconds later.
		play.Run("tap pause", "tap home", "tap time", "wait 1", Play.Score, "wait 2");
		Assert.Contains("PanelCoin: 200\nPanelBallNum: 1/10\n", play.Run("show"));
		Assert.False(AtSpot(Ball));
		play.Run("wait 3");
		Assert.True(AtSpot(Ball));
	}

	[Fact]
	public void MissCostsAnArcadeBallThenANewBallAfterThreeSeconds() {
		Play play = new Play();
		string s = play.Run("tap arcade", "wait 1", Play.Wide, "wait 2", "show");
		Assert.Contains("\nfail goal\n", s);
		Assert.Contains("PanelBallNum: 9\npanels: \n", s);
		Assert.Contains("miss 1", s);
		play.Run("wait 3");
		Assert.True(AtSpot(Ball));
		// A new ball puts the camera 2.5 above and 5 behind it.
		Assert.Equal(Ball + new Vector3(0, 2.5f, -5), Camera.main.transform.position);
		// A miss in time mode spends no ball, so the count stays 0/10.
		Assert.Contains("PanelBallNum: 0/10\n", play.Run("tap pause", "tap home", "tap time", "wait 1", Play.Wide, "wait 2", "show"));
		play.Run("wait 3");
		Assert.True(AtSpot(Ball));
	}

	[Fact]
	public void GoalkeeperDivesWhenTheBallIsNearAndIsBackForTheNextBall() {
		Play play = new Play();
		play.Run("tap arcade", "wait 1", Play.Wide, "wait 0.5");
		SoccerPlayerThuMon keeper = Play.Find<SoccerPlayerThuMon>();
		// Steps one frame at a time while the ball is over 20 units away, and the keeper must stay
		// idle on each of those frames.
		while (Vector3.Distance(Ball, keeper.transform.position) > 20) {
			Assert.Equal(Constraints.PLAYER_SOCCER_BATBONG_IDE, keeper.m_animator.GetInteger("state"));
			Engine.Step();
		}
		// One more frame after the ball comes within range is enough for the dive to start.
		Engine.Step();
		Assert.Equal(Constraints.PLAYER_SOCCER_BATBONG, keeper.m_animator.GetInteger("state"));
		Assert.NotEqual(Vector3.zero, keeper.m_rigibody.velocity);
		play.Run("wait 5");
		// After five seconds the keeper is back at (0, 0, 50) for the next ball.
		Assert.Equal(new Vector3(0, 0, 50), keeper.transform.position);
		Assert.Equal(Constraints.PLAYER_SOCCER_BATBONG_IDE, keeper.m_animator.GetInteger("state"));
	}

	static GameObject[] Defenders(int count) {
		GameObject[] defenders = GameObject.FindGameObjectsWithTag(Constraints.TAG_PLAYERRAOCHAN);
		Assert.Equal(count, defenders.Length);
		// Counting distinct positions checks that no two defenders share a spot.
		Assert.Equal(count, System.Linq.Enumerable.Count(System.Linq.Enumerable.Distinct(System.Array.ConvertAll(defenders, d => d.transform.position))));
		foreach (GameObject d in defenders)
			Assert.True(Vector3.Distance(d.transform.rotation * Vector3.forward, (Ball - d.transform.position).normalized) < 1e-3f);
		return defenders;
	}

	[Fact]
	public void EachNewBallPutsWaveOverFiveDefendersAtMostSixWhoJumpAtTheBall() {
		Play play = new Play();
		play.Run("tap arcade", "wait 1", Play.Score, "wait 3");
		Defenders(0);
		// Tap next raises the wave, so 9 becomes 10 and 10 / 5 gives two defenders.
		Utils.wave = 9;
		play.Run("tap next");
		Defenders(2);
		// A miss keeps wave 40, and 40 / 5 = 8 is held to the cap of six when the next ball is
		// placed.
		Utils.wave = 40;
		play.Run("wait 1", Play.Wide, "wait 6");
		GameObject[] defenders = Defenders(6);
		play.Run(Play.Score, "wait 2");
		Assert.Contains(defenders, d => d.GetComponent<SoccerPlayerRaoChan>().m_animator.GetInteger("state") == Constraints.PLAYER_SOCCER_CHANBONG_JUMP);
	}

	[Fact]
	public void TimeOutShowsTheWinPanelOnlyWithTheTargetThenNextResetsTheCount() {
		Play play = new Play();
		string s = play.Run("tap time", "wait 120", "show", "wait 2", "show");
		Assert.Contains("time out\nShowLoseWave\n", s);
		// Split on the text, minus one, counts matches: both shows must still read zero with the
		// lose panel.
		Assert.Equal(2, s.Split("PaneTime: 0\npanels: PanelLose\n").Length - 1);
		play.Run("tap home", "tap time", "wait 1");
		// One second, then ten rounds of six, then sixty more, adds up to 121, so the clock runs
		// out after the tenth goal.
		for (int i = 0; i < 10; i++) play.Run(Play.Score, "wait 6");
		Assert.Contains("PanelBallNum: 10/10\nPaneTime: 0\npanels: PanelWin\n", play.Run("wait 60", "show"));
		// Ten goals at 100 each from zero give 1000 coins, and the next wave's target is 12.
		Assert.Contains("PanelWave: 2\nPanelCoin: 1000\nPanelBallNum: 0/12\nPaneTime: 119\npanels: \n", play.Run("tap next", "wait 1", "show"));
		Assert.True(AtSpot(Ball));
	}

	[Fact]
	public void PauseStopsGameTimeSwipesAndMusicUntilContinue() {
		Play play = new Play();
		play.Run("tap time", "wait 1", Play.Wide, "wait 0.8");
		Vector3 flying = Ball;
		// While paused, the clock stays at 119, the scoring swipe is ignored and music stops.
		string s = play.Run("tap pause", "wait 5", Play.Score, "tap pause", "show");
		Assert.Contains("PaneTime: 119\npanels: PanelPause\nsound toggle isOn: False\nplaying: \n", s);
		Assert.DoesNotContain("flick", s);
		Assert.Equal(flying, Ball);
		s = play.Run("tap continue", "show", "wait 1", "show");
		Assert.Contains("PaneTime: 119\npanels: \nsound toggle isOn: False\nplaying: play music 1, crowd 0.2", s);
		Assert.Contains("PaneTime: 118\n", s);
		Assert.NotEqual(flying, Ball);
	}

	[Fact]
	public void WinningAnArcadeWaveSavesTheWaveThatComesNext() {
		Play play = new Play();
		play.Run("tap arcade", "wait 1", Play.Score, "wait 2");
		// Winning wave 1 stores 2 as the arcade high wave and leaves time mode at 1.
		Assert.Contains("HighWaveArcade: HIGH WAVE 2\nHighWaveTime: HIGH WAVE 1\n", play.Run("tap home", "show"));
	}

	[Fact]
	public void LastArcadeBallBringsTheLosePanelAndAnAdThenRetryHomeAndQuit() {
		Play play = new Play();
		// Reads the interstitial count first, so exactly one ad is expected from this loss.
		int ads = AdmobControl.instance.interstitials;
		play.Run("tap arcade");
		// Each round waits one second, misses and waits 4.5 seconds, so all ten balls are spent.
		for (int i = 0; i < 10; i++) play.Run("wait 1", Play.Wide, "wait 4.5");
		Vector3 missed = Ball;
		Assert.Contains("PanelBallNum: 0\npanels: PanelLose\n", play.Run("show"));
		Assert.Equal(ads + 1, AdmobControl.instance.interstitials);
		Assert.Equal(missed, Ball);
		Assert.Contains("PanelWave: 1\nPanelCoin: 0\nPanelBallNum: 10\npanels: \n", play.Run("tap retry", "show"));
		Assert.Contains("scene GameStart\n", play.Run("tap pause", "tap home", "show"));
		play.Run("tap arcade", "tap pause", "tap quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundToggleMutesAndIsKeptAcrossScenesAndRunsButNotWhilePaused() {
		// Both runs share this prefs file, so the mute setting must survive into the second Play.
		string prefs = System.IO.Path.GetTempFileName();
		Play play = new Play(prefs);
		// isOn True is the muted state: nothing is listed as playing.
		Assert.Contains("sound toggle isOn: True\nplaying: \n", play.Run("tap arcade", "tap sound", "show"));
		// The goal sound plays at volume 0 while muted. The toggle tap that follows comes while
		// the win panel is open and must not change the setting.
		Assert.Contains("goal 0", play.Run("wait 1", Play.Score, "wait 2", "tap sound", "show"));
		Assert.Contains("sound toggle isOn: True\n", play.Run("show"));
		Assert.Contains("playing: menu music 0\n", play.Run("tap home", "show"));
		play = new Play(prefs);
		Assert.Contains("sound toggle isOn: True\nplaying: play music 0, crowd 0\n", play.Run("tap arcade", "show"));
		Assert.Contains("sound toggle isOn: False\nplaying: play music 1, crowd 0.2\n", play.Run("tap sound", "show"));
	}

	[Fact]
	public void EachPlaySceneShowsRainOrSnowAndOneBallModel() {
		new Play().Run("tap arcade");
		Entertailment look = Play.Find<Entertailment>();
		// Exactly one of rain or snow is active.
		Assert.NotEqual(look.rdRain.activeInHierarchy, look.rdSnow.activeInHierarchy);
		Assert.Single(Play.Find<BallKick>().lstBall, b => b.activeInHierarchy);
	}

	[Fact]
	public void CoinsAreSavedAndTheFirstRunSeedIsNotRepeated() {
		string prefs = System.IO.Path.GetTempFileName();
		// With the same prefs, the 100 coins from time mode must survive. The first-run seed must
		// not set COIN back to 0.
		new Play(prefs).Run("tap time", "wait 1", Play.Score, "wait 2");
		Assert.Contains("PanelCoin: 100\n", new Play(prefs).Run("tap arcade", "show"));
	}
}
