/*
 * Rebuilds the defender wall. It destroys each object tagged soccerRaoChan, then places copies of
 * the soccerRaoChan prefab at distinct random children of GroupRaoChan, each turned toward the
 * ball.
 */
using UnityEngine;
using System.Collections.Generic;
public class ManagerCreateRaoChan : MonoBehaviour {

	public Transform GroupRaoChan;
	public SoccerPlayerRaoChan soccerRaoChan;
	public BallKick ballKickLookAt;
	private List<Transform> lstRaoChan = new List<Transform>();
	void Start()
	{
		foreach(Transform t in GroupRaoChan)
		{
			lstRaoChan.Add(t);
		}
	}
	public void CreateRanDomRaoChan(int numberRaoChan)
	{
		GameObject[] objRaoChan = GameObject.FindGameObjectsWithTag ("soccerRaoChan");

		foreach (GameObject t in objRaoChan) 
		{
			Destroy (t);
		}
		if(lstRaoChan.Count == 0)
		{
			foreach(Transform t in GroupRaoChan)
			{
				lstRaoChan.Add(t);
			}
		}
		// A count of zero returns here, after the old defenders have already been destroyed.
		// Values above 6 are lowered to 6, and negative values become 0, so nothing spawns.
		if(numberRaoChan == 0)
		{
			return;
		}
		if(numberRaoChan > 6)
		{
			numberRaoChan = 6;
		}
		if(numberRaoChan < 0)
		{
			numberRaoChan = 0;
		}
		/*
		 * random them rao chan
		 */
		List<int> lstRandom = new List<int>();
		// The do-while draws again until it gets an unused index, so GroupRaoChan must have at
		// least numberRaoChan children for it to finish.
		for(int i=0;i< numberRaoChan;i++)
		{
			int ran = 0;
			do
			{
				ran = Random.Range(0,lstRaoChan.Count);
			}
			while(lstRandom.Contains(ran));
			
			lstRandom.Add(ran);
		}
		/*
		 * Tao them rao chan
		 */
		for(int i=0;i< lstRandom.Count;i++)
		{
			GameObject objSoccerRaoChan =  Instantiate(soccerRaoChan.gameObject,lstRaoChan[lstRandom[i]].position,Quaternion.identity);
			objSoccerRaoChan.transform.LookAt(ballKickLookAt.transform.position);
		}
		
	}
}
