/*
 * Handles the in-game sound toggle and the pause button; both do nothing while Utils.isGamePause
 * is set. Sound state is the saved "audiogame" value, where 1 means on.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButtonGamePlay : MonoBehaviour {
	public Toggle toggleAudio;
	public UIGamePlay uiGamePlay;
	// Use this for initialization
	void Start () {
		LoadToggleSound ();
	}
	
	public void ClickToggleSound(){
		if (Utils.isGamePause) {
			return ;		
		}
		if (DataGame.LoadData ("audiogame")==1) {
			DataGame.SaveData("audiogame",0);
			SoundControl.instance.StopAllMusic();
		} else {
			DataGame.SaveData("audiogame",1);
			SoundControl.instance.playMusicGamePlay();
			SoundControl.instance.playMusicGamePlayStadium();
		}
		LoadToggleSound();
	}
	
	private void LoadToggleSound(){
		if (DataGame.LoadData ("audiogame")==1) {
			// The toggle is inverted: it shows on when sound is off, meaning any value other than
			// 1.
			toggleAudio.isOn=false;		
		} else {
			toggleAudio.isOn=true;	
		}
	}

	public void ButtonPause(){
		if (Utils.isGamePause) {
			return ;		
		}
		uiGamePlay.ShowPause ();	
	}
}
