/*
 * Central gameplay UI: at scene start it sets the mode's ball rules for wave 1, refreshes the HUD
 * and starts the music. It also routes win, lose and pause requests to their panels.
 */
using UnityEngine;

public class UIGamePlay : MonoBehaviour {
	public PanelWave panelWave;
	public PanelCoin panelCoin;
	public PanelBallNum panelBallNum;
	public PaneTime panelTime;
	public PanelWin panelWin;
	public PanelLose panelLose;
	public PanelPause panelPause;
	// Use this for initialization
	private void Start () {
		if (Utils.quest==Constraints.QUEST_TIME && Utils.wave == 1) {
			panelTime.Show();
			panelTime.RunTime(Constraints.TIME_MAX);
			// Time mode needs ballMax goals per wave, a number that grows by 2 each wave: wave 1
			// needs 10, and wave 3 needs 14.
			Utils.ballMax=8+(Utils.wave*2);
			Utils.ballgoal=0;
		} else if (Utils.quest==Constraints.QUEST_ARCADE && Utils.wave==1) {
			panelTime.Hide();
			Utils.ballMax = 10;
			// Arcade starts ballgoal at the full 10 and shows it as a single number, not as a
			// fraction.
			Utils.ballgoal = Utils.ballMax;
		}
		UpdateBallNum ();
		SoundControl.instance.playMusicGamePlay ();
		SoundControl.instance.playMusicGamePlayStadium();
	}

	public void RunTime(){
		panelTime.RunTime(Constraints.TIME_MAX);
		Utils.ballMax = 8 + (Utils.wave * 2);
		Utils.ballgoal = 0;
	}

	public void UpdateBallNum(){
		panelWave.SetWave (Utils.wave);
		if (Utils.quest == Constraints.QUEST_TIME) {
			panelBallNum.SetBall (Utils.ballgoal+"/"+Utils.ballMax);		
		} else if (Utils.quest==Constraints.QUEST_ARCADE){
			panelBallNum.SetBall (Utils.ballgoal+"");		
		}
		panelCoin.SetCoin (DataGame.LoadData ("coingame"));	
	}

	public void ShowNextWave(){
		Debug.Log("ShowNextWave");
		panelWin.Show ();
	}

	public void ShowLoseWave(){
		Debug.Log("ShowLoseWave");
		panelLose.Show ();
	}

	public void ShowPause(){
		panelPause.Show ();
	}
}
