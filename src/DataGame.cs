/*
 * Stores integers in PlayerPrefs under fixed keys and writes default values on first launch.
 */
using UnityEngine;
public class DataGame : MonoBehaviour {

    /*
	 * const save data game
	 */
    public const string AUDIO = "audiogame";
    public const string COIN = "coingame";
    public const string WAVE_HIGHT_MODE_TIME = "wavehightmodetime";
    public const string WAVE_HIGHT_MODE_BALL = "wavehightmodeball";
	void Awake()
	{
        // Only the audio key is checked, so if it is missing, all four keys are reset to defaults.
        if (!PlayerPrefs.HasKey(AUDIO))
        {
            PlayerPrefs.SetInt(AUDIO, 1);
            PlayerPrefs.SetInt(COIN, 0);
            PlayerPrefs.SetInt(WAVE_HIGHT_MODE_TIME, 1);
            PlayerPrefs.SetInt(WAVE_HIGHT_MODE_BALL, 1);
        }
	}

	// Use this for initialization
	void Start () {
	
	}
	
	public static void SaveData(string keyvalue, int value)
	{
		PlayerPrefs.SetInt (keyvalue, value);
	}

	public static int LoadData(string keyvalue)
	{
	
		// For a key that was never saved, PlayerPrefs.GetInt returns 0.
		return PlayerPrefs.GetInt (keyvalue);
	}
}
