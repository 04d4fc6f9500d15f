using UnityEngine;
using System.Collections;

public class BallKick : MonoBehaviour {

	public Rigidbody mRigibody;
	public GameManager gameManager;
	public GameObject effectTrail;
	public GameObject[] lstBall;
	private bool stopMove = true;

	private float timeToTravel = 1;
	private void Start()
	{
		// Shows one randomly chosen ball model and hides the rest, so lstBall must not be empty.
		int ran = Random.Range(0, lstBall.Length);

		foreach(GameObject ball in lstBall)
		{
			ball.SetActive(false);
		}
		lstBall[ran].SetActive(true);
	}

	public bool SetStopMove
	{
		get{return stopMove;}
		set{stopMove = value;}
	}
	public void AddLucContinues()
	{
		mRigibody.AddForce(Vector3.forward*700);
	}
	/*
	 * Da bong toi mot vi tri nhat dinh
	 * bending: do cong cua bong
	 * endPosition: hướng bong di chuyen toi
	 * 
	 */
	public void KickBall(Vector3 bending, Vector3 endPosition)
	{
		Utils.isKick = true;
		stopMove = false;
		effectTrail.SetActive(true);
		StartCoroutine(MoveToPositionBall(transform.position,endPosition,bending, timeToTravel));
		SoundControl.instance.playSoundBallFly();
	}
	/*
	 * Coroutine di chuyen qua bong
	 */
	private IEnumerator MoveToPositionBall(Vector3 startPosition, Vector3 endPosition, Vector3 bending, float timeToTravel)
	{
		// Runs for timeToTravel seconds or until stopMove is set, for example by ReflectCollider.
		float timeStamp = Time.time;
		while(Time.time < timeStamp + timeToTravel && !stopMove)
		{
			Vector3 currentPos = Vector3.Lerp(startPosition, endPosition, (Time.time - timeStamp) / timeToTravel);
			// The sine of progress 0..1 is 0 at both ends and 1 at the midpoint, so the full
			// bending offset is added halfway through the flight.
			currentPos.x += bending.x * Mathf.Sin(Mathf.Clamp01((Time.time - timeStamp) / timeToTravel) * Mathf.PI);
			currentPos.y += bending.y * Mathf.Sin(Mathf.Clamp01((Time.time - timeStamp) / timeToTravel) * Mathf.PI);
			currentPos.z += bending.z * Mathf.Sin(Mathf.Clamp01((Time.time - timeStamp) / timeToTravel) * Mathf.PI);	
			transform.position = currentPos;
			yield return new WaitForEndOfFrame ();
		}
	}
	public void ReflectCollider()
	{
		// The lerp coroutine is stopped first so it does not overwrite the position while the
		// pushback force acts.
		stopMove = true;
		mRigibody.AddForce(new Vector3(0f,0.1f,-1f)*400);
		/*
		 * Kiem tra xem co trung khung thanh hay khong
		 */
		if(Utils.isCheckCollider == false)
		{
			Utils.isCheckCollider = true;
			gameManager.FailGoal();
		}
		effectTrail.SetActive(false);

	}
	/*
	 * reset lại tất cả thông số khi mà bóng được quay trở lại chỗ bóng thủ
	 */
	public  void ResetForce()
	{
		effectTrail.SetActive(false);
		mRigibody.velocity = Vector3.zero;
		mRigibody.angularVelocity = Vector3.zero;
		SoundControl.instance.stopSoundBallFly();
	}
}
