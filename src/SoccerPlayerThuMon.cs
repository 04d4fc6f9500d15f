/*
 * Goalkeeper that makes saves through physics: once a kick is under way and the ball comes within
 * 20 units, it dives with a random force and torque and plays the save animation, once per wave.
 * ResetAtribute runs on enable and on each new wave; it restores the pose recorded on enable and
 * clears the keeper's motion.
 */
using UnityEngine;

public class SoccerPlayerThuMon : MonoBehaviour {
	public Animator m_animator;
	public Rigidbody m_rigibody;
	public BallKick ballKick;
	private bool batbong;
	public Transform posThuMon;
	private Vector3 initPos;
	private Quaternion initRotate;
	// Use this for initialization
	private void Start () {
	
	}

	void OnEnable () {
		// The pose is captured on every enable, so it is whatever the transform holds at that
		// moment.
		initPos = this.transform.position;
		initRotate = this.transform.rotation;
		ResetAtribute ();
	}

	void Update () {
		if (ballKick!=null) {
			if (!batbong) {
				if (Utils.isKick
				    &&Vector3.Distance(ballKick.gameObject.transform.position,this.transform.position)<=20)
				{
					// Set before BatBong so the dive fires only once, until ResetAtribute clears
					// the flag.
					batbong=true;
					BatBong();
				}	
			}
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag=="football") {
			BallKick ballKick=collision.gameObject.GetComponent<BallKick>();
			ballKick.ReflectCollider();
		}
	}

	[ContextMenu("demo bat bong")]
	public void BatBong(){
		// Picks one of six dives: even cases push toward +x and odd cases toward -x, with torque
		// of the opposite sign; higher cases jump higher and push less to the side.
		int random=Random.Range(0,6);
		switch(random){
		case 0:
			m_rigibody.AddForce(new Vector3(500,50,0));
			m_rigibody.AddTorque(new Vector3(0,0,-300));
			break;
		case 1:
			m_rigibody.AddForce(new Vector3(-500,50,0));
			m_rigibody.AddTorque(new Vector3(0,0,300));
			break;
		case 2:
			m_rigibody.AddForce(new Vector3(400,300,0));
			m_rigibody.AddTorque(new Vector3(0,0,-300));
			break;
		case 3:
			m_rigibody.AddForce(new Vector3(-400,300,0));
			m_rigibody.AddTorque(new Vector3(0,0,300));
			break;
		case 4:
			m_rigibody.AddForce(new Vector3(200,400,0));
			m_rigibody.AddTorque(new Vector3(0,0,-200));
			break;
		case 5:
			m_rigibody.AddForce(new Vector3(-200,400,0));
			m_rigibody.AddTorque(new Vector3(0,0,200));
			break;
		}
		StateSoccer(Constraints.PLAYER_SOCCER_BATBONG);
	}

	public void StateSoccer(int state){
		m_animator.SetInteger ("state", state);
	}

	public void ResetAtribute(){
		this.transform.LookAt(ballKick.transform);
		StateSoccer (Constraints.PLAYER_SOCCER_BATBONG_IDE);
		this.transform.position = initPos;
		this.transform.rotation = initRotate;
		m_rigibody.velocity=Vector3.zero;
		m_rigibody.angularVelocity=Vector3.zero;
		batbong=false;
	}

}
