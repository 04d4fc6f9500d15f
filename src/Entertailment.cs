using UnityEngine;

public class Entertailment : MonoBehaviour {
	public GameObject rdRain;
	public GameObject rdSnow;
	// Use this for initialization
	private void Start () {
		//Mưa:(0) - tuyết:1
		int value=Random.Range(0,2);
		if (value==0) {
			rdRain.SetActive(true);
			rdSnow.SetActive(false);
		} else {
			rdRain.SetActive(false);
			rdSnow.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
