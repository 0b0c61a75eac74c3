/*
 * Reaches the result screen and checks what it does. The constructor plays one game, each test
 * ends it with three misses, and the checks cover score submission, coins, the doubling video and
 * the result buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultTests : HostTest
{
	/// <summary>
	/// Plays past the splash, the mode card and the instructions so each test starts at the first
	/// turn.
	/// </summary>
	public ResultTests ()
	{
		Run ("wait 2");
		Play ();
	}

	static string GameOver ()
	{
		Miss ();
		Miss ();
		// Three misses end the game, and the extra 3 s lets the result appear. Both outputs are
		// joined so the checks see everything printed.
		return Miss () + Run ("wait 3");
	}

	[Fact]
	public void TheResultEarnsACoinPerHundredDoublesThemAfterAVideoAndLeadsOn ()
	{
		// One shot landing at x 130 is worth 650.
		Shot (130);
		string result = GameOver ();
		Assert.Contains ("platform: Send_Score 1_650", result);
		Assert.Contains ("platform: Send_Score 2_650", result);
		Assert.Contains ("platform: Send_Score 3_2", result);
		Assert.Contains ("  Score: 650", result);
		// 650 earns 6 coins, one per full hundred, since the remaining 50 counts for nothing.
		Assert.Contains ("EarnedCoins: 6", result);
		Assert.Contains ("Coins: 6", result);
		Assert.Contains ("NewBest: ", result);
		Assert.Contains ("NewMax: ", result);
		Assert.Contains ("BatName: Plain", result);
		// A watched DoubleCoins video turns the 6 earned coins into 12.
		Assert.Contains ("Coins: 12", Run ("click DoubleCoins", "wait 3"));
		Assert.DoesNotContain ("DoubleCoins", Run ("click Store"));
		string back = Run ("click Back");
		Assert.Contains ("Coins: 12", back);
		// Coming back from the store does not send the scores again.
		Assert.DoesNotContain ("Send_Score", back);
		Assert.Equal ("12", PlayerPrefs.GetString ("TotalCoins"));
		Assert.Contains ("platform: ShareScore 650", Run ("click Share"));
		Run ("click Retry");
		Assert.Equal ("GameScene", SceneManager.GetActiveScene ().name);
		Assert.Equal (0, PlayerPrefs.GetInt ("BestDistance"));
	}

	[Fact]
	public void AScoreUnderAHundredEarnsNothingAndMarksNothing ()
	{
		// Misses alone score under 100, so there are no coins, no doubling offer, no New markers
		// and no coin sound.
		string result = GameOver ();
		Assert.Contains ("EarnedCoins: 0", result);
		Assert.DoesNotContain ("DoubleCoins", result);
		Assert.DoesNotContain ("New", result);
		Assert.DoesNotContain ("sound: Coin", result);
		Assert.Equal ("0", PlayerPrefs.GetString ("TotalCoins"));
		Run ("click Home");
		Assert.Equal ("MainMenuScene", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void TheScorePopUpFloatsAndFadesAndTheCommentPopsIn ()
	{
		// This is Shot with only 0.3 s of waiting, so the popup and the comment are caught
		// mid-animation.
		Run ("click Tap", "touch Gilli GilliTrigger", "swipe 540 300 740 420 0.2", "put Gilli 130 0", "touch Gilli Ground", "wait 0.3");
		GameObject effect = Host.Find ("ScoreEffect(Clone)");
		Transform comment = Host.Find ("CommentText").transform;
		Assert.Equal ("+650", effect.GetComponent<TextMesh> ().text);
		Assert.InRange (comment.localScale.x, 0.01f, 0.99f);
		Run ("wait 0.5");
		Assert.Equal (Vector3.one, comment.localScale);
		Run ("wait 1.3");
		// At 2.1 s the effect has risen but stays below 2 and is fully transparent.
		Assert.InRange (effect.transform.position.y, 1f, 1.99f);
		Assert.Equal (0f, effect.GetComponent<TextMesh> ().color.a);
		Run ("wait 1");
		// By 3.1 s the effect is destroyed, which Unity's bool conversion reports as false.
		Assert.False (effect);
	}
}
