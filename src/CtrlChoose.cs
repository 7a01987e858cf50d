/*
 * Marks the chosen control type by activating one object in yess and hiding the rest. Start reads
 * the choice from the PlayerPrefs key CtrlType, defaulting to 0, and each Choose method saves 0, 1
 * or 2 under that key before refreshing.
 */
using UnityEngine;

//游戏内选择操作方式
public class CtrlChoose : MonoBehaviour
{
    public GameObject[] yess;
    public int nowChoose;

    // Start is called before the first frame update
    void Start()
    {
        nowChoose = PlayerPrefs.GetInt("CtrlType", 0);
        Freash();
    }

    void Freash()
    {
        for (int i = 0; i < yess.Length; i++)
        {
            yess[i].SetActive(false);
        }
        // Everything is hidden first, so exactly one marker stays active.
        yess[nowChoose].SetActive(true);
    }

    public void Choose1()
    {
        nowChoose = 0;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
    public void Choose2()
    {
        nowChoose = 1;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
    public void Choose3()
    {
        nowChoose = 2;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
}
