/*
 * When the ball enters this trigger, it stops the ball and reports a goal to GameManager;
 * Utils.isCheckCollider lets only the first hit count until the next wave clears it.
 */
using UnityEngine;

public class KhungThanh : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}

	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag=="football") {
			Debug.Log("luc va cham= "+other);
			BallKick ballKick=other.gameObject.GetComponent<BallKick>();
			ballKick.SetStopMove=true;
			ballKick.AddLucContinues();
			if (!Utils.isCheckCollider) {
				Utils.isCheckCollider=true;
				GameManager.instance.Goal();	
			}
		}
	}
}
