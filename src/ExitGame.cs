/*
 * Exit dialog: Yes quits, No destroys the dialog's GameObject, and ShowMoreGame opens more games,
 * then closes the dialog.
 */
using UnityEngine;
using WelbeVel.Common;
using WelbeVel.MoreGames;

public class ExitGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	public void Yes(){
        Application.Quit();
        Debug.Log("Application.Quit ();");

    }
    public void No(){
	Destroy(this.gameObject);
	}
    public void ShowMoreGame() {
        Singleton<MoreGamesManager>.GetInstance().Show();
        Destroy(this.gameObject);
    }

}
