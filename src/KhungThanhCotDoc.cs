/*
 * On a physical collision with the football-tagged object, it asks BallKick to reflect the ball.
 */
using UnityEngine;

public class KhungThanhCotDoc : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag=="football") {
			BallKick ballKick=collision.gameObject.GetComponent<BallKick>();
			ballKick.ReflectCollider();
		}
	}
}
