/*
 * Main menu: it resets the shared per-run Utils state, shows each mode's saved high wave and plays
 * the menu music. Its buttons set Utils.quest before loading the GamePlay scene, which reads that
 * mode when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameStart : MonoBehaviour {
	public Text txtHighWaveArcade;
	public Text txtHighWaveTimeDowm;
	// Use this for initialization
	void Start () {
		Utils.wave = 1;
		Utils.isKick = false;
		Utils.isGamePause = false;
		Utils.isCheckCollider = false;
		txtHighWaveArcade.text = "HIGH WAVE "+DataGame.LoadData ("wavehightmodeball");
		txtHighWaveTimeDowm.text = "HIGH WAVE "+DataGame.LoadData ("wavehightmodetime");
		SoundControl.instance.playMusicGameMenu ();
	}

	public void ButtonModeArcade(){
		Utils.quest = Constraints.QUEST_ARCADE;
		Application.LoadLevelAsync ("GamePlay");
		SoundControl.instance.playSoundClick ();
	}

	public void ButtonModeTimeDown(){
		Utils.quest = Constraints.QUEST_TIME;
		Application.LoadLevelAsync ("GamePlay");
		SoundControl.instance.playSoundClick ();
	}
}
