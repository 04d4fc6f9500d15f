/*
 * Shared constants for object tags, the player Animator's integer state parameter and its values,
 * quest modes, scene names and coin rewards, so that classes compare against the same values.
 */
using UnityEngine;

public class Constraints {

	/// <summary>
	/// ManagerCreateRaoChan writes this same string as a literal in its tag lookup, so the two must
	/// change together.
	/// </summary>
	public const string TAG_KHUNGTHANH = "khungthanh";
	public const string TAG_BALLFOOTBALL = "football";
	public const string TAG_PLAYERRAOCHAN = "soccerRaoChan";
	/*
	 * ten bien state cua cau thu
	 */
	public const string STATE_ANIM_PLAYER = "state";
	/*
	 * bien số cho biến stateAnim trong Animator cua cau thu
	 */
	public const int PLAYER_SOCCER_IDLE = 0;
	public const int PLAYER_SOCCER_GOAL = 1;
	public const int PLAYER_SOCCER_FLICK = 2;
	public const int PLAYER_SOCCER_DATBONG = 3;
	public const int PLAYER_SOCCER_CHANBONG_IDE = 4;
	public const int PLAYER_SOCCER_CHANBONG_JUMP = 5;
	public const int PLAYER_SOCCER_BATBONG_IDE = 6;
    public const int PLAYER_SOCCER_BATBONG = 7;

    public const int QUEST_ARCADE = 1;
    public const int QUEST_TIME = 2;

	/*
	 * Scene String
	 */
	public const string SCENE_GAMESTART = "GameStart";
	public const string SCENE_GAMEPLAY = "GamePlay";
    public const int TIME_MAX = 120;
    /// <summary>
    /// GameManager.Goal adds this many coins to the saved total on each goal.
    /// </summary>
    public const int COIN_CONSTRAINS = 100;
}
