/*
 * Plays the game's one-shot sound effects through this object's AudioSource and keeps one instance
 * alive across scene loads.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public AudioClip _BalloonHit, _WoodHit, _MetalHit,_swipeSound,_coinSound,_TapSound;
	private static SoundHandler mInstance;

	// Use this for initialization
	void Start () {
		// Whichever instance starts first is kept; any later copy, such as one created by
		// reloading a scene, destroys itself.
		DontDestroyOnLoad (this.gameObject);
		if (Instance != null) {
			Destroy (this.gameObject);
			return;
		}
		mInstance = this;
	}

	public static SoundHandler Instance
	{
		get {
			return mInstance;
		}
	}

	/// <summary>
	/// Every effect uses PlayOneShot on the same source, so effects can overlap, and OnSoundMute
	/// silences all of them at once.
	/// </summary>
	public void PlayBalloonHit()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (_BalloonHit);
	}
	public void PlaySwipeSound(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (_swipeSound);
	}
	public void PlayCoinSound(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (_coinSound);
	}

	public void PlayWoodHit()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (_WoodHit);
	}

	public void PlayMetalHit()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (_MetalHit);
	}

	public void OnSoundMute(bool status)
	{
		gameObject.GetComponent<AudioSource> ().mute = status;
	}

	public void OnTapButtonClicked()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (_TapSound);
	}
}
