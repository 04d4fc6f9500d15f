/*
 * Turns a mouse or touch swipe into a kick target and curve, then handles goal and miss outcomes.
 * On release, a ray from the pointer is cast against layerWallKhungThanh. A hit stores the point
 * and the swipe vector and puts the player into the flick state. KickFootBall later scales that
 * vector and passes both values to BallKick. Goal and FailGoal update saved coins, ball count and
 * UI according to Utils.quest, and coroutines bring a new wave and a camera reset three seconds
 * later. Utils static flags shared with BallKick decide whether input is read.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	private Vector3 posStart = Vector3.zero;

	bool swipe;
	public BallKick ballKick;
	public LayerMask layerWallKhungThanh;
	/*
	 * instance of this
	 */
	public static GameManager instance;
	/*
	 * Kick ball
	 */
	private Vector3 posEndKick;
	private Vector3 bending;
	public SoccerPlayer soccerPlayer;
	public ManagerCamera managerCamera;
    public UIGamePlay uiGamePlay;
    public ManagerWave managerWave;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {

		Utils.isKick = false;
        Utils.isCheckCollider = false;
        Utils.isGamePause = false;
	}

	
	// Update is called once per frame
	void Update () {
        // While the pointer is over UI (touch 0 or mouse), all swipe handling is skipped, so
        // button taps never start a kick.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(0) || UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            return;
        }
		if(!Utils.isKick && !Utils.isGamePause)
		{
		if(Input.GetMouseButtonDown(0))
		{
			swipe = true;
			posStart = Input.mousePosition;

			}
		//kiem tra xem co quet hay khong
		if(Input.GetMouseButton(0) && swipe)
		{
			if(Vector3.Distance(Input.mousePosition,posStart) >= 30)
			{
				swipe = false;
			}
		}
			if (Input.GetMouseButtonUp(0))
			{
				swipe = false;
				//get coonstian touch ball
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,Mathf.Infinity,layerWallKhungThanh))
				{
					posEndKick = hit.point;


					// This is the raw screen-space drag from press to release: for example, a
					// 100-pixel drag to the right gives (100, 0, 0).
					bending = Input.mousePosition - posStart;
					soccerPlayer.StateSoccer (Constraints.PLAYER_SOCCER_FLICK);
				}
				posStart = Vector3.zero;
			}
		}
	}
	public void KickFootBall()
	{
		// For example, a drag of (150, 40, 0) becomes (15, 4, 0), whose length is about 15.5;
		// clamping to length 7 gives about (6.76, 1.80, 0).
		bending = bending/10;
		bending = Vector3.ClampMagnitude(bending,7);
		ballKick.KickBall(bending,posEndKick);
		if(bending.x >= 0)
		{
			Debug.Log("flick right");

		}
		else
		{
			Debug.Log("flick left");


		}
		managerCamera.setPosAction = ballKick.transform;
		SoundControl.instance.playSoundFlickBall();
	}
	public void  Goal()
	{
		Debug.Log("goal");
		soccerPlayer.GoalAnim();
		managerCamera.setPosAction = soccerPlayer.transform.FindChild("PosCamGoal");
		managerCamera.transform.LookAt(soccerPlayer.transform);
        if (Utils.quest == Constraints.QUEST_TIME)
        {
            Utils.ballgoal++;
            StartCoroutine(restartWave(3));
        }
        // The reward is added in every quest mode, on top of the value already stored.
        DataGame.SaveData(DataGame.COIN, DataGame.LoadData(DataGame.COIN) + Constraints.COIN_CONSTRAINS);
        uiGamePlay.UpdateBallNum();
        if (Utils.quest == Constraints.QUEST_ARCADE )
        {
            uiGamePlay.ShowNextWave();
        }
		SoundControl.instance.playSoundGoalSuccess();
	}
	public void FailGoal()
	{
        /*
		 * hieu ung show fail
		 * sau 3s tao ra 1 bong moi
		 * Reset lai camera
		 * dua cau thu vi tri ban dau
		 */
        Debug.Log("fail goal");
        if (Utils.quest == Constraints.QUEST_ARCADE)
        {
            // In arcade mode ballgoal counts the balls left. Once it falls below 1, the lose
            // screen is shown and no wave or camera restart is scheduled.
            Utils.ballgoal--;
            if (Utils.ballgoal < 1)
            {
                //show thua cuoc
                uiGamePlay.ShowLoseWave();
            }
            else
            {
                StartCoroutine(restartWave(3));
                StartCoroutine(restartCamera(3));
            }
 
        }
        else if(Utils.quest == Constraints.QUEST_TIME)
        {
            StartCoroutine(restartWave(3));
            StartCoroutine(restartCamera(3));

        }
        uiGamePlay.UpdateBallNum();
		SoundControl.instance.playSoundGoalFail();
	}
	/// <summary>
	/// Waits timewarting seconds, then builds the next wave; FailGoal starts this together with
	/// restartCamera using the same delay.
	/// </summary>
	private IEnumerator restartWave(float timewarting)
	{
		yield return new WaitForSeconds (timewarting);
		managerWave.CreateWave ();
	}
	private IEnumerator restartCamera(float timewarting)
	{
		yield return new WaitForSeconds (timewarting);
		managerCamera.SetPosition (soccerPlayer.transform.position);

	}
}
