/*
 * Disables a shop entry's button and hides its buy controls once the car, map or challenge mode it
 * stands for is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
public class CheckCarMapbuyWithCoin : MonoBehaviour {
	public enum GoodsType
	{
		Car,
		Map,
		ChallengeMode
	}
	public GoodsType nowType;
	public int carNumber;
	public int mapNumber;
	GameObject button;
	// Use this for initialization
	void Start () {
		button = gameObject;
	}

	/// <summary>
	/// Because of short-circuiting, carNumber is read only for Car entries and mapNumber only for
	/// Map entries, and each must be a valid index there.
	/// </summary>
	public void CheckItem (FirstPurchaseControl purchaseCcontrol) {
		if (nowType == GoodsType.Car && purchaseCcontrol.cars[carNumber].isunlock) {
			ChangeCarButton();
		}
		if (nowType == GoodsType.Map && purchaseCcontrol.scenes[mapNumber].isunlock) {
			ChangeCarButton();
		}
		if (nowType == GoodsType.ChallengeMode && Main.Sington ().GetUserData().hardModeUnlock) {
			ChangeCarButton();
		}
	}
	
	void ChangeCarButton () {
		// CheckItem may run before Start has set button, so it is filled here.
		if (button == null) {
			button = gameObject;
		}
		button.GetComponent<Button>().enabled = false;
		button.transform.FindChild ("BuyButton").gameObject.SetActive (false);
		if (button.transform.FindChild ("OldButton")) {
			button.transform.FindChild ("OldButton").gameObject.SetActive (false);
		}
	}
}
