/*
 * Starts the external interface, writes saved defaults, and fills a progress bar for about one
 * second before loading the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
	public Image _Progress;

	void Start ()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Initialize, "");
		// Defaults are written only on the very first launch; the values below are reset on every
		// launch.
		if (PlayerPrefs.GetInt ("FirstTime") != 1) {
			PlayerPrefs.SetInt ("FirstTime", 1);
			PlayerPrefs.SetInt ("Environment", 1);
			PlayerPrefs.SetString ("TotalCoins", "0");
			PlayerPrefs.SetInt ("BestLevel", 1);
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("Theme2", 0);
			PlayerPrefs.SetInt ("Theme3", 0);
			PlayerPrefs.SetInt ("ShowInstruction", 0);
		}

		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("LevelProgress", 0);
		PlayerPrefs.SetFloat("TimeScaleValue", 0.9f);
		PlayerPrefs.SetInt("BestDistance", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// fillAmount is clamped to 1, so the check is met after about one second of frames.
		_Progress.fillAmount += Time.deltaTime;
		if (_Progress.fillAmount >= 1.0f) {
			SceneManager.LoadScene ("MainMenuScene");
		}
	}
}
