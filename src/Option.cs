/*
 * Settings panel that mirrors the Sound and Vibration PlayerPrefs flags in on/off button pairs.
 * Each toggle writes its flag as 1 or 0 and shows the matching button. Start reapplies the saved
 * values, and any value other than 1, including an unset key, counts as off.
 */
using UnityEngine;

public class Option : MonoBehaviour 
{
	public GameObject _SoundOn,_SoundOff,_VibrationOn,_VibrationOff;
	void Start () 
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundClicked(true);
		}
		else
		{
			SoundClicked(false);
		}

		if(PlayerPrefs.GetInt("Vibration") == 1)
		{
			VibrationClicked(true);	
		}
		else
		{
			VibrationClicked(false);
		}
	}
	
	public void SoundClicked(bool isOn)
	{
		if(isOn)
		{
			PlayerPrefs.SetInt("Sound", 1);
		}
		else
			PlayerPrefs.SetInt("Sound", 0);

		_SoundOn.SetActive(isOn);
		_SoundOff.SetActive(!isOn);
	}

	public void VibrationClicked(bool isOn)
	{
		if(isOn)
		{
			PlayerPrefs.SetInt("Vibration", 1);
		}
		else
			PlayerPrefs.SetInt("Vibration", 0);

		_VibrationOn.SetActive(isOn);
		_VibrationOff.SetActive(!isOn);
	}
	public void BackClicked()
	{
		Destroy(gameObject);
	}
}
