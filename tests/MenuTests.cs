/*
 * Drives the splash and main menu through the host's text commands. Each test starts from empty
 * prefs on the splash, waits past the splash timer, then clicks, drags or presses keys. It checks
 * what the host printed, the active scene and the stored prefs. Printed checks match substrings
 * such as "platform:" requests and "buttons:" lists, so they depend on the host's print format.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void StartSendsInitializeWritesDefaultsAndOpensTheMenuAfterAboutASecond ()
	{
		// At 0.9 s Initialize has been sent and the defaults written, but the splash is still
		// active. The extra 0.2 s below, 1.1 s in all, crosses into the menu.
		Assert.Contains ("platform: Initialize", Run ("wait 0.9"));
		Assert.Equal ("SplashScene", SceneManager.GetActiveScene ().name);
		Assert.Equal ("0", PlayerPrefs.GetString ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Environment"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (0.9f, PlayerPrefs.GetFloat ("TimeScaleValue"));
		Run ("wait 0.2");
		Assert.Equal ("MainMenuScene", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void ALaterLaunchKeepsTheSavedValuesAndResetsThePerLaunchOnes ()
	{
		Run ("wait 2");
		PlayerPrefs.SetString ("TotalCoins", "300");
		PlayerPrefs.SetInt ("Sound", 0);
		PlayerPrefs.SetInt ("Level", 4);
		PlayerPrefs.SetInt ("BestDistance", 900);
		// Booting again without clearing prefs stands for a second launch over the same saved
		// values.
		Host.Boot ();
		Run ("wait 2");
		Assert.Equal ("300", PlayerPrefs.GetString ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		// Level and BestDistance go back to 1 and 0 on each launch, while coins and Sound keep
		// what was saved.
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BestDistance"));
		// The saved Sound of 0 is reflected at start by the SoundOff button being active.
		Assert.True (Host.Find ("SoundOff").activeSelf);
	}

	[Fact]
	public void SoundButtonsStoreSoundAndMuteTheOneHandler ()
	{
		// Both pop-ins are stopped at full size 2 s after the menu starts.
		Run ("wait 3.5");
		Assert.Equal (1f, Host.Find ("SoundOn").transform.localScale.x);
		Assert.Equal (1f, Host.Find ("SoundOff").transform.localScale.x);
		AudioSource source = SoundHandler.Instance.GetComponent<AudioSource> ();
		// SoundOn hides itself and leaves SoundOff at the head of the printed button list. It also
		// mutes the shared handler's AudioSource.
		Assert.Contains ("buttons: SoundOff,", Run ("click SoundOn"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.True (source.mute);
		Assert.Contains ("buttons: SoundOn,", Run ("click SoundOff"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.False (source.mute);
	}

	[Fact]
	public void ModesAreLockedBelowTheirLevelAndAnOpenOneLoadsTheGame ()
	{
		string menu = Run ("wait 2");
		// All three cards are clones of one prefab. On a fresh profile at level 1, the second and
		// third print as off with their lock labels.
		Assert.Contains ("Mode(Clone), Mode(Clone) (off), Mode(Clone) (off)", menu);
		Assert.Contains ("Lock: Unlock At Level 10", menu);
		Assert.Contains ("Lock: Unlock At Level 20", menu);
		// The trailing 1 picks the second object of that name.
		string locked = Run ("click Mode(Clone) 1");
		Assert.Contains ("not clickable", locked);
		Assert.DoesNotContain ("ThemeSelection", locked);
		// Clearing Environment first shows that the click itself writes 1 back.
		PlayerPrefs.SetInt ("Environment", 0);
		Assert.Contains ("platform: FirebaseAnalyticsEvent ThemeSelection:1", Run ("click Mode(Clone)"));
		Assert.Equal ("GameScene", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, PlayerPrefs.GetInt ("Environment"));
	}

	[Fact]
	public void ModesSnapToAPageAfterADrag ()
	{
		// Clicking the scroll view stands in for releasing a drag. At 0.4 s the content has not
		// moved yet.
		Run ("wait 2", "put Modes -500 0", "click ModesScroll", "wait 0.4");
		Assert.Equal (-500f, Host.Find ("Modes").transform.localPosition.x);
		// Pages are 1500 / 3 wide, less half of padding 40 minus spacing 20.
		Run ("wait 0.2");
		Assert.Equal (-490f, Host.Find ("Modes").transform.localPosition.x);
		// The snap reads the content's offset within the scroll view, wherever the view stands.
		Run ("put ModesScroll 300 0", "put Modes -200 0", "click ModesScroll", "wait 0.6");
		Assert.Equal (-490f, Host.Find ("Modes").transform.localPosition.x);
	}

	[Fact]
	public void MenuRequestsInstructionsAndEscape ()
	{
		Run ("wait 2");
		Assert.Contains ("platform: Show_Score", Run ("click Leaderboard"));
		Assert.Contains ("platform: RateApplication", Run ("click Rate"));
		// The instructions panel is detected by its Close button joining the printed list.
		Assert.Contains (", Close,", Run ("click Instructions"));
		Assert.DoesNotContain (", Close,", Run ("click Close"));
		Run ("click Instructions");
		Assert.DoesNotContain (", Close,", Run ("key escape"));
		// Escape closes the open panel first: instructions, then the store. Only with nothing open
		// does it ask the platform to quit, so this order matters.
		Run ("click Store", "key escape");
		Assert.False (Host.Find ("Store(Clone)"));
		Assert.Contains ("platform: ApplicationQuit", Run ("key escape"));
	}

	[Fact]
	public void OptionsStoreSoundAndVibrationAndBackClosesThem ()
	{
		Run ("wait 2");
		Assert.Contains ("SoundOn, VibrationOff, Back", Run ("click Options"));
		Run ("click VibrationOff");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vibration"));
		Run ("click VibrationOn");
		Assert.Equal (0, PlayerPrefs.GetInt ("Vibration"));
		// Index 1 targets the options panel's SoundOn rather than the menu's own button.
		Run ("click SoundOn 1");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Run ("click Back");
		Assert.False (Host.Find ("OptionsPanel"));
	}

	[Fact]
	public void TweenComponentsAnimateToTheirTargetsAndTheHandLoops ()
	{
		Run ("wait 1.5");
		// Halfway through its tween, MoveBy sits strictly between its start and its target.
		Assert.InRange (Host.Find ("MoveBy").transform.position.y, 0.1f, 0.9f);
		Run ("wait 0.6");
		Assert.Equal (new Vector3 (0f, 1f, 0f), Host.Find ("MoveBy").transform.position);
		Assert.Equal (Vector3.zero, Host.Find ("MoveFrom").transform.position);
		Assert.Equal (new Vector3 (2f, 1f, 0f), Host.Find ("MoveTo").transform.position);
		Assert.Equal (new Vector3 (2f, 2f, 2f), Host.Find ("ScaleBy").transform.localScale);
		Assert.Equal (new Vector3 (3f, 3f, 3f), Host.Find ("ScaleTo").transform.localScale);
		Assert.Equal (new Color (1f, 0f, 0f), Host.Find ("ColorTo").GetComponent<SpriteRenderer> ().color);
		// A finished tween removes its iTween component. The check relies on Unity's bool
		// conversion of a missing component.
		Assert.False (Host.Find ("MoveBy").GetComponent<iTween> ());
		Run ("click Instructions", "wait 0.5");
		Transform hand = Host.Find ("Hand").transform;
		Assert.InRange (hand.position.x, -0.1f, 0.1f);
		Run ("wait 0.45");
		Assert.InRange (hand.position.x, 0.7f, 1f);
		Run ("wait 0.1");
		// Going from near +0.85 to near -0.85 within 0.1 s shows the hand jumps back to its start
		// rather than moving back.
		Assert.InRange (hand.position.x, -1f, -0.7f);
	}
}
