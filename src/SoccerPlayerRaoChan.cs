/*
 * Wall defender that jumps when the ball comes within 5 units after a kick. On contact with the
 * ball, it returns to its idle block pose and makes BallKick reflect the ball.
 */
using UnityEngine;

public class SoccerPlayerRaoChan : MonoBehaviour {
	public Animator m_animator;
	private BallKick ballKick;
	// Use this for initialization
	private void Start () {
		ballKick=GameObject.FindObjectOfType<BallKick>();
	}

	private void OnEnable () {
		StateSoccer(Constraints.PLAYER_SOCCER_CHANBONG_IDE);
	}

	private void Update() {
		// The jump state is set again every frame for as long as this condition holds.
		if (Vector3.Distance(ballKick.transform.position,this.transform.position)<=5
		    &&Utils.isKick) {
			StateSoccer(Constraints.PLAYER_SOCCER_CHANBONG_JUMP);	
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag=="football") {
			StateSoccer(Constraints.PLAYER_SOCCER_CHANBONG_IDE);
			BallKick ballKick=collision.gameObject.GetComponent<BallKick>();
			ballKick.ReflectCollider();
		}
	}

	public void StateSoccer(int state){
		m_animator.SetInteger ("state", state);
	}
}
