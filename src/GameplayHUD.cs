/*
 * Runs the in-game heads-up display: it shows the tap button, pause screen, score and level text,
 * and animates a fill bar toward ScoreHandler's TurnProgress. A tap makes the Gilli jump, hides
 * the tap button and adds one hit to the stored LevelProgress. SetLevel then raises the stored
 * Level when that count equals the current _LevelHitCount entry, cycling through the array.
 * PlayerPrefs flags gate the first-run instruction panel and the theme unlocks. Other scripts call
 * EnableTap, SetScore and SetTurnProgressBar as each turn finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameplayHUD : MonoBehaviour {

	public Image _ProgressBar;
	public GameObject _TapObj,_PauseObj,_PauseScreen;
	public Text _ScoreText,_LevelText;
	public GameObject _ResultScreen;

	/// <summary>
	/// Per-frame fill step, +0.01 or -0.01, chosen by SetTurnProgressBar and read by every
	/// ChangeProgress frame.
	/// </summary>
	float mChangeInProgress;

	/// <summary>
	/// Hits needed for each level in turn; levelHitIndex picks the entry for the current level and
	/// wraps to 0 after the last.
	/// </summary>
	public int[] _LevelHitCount;

	int levelHitIndex = 0;

	public Sprite _ThirdThemeSprite;
	public GameObject _InstructionPanel, themeUnlockedPanel;
	void Start ()
	{
        _TapObj.SetActive(false);
        // The delays stagger startup: the tap button and instruction check run at 0.1 s, and the
        // bar starts animating at 0.2 s.
        Invoke("SetTurnProgressBar",0.2f);
        Invoke("EnableTapButton",0.1f);
        Invoke("OnShowInstructionPage", 0.1f);

    }

    public void OnShowInstructionPage()
    {
        // An unset key reads as 0, so the panel appears only on the first run, and the flag is
        // saved before it is shown.
        if(PlayerPrefs.GetInt("ShowInstruction")==0)
        {
            PlayerPrefs.SetInt("ShowInstruction", 1);
            _InstructionPanel.SetActive(true);
        }
    }
    public void CloseInstructionPage()
    {
        _InstructionPanel.SetActive(false);
    }
    void EnableTapButton()
    {
        _TapObj.SetActive(true);
	}
	
	public void OnPauseClicked()
	{
		Time.timeScale = 0;
		_PauseObj.SetActive(false);
		_PauseScreen.SetActive(true);
	}
	public void EnableTap(bool value)
	{
		_TapObj.SetActive(value);
	}

	public void OnTapClicked()
	{
        SoundHandler.Instance.OnTapButtonClicked();
        GameplayManager.Instance._Gilli.GilliJump();
		EnableTap(false);
		
		// GilliJump has just subtracted the jump cost, so clamp at zero to keep the bar target
		// from going below an empty fill.
		if(ScoreHandler.Instance.TurnProgress < 0)
		ScoreHandler.Instance.TurnProgress = 0f;

		SetTurnProgressBar();
		int mCurrentLP = PlayerPrefs.GetInt("LevelProgress");
		PlayerPrefs.SetInt("LevelProgress",mCurrentLP + 1);
		SetLevel ();

	}
	public void SetLevel()
	{
		if(levelHitIndex <= _LevelHitCount.Length)
		{
			int mHitCount = PlayerPrefs.GetInt("LevelProgress");
			// Example: with _LevelHitCount {3,5}, the third tap makes LevelProgress 3, so Level
			// rises, progress resets to 0 and the next level needs 5.
			if(mHitCount  == _LevelHitCount[levelHitIndex])
			{
				mHitCount = 0;
				PlayerPrefs.SetInt("LevelProgress",0);
				PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
				levelHitIndex++;

				if(PlayerPrefs.GetInt("BestLevel") < PlayerPrefs.GetInt("Level"))
				{
					PlayerPrefs.SetInt("BestLevel",PlayerPrefs.GetInt("Level"));
				}
			}

			// After the last entry the cycle starts over, so the text below always reads a valid
			// entry.
			if(levelHitIndex == _LevelHitCount.Length)
				levelHitIndex = 0;
			
			
			_LevelText.text = "Level: "+PlayerPrefs.GetInt("Level")+"  Hit: " + PlayerPrefs.GetInt("LevelProgress")+"/"+_LevelHitCount[levelHitIndex];
		}
	}
    public void OnCheckNewThemeUnlocked()
    {
        // Each theme unlocks once, because its flag is set before the panel shows; reaching 20
        // also swaps the panel image to the third theme sprite.
        if(PlayerPrefs.GetInt("BestLevel")>=10 && PlayerPrefs.GetInt("Theme2")==0)
        {
            PlayerPrefs.SetInt("Theme2", 1);
            themeUnlockedPanel.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BestLevel") >= 20 && PlayerPrefs.GetInt("Theme3") == 0)
        {
            PlayerPrefs.SetInt("Theme3", 1);
            themeUnlockedPanel.SetActive(true);
            themeUnlockedPanel.transform.GetChild(0).GetComponent<Image>().sprite = _ThirdThemeSprite;
        }
    }
	public void SetScore()
	{
		_ScoreText.text = ScoreHandler.Instance.Score.ToString();
	}

	public void SetTurnProgressBar()
	{
        
        mChangeInProgress = 0.01f;
		// The step direction follows where the target lies: below the current fill it shrinks,
		// otherwise it grows.
		if(ScoreHandler.Instance.TurnProgress < _ProgressBar.fillAmount )
		{
			mChangeInProgress = -0.01f;
		}
		// StartCoroutine needs an active object, so while the HUD is hidden the bar keeps its
		// current fill.
		if(gameObject.activeSelf)
		StartCoroutine(ChangeProgress(ScoreHandler.Instance.TurnProgress));	

	}
	/// <summary>
	/// Adds one step at each frame end and restarts itself until the fill passes the target, then
	/// snaps exactly to it. Example: going from 1.0 to 0.9 with step -0.01 takes about ten frames.
	/// Runs started while an earlier one is still going share mChangeInProgress.
	/// </summary>
	IEnumerator ChangeProgress(float targetProgress)
	{
       
		yield return new WaitForEndOfFrame();
		_ProgressBar.fillAmount += mChangeInProgress;

		if((mChangeInProgress > 0 && _ProgressBar.fillAmount < targetProgress) || (mChangeInProgress < 0 && _ProgressBar.fillAmount > targetProgress))
		{
			StartCoroutine(ChangeProgress(targetProgress));
		}
		else
		{
			_ProgressBar.fillAmount = targetProgress;			
		}
	}
}
