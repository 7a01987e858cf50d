/*
 * Cycles a Text through strs on a timer, using DOTween to fade each new string in from transparent
 * over 0.5 s. Start picks a random index and calls Change, which advances the index with
 * wraparound and schedules itself again every changetime seconds. NextText, run from the context
 * menu, advances the same index once without fading or rescheduling.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//改变text内容
public class ChangeText : MonoBehaviour
{
    public string[] strs;
    public int nowIndex;
    public float changetime = 2;

    // Start is called before the first frame update
    void Start()
    {
        // Change increments the index before showing it, so the first string shown is the one
        // after the random pick.
        nowIndex = Random.Range(0, strs.Length);
        Change();
    }
    void Change()
    {
        nowIndex++;
        if (nowIndex >= strs.Length)
        {
            nowIndex = 0;
        }
        GetComponent<Text>().text = strs[nowIndex];
        Invoke("Change", changetime);
        GetComponent<Text>().color = new Color(GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, 0);
        GetComponent<Text>().DOFade(1, 0.5f);
    }

    [ContextMenu("NextText")]
    void NextText()
    {
        nowIndex++;
        if (nowIndex >= strs.Length)
        {
            nowIndex = 0;
        }
        GetComponent<Text>().text = strs[nowIndex];
    }
}
