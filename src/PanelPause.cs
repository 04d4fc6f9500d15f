/*
 * Pause screen that freezes the game by setting Time.timeScale to 0 and stopping music; Show is
 * ignored if Utils.isGamePause is already set. Continue restores time and restarts both gameplay
 * music tracks.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPause : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	public void Show(){
		if (!Utils.isGamePause) {
			// A timeScale of 0 halts physics and time-scaled updates while the game is paused.
			Time.timeScale=0;
			Utils.isGamePause = true;
			this.gameObject.SetActive (true);
			SoundControl.instance.playSoundSwipePanel ();
			SoundControl.instance.StopAllMusic();
		}
	}

	public void Hide(){
		Utils.isGamePause = false;
		Time.timeScale=1;
		this.gameObject.SetActive (false);
	}

	public void ButtonContinues(){
		Hide ();
		SoundControl.instance.playSoundClick ();
		SoundControl.instance.playMusicGamePlay ();
		SoundControl.instance.playMusicGamePlayStadium();
	}

	public void ButtonHome(){
		Time.timeScale=1;
		Hide ();
		Application.LoadLevelAsync ("GameStart");
		SoundControl.instance.playSoundClick ();
	}
	
	public void ButtonQuit(){
		Application.Quit ();
		SoundControl.instance.playSoundClick ();
	}
}
