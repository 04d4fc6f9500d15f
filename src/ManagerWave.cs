/*
 * Sets up each wave in order: it clears the one-shot collider flag, spawns outfield players,
 * resets the goalkeeper, then spawns wall defenders one frame later. NextWave advances Utils.wave,
 * and in time mode it also clears the goal count and restores the timer before it rebuilds the
 * wave and refreshes the UI.
 */
using UnityEngine;
using System.Collections;

public class ManagerWave : MonoBehaviour {
	public ManagerCreateRaoChan managerPlayerRaoChan;
	public ManagerCreatePlayer managerPlayer;
	public SoccerPlayerThuMon soccerPlayerThuMon;
	public UIGamePlay uiGamePlay;
	// Use this for initialization
	private void Start () {
		CreateWave ();
	}

	public void CreateWave(){
		Utils.isCheckCollider = false;
		managerPlayer.CreateRanDomCauThu ();
		soccerPlayerThuMon.ResetAtribute ();
		StartCoroutine (wartingCreateRaoChan());
	}

	IEnumerator wartingCreateRaoChan(){
		yield return new WaitForEndOfFrame ();
		// Integer division: waves 1 to 4 pass 0, and waves 5 to 9 pass 1.
		managerPlayerRaoChan.CreateRanDomRaoChan (Utils.wave/5);
	}

	public void NextWave(){
		if (Utils.quest==Constraints.QUEST_ARCADE) {
			Utils.wave++;
		}
		if (Utils.quest==Constraints.QUEST_TIME) {
			Utils.wave++;
			Utils.ballgoal=0;
			PaneTime.timeCurrent = Constraints.TIME_MAX;
		}
		Utils.isCheckCollider = false;
		CreateWave ();
		if (Utils.quest==Constraints.QUEST_TIME) {
			uiGamePlay.RunTime ();	
		}
		uiGamePlay.UpdateBallNum ();	
	}
}
