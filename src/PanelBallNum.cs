/*
 * Shows a preformatted ball-count string in its text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelBallNum : MonoBehaviour {
	public Text txtBall;
	// Use this for initialization
	void Start () {
	
	}

	public void SetBall(string value){
		txtBall.text = value;
	}
}
