/*
 * Draws one store entry and handles its buttons. SetThandaData picks one of three states: locked
 * with the best level reached shows a buy button, locked otherwise shows the level needed, and
 * unlocked shows a select button. Ids 3, 4 and 5 are unlocked by watching rewarded videos instead
 * of paying. For these, a count saved under "Thanda" plus the id is shown against the coins value,
 * which acts as the number of views required. Every other id is bought through the Store.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreThandaTab : ThandaTab {

	public GameObject _BuyBtn, _SelectBtn, _Selected,_UnlockLevel;
	public Text _Coinstext;
	public Store _Store;
	public Text _Nametext;
	private ThandaData mThandaData;
	public Sprite watchVideoImage;
	// Use this for initialization
	void Start () {
	
	}

	public override void SetThandaData (ThandaData thandaData)
	{
		mThandaData = thandaData;
		base.SetThandaData (thandaData);
		_Coinstext.text = thandaData.coins.ToString();
		_Nametext.text = (thandaData._ThandaName);
		int level = PlayerPrefs.GetInt("BestLevel");

			// Hidden by default and shown only in the locked, level-not-reached case.
			_UnlockLevel.SetActive(false);
		if (thandaData.isLocked) {
			_SelectBtn.SetActive (false);
			_Selected.SetActive (false);
			if (level >= thandaData.Level) {
				_BuyBtn.SetActive (true);
				// The label reads views so far over required views, and the coin icon is replaced
				// with the video image.
				if(thandaData.id == 3)
				{
					_BuyBtn.transform.GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("Thanda"+mThandaData.id) +"/"+ thandaData.coins;
					_BuyBtn.transform.GetChild(0).GetComponent<Image>().sprite =watchVideoImage;

				}
				if(thandaData.id == 4)
				{
					_BuyBtn.transform.GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("Thanda"+mThandaData.id)	+"/"+ thandaData.coins;
					_BuyBtn.transform.GetChild(0).GetComponent<Image>().sprite = watchVideoImage;

				}
				if(thandaData.id == 5)
				{
					_BuyBtn.transform.GetChild(0).GetComponent<Image>().sprite =watchVideoImage;
					_BuyBtn.transform.GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("Thanda"+mThandaData.id) +"/"+ thandaData.coins;

				}
			}
			else {
				_UnlockLevel.SetActive (true);
				_UnlockLevel.transform.GetChild (0).GetComponent<Text> ().text = "Reach Level " + thandaData.Level;
			}
		} else {
			_BuyBtn.SetActive (false);
			_SelectBtn.SetActive (true);
			_Selected.SetActive (false);
		}
	}

	public void OnBuyClicked()
	{
		if(mThandaData.id == 3)
		{
			// Unlocks when the saved count reaches coins minus one: with coins 3, clicks at 0 and
			// 1 views play videos, and a click at 2 views unlocks and selects the entry.
			if((mThandaData.coins-1) <= PlayerPrefs.GetInt("Thanda"+mThandaData.id))
			{
				mThandaData.isLocked = false;
				_Store.SetSelectedThanda(mThandaData.id);
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", VideoAdsCallBack);
			}
		}
		else if(mThandaData.id == 4)
		{
			if((mThandaData.coins-1) <= PlayerPrefs.GetInt("Thanda"+mThandaData.id))
			{
				mThandaData.isLocked = false;
				_Store.SetSelectedThanda(mThandaData.id);
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", VideoAdsCallBack);
			}
		}
		else if(mThandaData.id == 5)
		{
			if((mThandaData.coins-1) <= PlayerPrefs.GetInt("Thanda"+mThandaData.id))
			{
				mThandaData.isLocked = false;
				_Store.SetSelectedThanda(mThandaData.id);
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", VideoAdsCallBack);
			}
		}
		else
		{
		_Store.BuyClicked (mThandaData.id);
		}
	}

	void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if (receivedStatus == "true") {
			string saveKey = "Thanda"+mThandaData.id;
			// Each completed video adds one to the saved count and redraws the tab so the new
			// count shows.
			PlayerPrefs.SetInt(saveKey,PlayerPrefs.GetInt(saveKey)+1);
			SetThandaData (mThandaData);
		}
	}

	public void OnSelectClicked()
	{
		// Sends an analytics event with the id before selecting.
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "ThandaSelection:" + mThandaData.id);
		_Store.SetSelectedThanda (mThandaData.id);
	}
}
