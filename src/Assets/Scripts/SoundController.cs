/*
 * Plays named one-shot sound effects through a shared instance, gated by the saved sound volume
 * setting; at start the music source is enabled when the saved music volume is above zero.
 */
using UnityEngine;

[System.Serializable]
public class SoundClip{

	public string nameClip;

	public AudioClip clip;

	public float volume = 1;

}

public class SoundController : MonoBehaviour {

	public AudioSource music;

	public SoundClip[] clips;

	private bool isOn;

	private AudioSource m_Audio;

	public static SoundController Instance;

	// Use this for initialization
	void Awake () {
	
		Instance = this;
		m_Audio = GetComponent<AudioSource>();
	}

	void Start(){
		if(PlayerPrefs.GetInt("MusicVol",5) > 0 && music){
			music.enabled = true;
		}
		if(PlayerPrefs.GetInt("SoundVol",5) > 0){
			isOn = true;
		}else{
			isOn = false;
		}
	}

	public void OnChangeSettings(int vol){
		PlayerPrefs.SetInt("SoundVol",vol);
		if(vol > 0){
			isOn = true;
		}else{
			isOn = false;
		}
	}

	/// <summary>
	/// Linear search by exact name: the first matching entry plays, and an unknown name plays
	/// nothing.
	/// </summary>
	public void Play(string nameClip){
		if(!isOn){
			return;
		}

		SoundClip sc = null;

		for(int i = 0; i < clips.Length; i++){
			sc = clips[i];
			if(string.Equals(nameClip, sc.nameClip)){
				m_Audio.PlayOneShot(sc.clip,sc.volume);
				return;
			}
		}
	}

}
