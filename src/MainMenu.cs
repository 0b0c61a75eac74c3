/*
 * Runs the main menu: it restores the saved sound setting, builds the environment buttons, and
 * routes Escape to close the instructions, leave the store or quit. Buttons are created from
 * _TotalNoOfEnvironments down to 1, each moved to first sibling so they end up in ascending order.
 * Each stays locked unless BestLevel has reached its unlock level. Picking one saves the
 * Environment key, which the gameplay scene reads when it picks Gilli data, and loads that scene.
 * The two page flags record which overlay Escape should close.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
	public GameObject _SoundOn,_SoundOff, _StoreScreen,_cloneStoreScreen, _EnvironmentBtn;
	public int _TotalNoOfEnvironments;
	public int[]_EnvironmentUnlockLevel;
	public RectTransform panelToAttachButtonsTo;
	public GameObject _InstructionPanel,_pleasewaitText;
	bool m_isInstructionPage,m_isStorePage;
	void Start ()
	{
		Application.targetFrameRate = 60;
		// Only the button for the saved state keeps its intro tween; the other has its tweens
		// turned off before SoundClicked shows it.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			_SoundOff.GetComponent<ScaleFrom>().enabled = false;
			_SoundOff.GetComponent<iTween>().enabled = false;
			SoundClicked(true);
		}
		else
		{
			_SoundOn.GetComponent<iTween>().enabled = false;
			_SoundOn.GetComponent<ScaleFrom>().enabled = false;
			SoundClicked(false);
		}	
		LoadBtns();
    }
    private void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape closes the open overlay first, and quits only when neither page flag applies.
            if(m_isInstructionPage && !m_isStorePage)
            {
                _InstructionPanel.SetActive(false);
                m_isInstructionPage = false;
            }
            else if (!m_isInstructionPage && m_isStorePage && _cloneStoreScreen!=null)
            {
                if(_cloneStoreScreen)
                _cloneStoreScreen.GetComponent<Store>().BackClicked();
                m_isStorePage = false;
            }
            else
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty,null);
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

		// After 2 s the intro tweens are stopped and both buttons are forced to full size, so
		// neither stays at a part-tweened scale.
		Invoke("SetScaleToOne",2f);
	}
	void SetScaleToOne()
	{
		_SoundOff.GetComponent<ScaleFrom>().enabled = false;
		_SoundOff.GetComponent<iTween>().enabled = false;

		_SoundOn.GetComponent<iTween>().enabled = false;
		_SoundOn.GetComponent<ScaleFrom>().enabled = false;
		_SoundOn.transform.localScale = Vector3.one;
		_SoundOff.transform.localScale = Vector3.one;
	}

	public void OnStoreClicked()
	{
		m_isStorePage = true;
		m_isInstructionPage = false;
		_cloneStoreScreen = Instantiate(_StoreScreen); 
	}
	void LoadBtns()
	{
		int mBestLevel = PlayerPrefs.GetInt("BestLevel");
		// Example with 3 environments: buttons 3, 2 and 1 are each put first in turn, giving the
		// order 1, 2, 3 in the panel.
		for (int i = _TotalNoOfEnvironments; i >0 ; i--)
		{
			GameObject mButton = Instantiate(_EnvironmentBtn);
			mButton.transform.SetParent(panelToAttachButtonsTo, false);
			// Sprites load from Resources at Modes/1, Modes/2 and so on.
			mButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Modes/" + i);
			mButton.GetComponent<Image>().SetNativeSize();  
			// A copy made in each pass, so each listener captures its own number and not the
			// shared loop variable.
			int buttonInt = i;
			mButton.transform.localScale = Vector3.one;
			mButton.transform.SetAsFirstSibling();
			mButton.GetComponent<Button>().onClick.AddListener(()=>OnBtnClicked(buttonInt));
			// Entry i-1 belongs to environment i: with BestLevel 7 and an entry of 10, the button
			// is disabled and labelled with level 10.
			if(_EnvironmentUnlockLevel[i-1] > mBestLevel)
			{
				mButton.GetComponent<Button>().interactable = false;
				mButton.transform.GetChild(0).gameObject.SetActive(true);
				mButton.transform.GetChild(0).GetComponent<Text>().text = "Unlock At\nLevel "+ _EnvironmentUnlockLevel[i - 1];
			}
		}
		
	}
	public void OnBtnClicked(int index)
	{
		// Environment numbers start at 1, so index 0 or less does nothing.
		if (index > 0)
		{
			_pleasewaitText.SetActive(true);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "ThemeSelection:"+index, null);
			PlayerPrefs.SetInt("Environment", index);
			SceneManager.LoadScene("GameScene");
		}
			
	}
	public void OnLeaderboardClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty,null);
	}
	public void OnRateItClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty,null);
	}


	public void OnInstructionBtnClicked()
	{		
		m_isStorePage = false;
		m_isInstructionPage = true;
		_InstructionPanel.SetActive(true);	
	}
	public void OnInstructionCloseBtnClicked()
	{
		m_isInstructionPage = false;
		_InstructionPanel.SetActive(false);
	}

	
}
