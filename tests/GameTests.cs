using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : HostTest
{
	public GameTests ()
	{
		Run ("wait 2");
	}

	static Vector2 Velocity ()
	{
		return Host.Find ("Gilli").GetComponent<Rigidbody2D> ().velocity;
	}

	static float Progress ()
	{
		return Host.Find ("Progress").GetComponent<UnityEngine.UI.Image> ().fillAmount;
	}

	[Fact]
	public void ARoundTapsHitsAndScoresTheLandingDistance ()
	{
		Assert.Contains ("GotIt", Run ("click Mode(Clone)", "wait 1"));
		Run ("click GotIt");
		string tap = Run ("click Tap");
		Assert.Contains ("sound: Tap", tap);
		Assert.Contains ("Level: Level: 1  Hit: 1/3", tap);
		Assert.DoesNotContain ("Tap,", tap);
		Run ("wait 1");
		Assert.Equal (0.65f, Progress (), 2);
		Run ("touch Gilli GilliTrigger");
		Assert.Equal (GilliState.eFLICKABLE, GameplayManager.Instance._Gilli._GilliState);
		Assert.Contains ("sound: WoodHit", Run ("swipe 540 300 740 420 0.2"));
		Assert.Equal (GilliState.eFLYING, GameplayManager.Instance._Gilli._GilliState);
		string landed = Run ("put Gilli 130 0", "touch Gilli Ground", "wait 0.5");
		Assert.Contains ("CommentText: Nice Hit", landed);
		Assert.Contains ("ScoreEffect(Clone): +650", landed);
		Assert.Contains ("Score: 650", landed);
		Assert.Equal (130.45f, Host.Find ("Flag").transform.position.x, 3);
		Assert.Equal (650, PlayerPrefs.GetInt ("BestDistance"));
		Assert.Contains ("buttons: Tap, Pause", Run ("wait 2"));
		Assert.Equal (0f, Host.Find ("Gilli").transform.position.x);
		Assert.Equal (1f, Progress ());
	}

	[Fact]
	public void TheSwipeForceComesFromTheSelectedBatsPowerAndStrength ()
	{
		PlayerPrefs.SetString ("TotalCoins", "100");
		Run ("click Store", "click Buy 1", "click Back");
		Play ();
		Run ("click Tap", "touch Gilli GilliTrigger", "swipe 540 300 740 420 0.2");
		// 10 and 6 units a second, times (80 + 1.3 * 120, 70 + 1.2 * 60), over mass 0.75, for 0.02 s.
		Assert.Equal (10f * 236f / 0.75f * 0.02f, Velocity ().x, 2);
		Assert.Equal (6f * 142f / 0.75f * 0.02f, Velocity ().y, 2);
	}

	[Fact]
	public void AFastSwipeIsCappedAndALeftwardOneGivesNoForce ()
	{
		Play ();
		Run ("click Tap", "touch Gilli GilliTrigger", "swipe 540 300 740 420 0.05");
		Assert.InRange (Velocity ().x, 19f * 200f / 0.75f * 0.02f, 22f * 200f / 0.75f * 0.02f);
		Assert.InRange (Velocity ().y, 20f * 130f / 0.75f * 0.02f, 22f * 130f / 0.75f * 0.02f);
		Run ("put Gilli 130 0", "touch Gilli Ground", "wait 3");
		Assert.Contains ("sound: WoodHit", Run ("click Tap", "touch Gilli GilliTrigger", "swipe 740 420 540 300 0.2"));
		Assert.Equal (Vector2.zero, Velocity ());
	}

	[Fact]
	public void CommentsFollowTheDistanceBandsAndAShortShotIsOut ()
	{
		Play ();
		Assert.Contains ("CommentText: Awesome Shot!", Shot (170));
		Assert.Contains ("CommentText: Good Hit", Shot (100));
		Assert.Equal (1f, Progress ());
		string outShot = Shot (50);
		Assert.Contains ("CommentText: OUT", outShot);
		Assert.Contains ("Score: 1600", outShot);
		Assert.Equal (0.65f, Progress (), 2);
	}

	[Fact]
	public void ABalloonAddsFifty ()
	{
		Play ();
		Run ("click Tap", "touch Gilli GilliTrigger", "swipe 540 300 740 420 0.2");
		string balloon = Run ("touch Gilli Balloon");
		Assert.Contains ("sound: BalloonHit", balloon);
		Assert.Contains ("ScoreEffect(Clone): +50", balloon);
		Assert.False (Host.Find ("Balloon").activeSelf);
		Assert.Contains ("Score: 700", Run ("put Gilli 130 0", "touch Gilli Ground", "wait 1"));
	}

	[Fact]
	public void AMissResetsAndAnEmptyBarEndsTheGame ()
	{
		Play ();
		Assert.Contains ("buttons: Tap, Pause", Miss ());
		Assert.Equal (GilliState.eNONE, GameplayManager.Instance._Gilli._GilliState);
		Assert.Equal (0.65f, Progress (), 2);
		Miss ();
		Run ("click Tap", "touch Gilli GilliTrigger", "touch Gilli Ground", "wait 1.9");
		Assert.False (Host.Find ("Result").activeSelf);
		Run ("wait 0.2");
		Assert.True (Host.Find ("Result").activeSelf);
		Assert.False (Host.Find ("HUD").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LevelsRiseWithTheirHitsAndUnlockThemesAndModes ()
	{
		PlayerPrefs.SetInt ("Level", 19);
		PlayerPrefs.SetInt ("BestLevel", 19);
		PlayerPrefs.SetInt ("LevelProgress", 2);
		Play ();
		Assert.Contains ("Level: Level: 20  Hit: 0/5", Run ("click Tap"));
		Assert.Equal (20, PlayerPrefs.GetInt ("BestLevel"));
		Assert.Contains ("Pause, OK", Run ("touch Gilli GilliTrigger", "touch Gilli Ground", "wait 3"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Theme2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Theme3"));
		Assert.Equal ("Modes/3", Host.Find ("Theme").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.DoesNotContain ("Pause, OK", Run ("click OK"));
		Run ("click Pause", "click Home", "click Yes", "wait 1");
		Assert.Equal (3, Regex.Matches (Run ("wait 1"), @"Mode\(Clone\),").Count);
	}

	[Fact]
	public void PauseStopsTimeAndResumeNoAndYesLeaveIt ()
	{
		Play ();
		string paused = Run ("click Pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("Resume, Home, SoundOn", paused);
		Run ("click SoundOn");
		Assert.True (SoundHandler.Instance.GetComponent<AudioSource> ().mute);
		Assert.Contains ("platform: Show_FullScreen_Ads", Run ("click Resume"));
		Assert.Equal (0.9f, Time.timeScale);
		Assert.Contains ("Yes, No", Run ("click Pause", "click Home"));
		Assert.Contains ("buttons: Tap, Pause", Run ("click No"));
		Assert.Equal (0.9f, Time.timeScale);
		Run ("click Pause", "click Home", "click Yes");
		Assert.Equal ("MainMenuScene", SceneManager.GetActiveScene ().name);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void TheCameraAndBackgroundFollowTheGilliUntilTheMaxDistanceStopsTheShot ()
	{
		Play ();
		// Twelve columns of five rows, 7 units apart.
		Assert.True (Host.Find ("Pattern(Clone)", 59));
		Assert.False (Host.Find ("Pattern(Clone)", 60));
		Assert.Equal (3f, Host.Find ("Pattern(Clone)", 5).transform.position.x);
		Assert.Equal (-4f, Host.Find ("Pattern(Clone)", 9).transform.position.y);
		Run ("click Tap", "touch Gilli GilliTrigger", "swipe 540 300 740 420 0.2", "put Gilli 50 0");
		Assert.Equal (50f, Host.Find ("Main Camera").transform.position.x);
		Assert.Equal (25f, Host.Find ("Background").transform.position.x);
		string max = Run ("put Gilli 200 0", "touch Gilli MaxDistance", "put Gilli 220 0");
		Assert.Contains ("CommentText: Max Distance Reached in this Mode!", max);
		Assert.Contains ("Score: 1000", max);
		Assert.Equal (200f, Host.Find ("Main Camera").transform.position.x);
		Run ("wait 3");
		Assert.Equal (new Vector3 (0f, 0f, -10f), Host.Find ("Main Camera").transform.position);
		Assert.Equal (0f, Host.Find ("Background").transform.position.x);
	}

	[Fact]
	public void TheFpsCounterShowsEverySecond ()
	{
		Assert.Contains ("FPS: FPS: 60", Run ("wait 1.1"));
	}

	[Fact]
	public void APropTurnsStaticOnTheGroundOnly ()
	{
		Play ();
		Rigidbody2D prop = Host.Find ("Prop").GetComponent<Rigidbody2D> ();
		Run ("touch Prop Gilli");
		Assert.Equal (RigidbodyType2D.Dynamic, prop.bodyType);
		Run ("touch Prop Ground");
		Assert.Equal (RigidbodyType2D.Static, prop.bodyType);
	}
}
