using UnityEngine;

/// <summary>
/// The level's sound effects, on SoundManger; each plays once through the object's AudioSource.
/// </summary>
public class sounds : MonoBehaviour {
	
	public AudioClip hornClip;
	public AudioClip timerClip;
	public AudioClip engineClip;
	public AudioClip stopClip;
	public AudioClip startClip;
	
	public void HornSound() { audio.PlayOneShot(hornClip); }
	public void Timer() { audio.PlayOneShot(timerClip); }
	public void TrainEngine() { audio.PlayOneShot(engineClip); }
	public void TrainStop() { audio.PlayOneShot(stopClip); }
	public void TrainStart() { audio.PlayOneShot(startClip); }
}
