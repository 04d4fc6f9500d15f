/*
 * Drives the kicking player's Animator through an integer "state" parameter. Each enable finds the
 * GameManager and starts the ball-placing state; the animation event EventKick marks the ball as
 * kicked and tells GameManager to kick it.
 */
using UnityEngine;
using System.Collections;

public class SoccerPlayer : MonoBehaviour {
	public Animator m_animator;
	private GameManager gameManager;
	private void Start () {
	
	}


	private void OnEnable() {
		gameManager=GameObject.FindObjectOfType<GameManager>();
		StateSoccer (Constraints.PLAYER_SOCCER_DATBONG);
	}

	public void StateSoccer(int state){
		m_animator.SetInteger ("state", state);
	}

	public void EventKick(){
		Utils.isKick=true;
		gameManager.KickFootBall ();
	}

	public void GoalAnim(){
		StartCoroutine (wartingAnim());
	}

	IEnumerator wartingAnim(){
		yield return new WaitForSeconds (1f);
		StateSoccer (Constraints.PLAYER_SOCCER_GOAL);
		SoundControl.instance.playSoundGoal();
	}

	public float getState(){
		return m_animator.GetInteger ("state");
	}
}
