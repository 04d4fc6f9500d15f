/*
 * Win screen: Show pauses play, reveals the panel and records a per-mode high wave in saved data.
 * Next Wave asks ManagerWave to build the following wave, then hides the panel, which clears the
 * pause flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelWin : MonoBehaviour {
	public ManagerWave managerWave;
	// Use this for initialization
	void Start () {
	
	}

	public void Show(){
		Utils.isGamePause = true;
		this.gameObject.SetActive (true);
		if (Utils.quest == Constraints.QUEST_ARCADE) {
			// Arcade stores wave+1 as the wave reached: for example, clearing wave 3 saves 4 if
			// the saved best was below 4.
			if (Utils.wave+1>DataGame.LoadData("wavehightmodeball")){
				DataGame.SaveData("wavehightmodeball",Utils.wave+1);
			}	
		} else if (Utils.quest==Constraints.QUEST_TIME) {
			if (Utils.wave>DataGame.LoadData("wavehightmodetime")){
				DataGame.SaveData("wavehightmodetime",Utils.wave);
			}		
		}
		SoundControl.instance.playSoundSwipePanel ();
	}

	public void Hide(){
		Utils.isGamePause = false;
		this.gameObject.SetActive (false);
	}

	public void ButtonNextWave(){
		managerWave.NextWave();
		Hide ();
		SoundControl.instance.playSoundClick ();
	}

	public void ButtonHome(){
		Application.LoadLevelAsync ("GameStart");
		SoundControl.instance.playSoundClick ();
	}
	
	public void ButtonQuit(){
		Application.Quit ();
		SoundControl.instance.playSoundClick ();
	}
}
