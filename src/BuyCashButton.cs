/*
 * Requests a purchase by key through the SDK. On success, it adds AddCoin to the user's money.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuyCashButton : ZallalinComponent
{
	public string key;
	public int AddCoin;
	public bool removeAd; 
	public Text addText;
	public float price;
	public Text priceText;
	public Image icon;
	public Image hotImage;
	// Use this for initialization
	void Start () 
	{

	}
	
	public void ClickBuy()
	{
		ZallalinSDK.Instance().BillItem(this,key);
	}

	public override void BuySucceeded()
	{
		Main.Sington().GetUserData().money += AddCoin;
		Debug.Log("BuyOK");
	}
	[ContextMenu("FillInfo")]
	public void FillInfo()
	{
		// Run from the context menu in the editor. The price is shown with two decimals, so 0.99
		// appears as $0.99.
		addText.text = AddCoin.ToString();
		priceText.text ="$" + price.ToString("f2");
	}
}
