/*
 * Plays random clips from mus on a persistent AudioSource and starts or stops whenever isPlaying
 * changes; the static playthis and stopthis flags make each start or stop run once per change.
 * playRandomMusic reschedules itself with Invoke for each clip's length, and a stop cancels that
 * chain.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class music : MonoBehaviour {

	public AudioClip[] mus;
	public bool isPlaying;
	private AudioSource audio;

	static public bool playthis = true;
	static public bool stopthis = true;

	void Start () {

		isPlaying = PlayerPrefsX.GetBool ("musssave");
		audio = GetComponent<AudioSource>();
		
		GetComponent<AudioSource> ().loop = false;
		DontDestroyOnLoad (this);
		// When musschsave is false, music is switched on regardless of the musssave value read
		// above.
		if (PlayerPrefsX.GetBool ("musschsave") == false) {
			isPlaying = true;
			Debug.Log("START isPlaying = true");}
	}
	
	void Update () {
		if(isPlaying && playthis == true) {
			playRandomMusic();
			playthis = false;
			stopthis = false;
			Debug.Log("isPlaying == true && playthis == true");
		}
		if(!isPlaying && stopthis == false) {
			audio.Stop();
			audio.clip = null;
			playthis = true;
			stopthis = true;
			CancelInvoke ();
			Debug.Log("isPlaying == false");
		}
	}
	
	void playRandomMusic() {
		Debug.Log ("playRandomMusic");
		audio.clip = null;
		audio.Stop ();
		
		if(isPlaying) {
			audio.clip = mus[Random.Range(0, mus.Length)];
			audio.Play();
			
			Invoke("playRandomMusic", audio.clip.length);
		}
	}
}
