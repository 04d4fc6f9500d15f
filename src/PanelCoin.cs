/*
 * Displays an integer coin value as text in its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelCoin : MonoBehaviour {
	public Text txtCoin;
	// Use this for initialization
	void Start () {
	
	}

	public void SetCoin(int value){
		txtCoin.text = value+"";
	}
}
