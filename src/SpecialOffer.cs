/*
 * ClickBuy bills key through the SDK and passes this component. BuySucceeded then adds AddCoin to
 * the user's money and destroys the offer object.
 */
using UnityEngine;

public class SpecialOffer : ZallalinComponent
{
    public string key;
    public int AddCoin;
    public bool removeAd;

    public void ClickBuy()
    {
        ZallalinSDK.Instance().BillItem(this, key);
    }

    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
        Debug.Log("BuyOK");
        Destroy(this.gameObject);
    }
}
