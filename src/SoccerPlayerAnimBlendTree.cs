/*
 * Relays blend-tree animation events to SoccerPlayer: kick-end fires the kick, and placing-end
 * sets idle and clears Utils.isKick.
 */
using UnityEngine;

public class SoccerPlayerAnimBlendTree : MonoBehaviour {
	public SoccerPlayer soccerPlayer;
	// Use this for initialization
	void Start () {

	}

	public void EventEndKick(){
		soccerPlayer.EventKick ();
	}

	public void EventEndDatBong(){
		soccerPlayer.StateSoccer (Constraints.PLAYER_SOCCER_IDLE);
		Utils.isKick = false;
	}

}
