/*
 * Persistent audio singleton that builds one AudioSource per clip on its own GameObject; the first
 * numberMaxMusicBackground sources loop and the rest play once. Each play method finds its source
 * by a fixed index; the menu and gameplay music methods stop all sound first. Each play method
 * sets its volume from the saved "audiogame" value, so a saved 0 or 1 gives muted or full sound,
 * and the stadium track gets 0 or 0.2.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	private AudioSource[] lstSound;
	public int numberMaxMusicBackground;
	public AudioClip[] lstClip;
	
	private static SoundControl _instance;
	/// <summary>
	/// Lazy lookup for callers that run before Awake: it finds the instance in the scene and keeps
	/// it across scene loads.
	/// </summary>
	public static SoundControl instance{
		get{
			if (_instance==null) {
				_instance=GameObject.FindObjectOfType<SoundControl>();
				GameObject.DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	private void Awake() {
		// The first instance survives scene loads; any later copy, such as one placed in each
		// scene, destroys its own GameObject.
		if(_instance==null)  
		{  
			_instance = this;  
			DontDestroyOnLoad(this);  
		}  
		else if(this != _instance) 
			Destroy(this.gameObject);
		createSound ();
	}

	private void createSound() {
		lstSound = new AudioSource[lstClip.Length];
		// Indices follow clip order, as the play methods below use them: 0 menu music, 1 gameplay
		// music, 2 stadium sound, then effects at 3 to 9.
		for (int i=0;i<numberMaxMusicBackground;i++) {
			lstSound [i] = AddAudio (true, lstClip [i]);
		}
		for (int i=numberMaxMusicBackground;i<lstClip.Length;i++) {
			lstSound [i] = AddAudio (false, lstClip [i]);
		}
	}
	
	private AudioSource AddAudio(bool loop,AudioClip clip) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource> (); 
		newAudio.clip = clip; 
		newAudio.loop = loop; 
		newAudio.playOnAwake = false; 
		return newAudio; 
	}

	public void StopAllMusic(){
		for (int i=0;i<lstSound.Length;i++) {
			if (lstSound[i].isPlaying)
				lstSound[i].Stop();
		}
	}

	public void playMusicGameMenu(){
		StopAllMusic ();
		lstSound [0].volume = DataGame.LoadData ("audiogame");
		lstSound [0].Play ();
	}

	public void stopMusicGameMenu(){
		lstSound [0].Stop ();
	}

	public void playMusicGamePlay(){
		StopAllMusic ();
		lstSound [1].volume = DataGame.LoadData ("audiogame");
		lstSound [1].Play ();
	}
	
	public void stopMusicGamePlay(){
		lstSound [1].Stop ();
	}
	
	public void playMusicGamePlayStadium(){
		lstSound [2].volume = DataGame.LoadData ("audiogame")*0.2f;
		lstSound [2].Play ();
	}
	
	public void stopMusicGamePlayStadium(){
		lstSound [2].Stop ();
	}

	public void playSoundFlickBall(){
		lstSound [3].volume = DataGame.LoadData ("audiogame");
		lstSound [3].Play ();
	}

	public void playSoundBallFly(){
		lstSound [4].volume = DataGame.LoadData ("audiogame");
		lstSound [4].Play ();
	}
	
	public void stopSoundBallFly(){
		lstSound [4].Stop ();
	}

	public void playSoundGoalFail(){
		lstSound [5].volume = DataGame.LoadData ("audiogame");
		lstSound [5].Play ();
	}


	public void playSoundGoalSuccess(){
		lstSound [6].volume = DataGame.LoadData ("audiogame");
		lstSound [6].Play ();
	}

	public void playSoundSwipePanel(){
		lstSound [7].volume = DataGame.LoadData ("audiogame");
		lstSound [7].Play ();
	}

	public void playSoundClick(){
		lstSound [8].volume=DataGame.LoadData("audiogame");
		lstSound[8].Play();
	}

	public void playSoundGoal(){
		lstSound[9].volume=DataGame.LoadData("audiogame");
		lstSound[9].Play();
	}
}
