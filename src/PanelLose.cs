/*
 * Lose screen: Show sets the global pause flag, reveals the panel, requests an interstitial ad and
 * plays a swipe sound; its buttons reload this scene, go to GameStart or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelLose : MonoBehaviour {
	public ManagerWave managerWave;
	// Use this for initialization
	void Start () {
	
	}

	public void Show(){
		Utils.isGamePause = true;
		this.gameObject.SetActive (true);
		AdmobControl.instance.showInterstitial();
		SoundControl.instance.playSoundSwipePanel ();
	}

	public void Hide(){
		Utils.isGamePause = false;
		this.gameObject.SetActive (false);
	}

	public void ButtonRetry(){
		// Retry reloads the whole scene, so play starts again from wave 1.
		Utils.wave = 1;
		Application.LoadLevelAsync (Application.loadedLevel);
		SoundControl.instance.playSoundClick ();
	}

	public void ButtonHome(){
		Application.LoadLevel ("GameStart");
		SoundControl.instance.playSoundClick ();
	}

	public void ButtonQuit(){
		Application.Quit ();
		SoundControl.instance.playSoundClick ();
	}
}
