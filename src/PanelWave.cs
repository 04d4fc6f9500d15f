/*
 * Displays an integer wave number as text in its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelWave : MonoBehaviour {
	public Text txtWave;
	// Use this for initialization
	void Start () {
	
	}

	public void SetWave(int value){
		txtWave.text = value+"";
	}
}
