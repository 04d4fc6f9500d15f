/*
 * Moves the kicker and the ball to a randomly chosen child of GroupCauThu, clears the ball's
 * motion, and turns the kicker toward the goalkeeper. It also sets the ball-placing animation
 * state and aims the camera at that spot's first child.
 */
using UnityEngine;
using System.Collections.Generic;
public class ManagerCreatePlayer : MonoBehaviour {

	/*
	 * PLayer
	 */
	public Transform GroupCauThu;
	public BallKick ballKick;
	public SoccerPlayer soccerPlayer;
	public SoccerPlayerThuMon thuMonLoop;
	public ManagerCamera mainCamera;
	private List<Transform> lstPlayerSoccer = new List<Transform>();
	// Use this for initialization
	void Start () {
		foreach (Transform t in GroupCauThu) 
		{
			lstPlayerSoccer.Add (t);
		}
	}
	public void CreateRanDomCauThu()
	{
		// Refills the spot list if it is empty, for example when Start has not yet filled it.
		if(lstPlayerSoccer.Count == 0)
		{
			foreach (Transform t in GroupCauThu) 
			{
				lstPlayerSoccer.Add (t);
			}
		}
		int ran = Random.Range (0, lstPlayerSoccer.Count);
		ballKick.transform.position = lstPlayerSoccer [ran].position;
		//clear All force
		ballKick.ResetForce();
		soccerPlayer.transform.position = lstPlayerSoccer [ran].position;
		soccerPlayer.transform.LookAt (thuMonLoop.transform);
		soccerPlayer.StateSoccer (Constraints.PLAYER_SOCCER_DATBONG);
		// Every spot needs at least one child to serve as the camera anchor.
		mainCamera.setPosAction = lstPlayerSoccer [ran].GetChild (0);

	}
}
