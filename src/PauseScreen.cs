/*
 * Pause overlay that restores the sound toggle, resumes the game or leaves it, and requests ads
 * through ExternalInterfaceHandler. Resuming, or declining to quit, hides the overlay, restores
 * Time.timeScale from the TimeScaleValue PlayerPref and shows the HUD pause button again.
 * Confirming the quit resets distance and level progress, restores normal time and loads the main
 * menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour 
{
	public GameObject _QuitPanel,_SoundOn,_SoundOff;
	void Start()
	{
		// Any value other than 1, including an unset key, restores the muted state.
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundClicked(true);
		}
		else
		{
			SoundClicked(false);
		}
	}

	public void SoundClicked(bool isOn)
	{
		if(isOn)
		{
			PlayerPrefs.SetInt("Sound", 1);
			SoundHandler.Instance.OnSoundMute(false);
		}
		else
		{
			SoundHandler.Instance.OnSoundMute(true);
			PlayerPrefs.SetInt("Sound", 0);
		}

		_SoundOn.SetActive(isOn);
        _SoundOff.SetActive(!isOn);
    }


	public void ResumeClicked()
	{
        gameObject.SetActive(false);
		// Restores the scale saved under TimeScaleValue, undoing the 0 set by OnPauseClicked.
		Time.timeScale = PlayerPrefs.GetFloat("TimeScaleValue");
		GameplayManager.Instance._GameplayHUD._PauseObj.SetActive(true);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty,null);
	}

	public void OnHomeClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty,null);
		_QuitPanel.gameObject.SetActive(true);
	}
	public void OnYesButtonClicked()
	{
		// timeScale is global and outlasts a scene load, so time is restored before leaving or the
		// menu would stay frozen.
		Time.timeScale = 1;
		// Level and BestDistance are reset here, while BestLevel is left as it is, so environment
		// unlocks stay.
		PlayerPrefs.SetInt("BestDistance", 0);
		PlayerPrefs.SetInt("LevelProgress", 0);
		PlayerPrefs.SetInt("Level", 1);
		SceneManager.LoadScene("MainMenuScene");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty,null);
	}
	public void OnNoButtonClicked()
	{
		_QuitPanel.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Time.timeScale = PlayerPrefs.GetFloat("TimeScaleValue");
		GameplayManager.Instance._GameplayHUD._PauseObj.SetActive(true);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty,null);
	}
}
