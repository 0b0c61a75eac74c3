/*
 * Coin store panel: a purchase id picks an amount from coinVals, which is added to TotalCoins,
 * kept in PlayerPrefs as a decimal string parsed as long, and the label then refreshes. Closing
 * shows the screen that opened it and destroys this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppScreen : MonoBehaviour 
{
	public Text _CoinsTxt;
	public GameObject _calledScreen;
	/// <summary>
	/// Purchase ids 0, 1 and 2 map to 5000, 10000 and 100000 coins.
	/// </summary>
	long[] coinVals ={5000,10000,100000};
	void Start () 
	{
		SetCoins();
	}
	
	public void OnBuyClicked(int iPurchaseId)
	{
		
		OnPurchaseSuccess (iPurchaseId);
	}
	public void OnPurchaseSuccess(int iPurchaseId)
	{
		string mCoins =	PlayerPrefs.GetString("TotalCoins");
		mCoins = (long.Parse(mCoins) + coinVals[iPurchaseId]).ToString();
		PlayerPrefs.SetString("TotalCoins",mCoins);
		SetCoins();
        

    }

    void SetCoins()
    {
        string mCoins = PlayerPrefs.GetString("TotalCoins");
        _CoinsTxt.text = mCoins;
    }
    public void OnClose()
    {
        _calledScreen.SetActive(true);
		Destroy(gameObject);
    }
}
