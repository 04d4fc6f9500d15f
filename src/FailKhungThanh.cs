/*
 * When the ball enters this trigger, it stops the ball's movement and reports a missed goal once,
 * guarded by the shared Utils.isCheckCollider flag.
 */
using UnityEngine;

public class FailKhungThanh : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}


	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag=="football") {
			BallKick ballKick=other.gameObject.GetComponent<BallKick>();
			ballKick.SetStopMove=true;
			ballKick.AddLucContinues();
			if (!Utils.isCheckCollider) {
				Utils.isCheckCollider=true;
				GameManager.instance.FailGoal();	
			}
			
		}
	}
}
