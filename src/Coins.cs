/*
 * Shows the player's money in a UI text, re-read every half second and comma-grouped, and turns
 * the add-coins button off in the scene named by disableAddButtonSceneName.
 */
using UnityEngine;
using UnityEngine.UI;



public class Coins : MonoBehaviour {

    public Text text;
    public Button addButton;
    public Image addButtonImage;
    public Image bg;
    public Sprite normalSprite;
    public Sprite disableAddButtonSprite;
    public bool separatedNumber = true;
    public string disableAddButtonSceneName = "Shop";
	
	void Start () {
	// The disabled branch needs addButton to be set; without one the normal sprite is always used.
	if (addButton != null&& Application.loadedLevelName == disableAddButtonSceneName) {
		addButton.enabled = false;
        bg.sprite = disableAddButtonSprite;
		if(addButtonImage !=null)
			addButtonImage.enabled = false;
	} else {
		if (addButton != null)
			addButton.enabled = true;
		if(addButtonImage !=null)
			addButtonImage.enabled = true;
        bg.sprite = normalSprite;
		}
        // The method is found by its name string, so renaming FreashCoins silently stops the
        // refresh.
        InvokeRepeating("FreashCoins", 0.01f, 0.5f);
	}
	[ContextMenu("FreashCoins")]
	void FreashCoins () {
        text.text = string.Concat(Main.Sington().GetUserData().money);
        if (separatedNumber) {
            text.text = ToSeparatedNumber(text.text, 3, ",");
        }
	}

	public void OnShop ()
	{
		ChangeScene.StartChange ("Shop", 2);
	}

    public static string ToSeparatedNumber(string targetString, int targetSeparatedCount = 3, string targetSeparatedString = ",")
    {

        string resultString = targetString;

        int temp = 0;
        int targetSeparatedIndex = targetString.LastIndexOf(".");
        if (targetSeparatedIndex == -1)
        {
            targetSeparatedIndex = targetString.Length;
        }
        // The loop scans the whole-number digits from right to left, so an insert never shifts the
        // positions still to be visited. For example, "1234567" gets "," at 4 and then at 1,
        // giving "1,234,567"; the i != 0 test keeps a separator off the front.
        for (int i = targetSeparatedIndex - 1; i >= 0; i--)
        {
            temp++;
            if (temp % targetSeparatedCount == 0 && temp != 0 && i != 0)
            {
                Debug.Log("temp : " + temp + " Index : " + i);
                resultString = resultString.Insert(i, targetSeparatedString);
            }
        }
        Debug.Log("OldCount");

        return resultString;
    }
    
}
