/*
 * Fills the game-over screen from the run's score and the records saved in PlayerPrefs. On the
 * first showing after a run, it also awards coins, reports scores and analytics, and requests a
 * full-screen ad. Earned coins are animated in three steps: CoinAddingUpdate starts repeated
 * CoinsGeneration calls that fly coin images to the total, the first coin to arrive calls
 * destroyCoin to credit the saved total, and Update then counts the displayed total up.
 * _IsCoinAnimationCompleted blocks the store, home and retry buttons until that count-up ends, and
 * a rewarded video can run the same crediting a second time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResultScreen : MonoBehaviour
{
	public GameObject _StoreScreen;

	public Text _ScoreTxt;
	public Text _BestScoreTxt;
	public Text _DistanceTxt;
	public Text _MaxDistTxt;
	public Text _EarnedCoinTxt;
	public Thandas _Thandas;
	public ThandaTabUpdate _ThandaTabUpdate;
	public Text _CoinsTxt;
	public Button _doubleCoinBtn;
	public GameObject _empatyObject,_coinImage;
	public Text _highScoreObject;
	public Text _maxDistObject;
	private int count;
	private bool coinsCredited;
	private bool _IsCoinAnimationCompleted = true;
	private int iEarnedCoinsCount;
	private int shownCoins;
	private int totalCoins;
	private bool mScoreUpdate;
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnEnable ()
	{
		// One coin per full 100 points by integer division: a score of 250 earns 2, and a score
		// under 100 earns none.
		iEarnedCoinsCount = (ScoreHandler.Instance.Score / 100);
		_ScoreTxt.text = "" + ScoreHandler.Instance.Score;
		if(PlayerPrefs.GetInt("BestScore") < ScoreHandler.Instance.Score)
		{
			PlayerPrefs.SetInt("BestScore", ScoreHandler.Instance.Score);
			_highScoreObject.gameObject.SetActive(true);
		}
		_BestScoreTxt.text = "" + PlayerPrefs.GetInt("BestScore");
		// BestDistance is set to 0 on retry and at startup, so here it holds this run's distance,
		// while MaxDistance keeps the highest one seen.
		_DistanceTxt.text = "" + PlayerPrefs.GetInt("BestDistance");
		if (PlayerPrefs.GetInt ("MaxDistance") < PlayerPrefs.GetInt ("BestDistance")) {
			PlayerPrefs.SetInt ("MaxDistance", PlayerPrefs.GetInt ("BestDistance"));
			_maxDistObject.gameObject.SetActive (true);
		}
		_MaxDistTxt.text = "" + PlayerPrefs.GetInt("MaxDistance");
		_EarnedCoinTxt.text = "" + iEarnedCoinsCount ;
		// The flag is cleared at once, so when this screen is re-enabled on return from the store,
		// coins are not credited again and scores and ads are not sent again.
		if (PlayerPrefs.GetInt ("ResultScreenCoinsAdd") == 1) {
			PlayerPrefs.SetInt("ResultScreenCoinsAdd",0);
			if (iEarnedCoinsCount > 0) {
				_doubleCoinBtn.gameObject.SetActive (true);
				coinsCredited = false;
				// The delay lets the screen appear before coins start flying; the buttons stay
				// blocked until Update finishes the count-up.
				Invoke ("CoinAddingUpdate", 1.5f);
				_IsCoinAnimationCompleted = false;
			} else {
				_doubleCoinBtn.gameObject.SetActive (false);
			}
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, "1_" + PlayerPrefs.GetInt ("BestScore"));
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, "2_" + PlayerPrefs.GetInt ("BestDistance"));
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, "3_" + PlayerPrefs.GetInt ("BestLevel"));
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "GameOver");
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "HighestLevel:" + PlayerPrefs.GetInt ("BestLevel"));
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "");
		}
		_ThandaTabUpdate.ShowTab(_Thandas._ThandaArray[_Thandas.selectedThanda], _Thandas);
		SetCoins();
	}

	public void OnStoreBtnClicked()
	{

		if (_IsCoinAnimationCompleted) {
			GameObject store = Instantiate (_StoreScreen);
			store.GetComponent<Store> ().SetPreviousScreen (this.gameObject);
			this.gameObject.SetActive (false);
		}
	}

	public void OnHomeBtnClicked()
	{
		if (_IsCoinAnimationCompleted) {
			SceneManager.LoadScene("MainMenuScene");
		}
	}
	public void OnRetryBtnClicked()
	{
		if (_IsCoinAnimationCompleted) {
			PlayerPrefs.SetInt("BestDistance", 0);
			SceneManager.LoadScene ("GameScene");
		}
	}

	void SetCoins()
	{
		string coins = PlayerPrefs.GetString("TotalCoins");
		_CoinsTxt.text = coins;
	}

	public void DoubleCoinsBtnClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", VideoAdsCallBack);
	}

	void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if (receivedStatus == "true") {
			_doubleCoinBtn.gameObject.SetActive (false);
			Invoke("CoinAddingUpdate",0.5f);
		}
	}

	public void CoinAddingUpdate()
	{
		coinsCredited = false;
		InvokeRepeating("CoinsGeneration",0.0f,0.05f);
	}
	private void CoinsGeneration()
	{
		// Stops once count passes the limit, so 21 coins spawn when more than 20 were earned and 6
		// otherwise, one every 0.05 s; count is reset so a later double-coin run starts from zero.
		if (count > (iEarnedCoinsCount>20?20:5)) {
			CancelInvoke ("CoinsGeneration");
			count = 0;
		} else {
			SoundHandler.Instance.PlayCoinSound();
			GameObject coinObj = Instantiate (_coinImage);
			coinObj.transform.parent = _empatyObject.transform;
			coinObj.transform.position = _empatyObject.transform.position;
			iTween.MoveTo (coinObj, iTween.Hash ("x", _CoinsTxt.transform.position.x, "y", _CoinsTxt.transform.position.y,"z",_CoinsTxt.transform.position.z, "time", 0.5f
				, "oncomplete", "destroyCoin", "oncompletetarget", gameObject));
			Destroy (coinObj.gameObject, 1.0f);
			count++;
		}
	}
	/// <summary>
	/// Called by iTween as each coin image arrives; coinsCredited ensures only the first arrival in
	/// a run credits the coins.
	/// </summary>
	public void destroyCoin()
	{
		if (!coinsCredited) {
			mScoreUpdate = true;
			coinsCredited = true;
			string coins = PlayerPrefs.GetString ("TotalCoins");
			shownCoins = int.Parse(coins);
			// shownCoins starts from the old total and totalCoins holds the new one, which Update
			// counts toward.
			totalCoins = int.Parse (coins) + (ScoreHandler.Instance.Score / 100);
			PlayerPrefs.SetString ("TotalCoins", totalCoins.ToString ());
		}
	}

	void Update()
	{
		if (mScoreUpdate) {
			// Each frame shows shownCoins capped at the total, then steps it by 5 or 1; with 100
			// saved and 3 earned the text reads 100, 101, 102, 103, and the next frame ends the
			// animation and unblocks the buttons.
			if (int.Parse (_CoinsTxt.text) < totalCoins) {
				_CoinsTxt.text = Mathf.Min (shownCoins, totalCoins).ToString ();
				shownCoins = shownCoins + (iEarnedCoinsCount>20?5:1);
			} else {
				_IsCoinAnimationCompleted = true;
				mScoreUpdate = false;
			}
		}
	}

	public void OnShareBtnClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.ShareScore, "" + PlayerPrefs.GetInt ("BestScore"));
	}
}
