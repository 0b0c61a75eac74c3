/*
 * Runs the store screen. It builds one tab per entry of the shared thanda array, buys entries with
 * coins saved as a string in PlayerPrefs, grants 100 coins per completed rewarded video, and marks
 * which entry is selected. The screen that creates it stays hidden until BackClicked reactivates
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Store : MonoBehaviour
{
	public List<GameObject> _ThandaList = new List<GameObject> ();
	public GameObject _ThandaTab;
	public Thandas _Thandas;
	private GameObject mPrevScreen;
	public GameObject _InAppScreen;
	public Button _watchVideoButton;
	public Text _CoinsTxt;
	public Text _notEnoughText;
	// Use this for initialization
	void Start ()
	{
		GetComponent<Canvas> ().worldCamera = Camera.main;
		// Hidden at start; OnCoinsClicked flashes it to full alpha, then fades it out over 1.5
		// seconds.
		_notEnoughText.CrossFadeAlpha (0.0f, 0.0f, false);
		InitializeThandas ();
	}

	void OnEnable()
	{
		SetCoins ();
	}

	void InitializeThandas ()
	{
		for (int i = 0; i < _Thandas._ThandaArray.Length; i++) {
			GameObject tab = Instantiate (_ThandaTab);
			// Clones share the template's parent, so the list index equals the array index, which
			// SetSelectedThanda relies on; the template is destroyed afterwards.
			tab.transform.SetParent (_ThandaTab.transform.parent);
			tab.transform.localScale = Vector3.one;
			tab.SetActive (true);
			tab.GetComponent<StoreThandaTab> ().SetThandaData (_Thandas._ThandaArray [i]);
			_ThandaList.Add (tab);
		}
		Destroy (_ThandaTab);
		SetSelectedThanda (_Thandas.selectedThanda);
	}

	public void BackClicked ()
	{
		// Reactivating the previous screen runs its OnEnable again.
		Destroy (this.gameObject);
		if (mPrevScreen != null)
			mPrevScreen.SetActive (true);
		mPrevScreen = null;
	}

	public void SetPreviousScreen (GameObject prevScreen)
	{
		mPrevScreen = prevScreen;
	}

	public void OnCoinsClicked ()
	{
		_notEnoughText.CrossFadeAlpha (1.0f, 0.0f, false);
		_notEnoughText.CrossFadeAlpha (0.0f, 1.5f, false);
	}

	public void OnWatchVideoClicked ()
	{
		// The button stays disabled until the ad callback returns, so only one video request is
		// pending at a time.
		_watchVideoButton.interactable = false;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", VideoAdsCallBack);
	}

	void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		_watchVideoButton.interactable = true;

		if (receivedStatus == "true") {
			string coins = PlayerPrefs.GetString ("TotalCoins");
			coins = (long.Parse (coins) + 100) + "";
			PlayerPrefs.SetString ("TotalCoins", coins);
			SetCoins ();
		}
	}

	void SetCoins()
	{
		string coins = PlayerPrefs.GetString("TotalCoins");
		_CoinsTxt.text = coins;
	}
	public void SetSelectedThanda (int selected)
	{
		_Thandas.selectedThanda = selected;

		// Every tab is redrawn first to clear the old selection, then the selected tab's select
		// button is swapped for the selected mark.
		for (int i = 0; i < _ThandaList.Count; i++) {
			_ThandaList [i].GetComponent<StoreThandaTab> ().SetThandaData (_Thandas._ThandaArray [i]);
		}

		_ThandaList [selected].GetComponent<StoreThandaTab> ()._SelectBtn.SetActive (false);
		_ThandaList [selected].GetComponent<StoreThandaTab> ()._Selected.SetActive (true);
	}

	public void BuyClicked (int id)
	{
		string coins = PlayerPrefs.GetString ("TotalCoins");
		long totalCoins = long.Parse (coins);
		// Buys only when the saved total covers the price: 250 coins against a price of 300 just
		// flashes the not-enough text.
		if (_Thandas._ThandaArray [id].coins <= totalCoins) {
			totalCoins = totalCoins - _Thandas._ThandaArray [id].coins;
			PlayerPrefs.SetString ("TotalCoins", totalCoins.ToString());
			_Thandas._ThandaArray [id].isLocked = false;
			SetSelectedThanda (id);
			SetCoins ();
		} else {
			OnCoinsClicked ();
		}
	}

}
