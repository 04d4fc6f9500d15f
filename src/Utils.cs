using UnityEngine;

public class Utils : MonoBehaviour {
	public static bool isGameControl = true;
	public static int wave=1;
	public static bool isGamePause=false;
	public static bool isKick=false;
	//qeust==1--> chế độ bóng
	//quest==2--> chế độ thời gian
	public static int quest=Constraints.QUEST_ARCADE;
	public static bool isCheckCollider=false;
	//goal
	public static int ballgoal = 0;
	public static int ballMax;
}
