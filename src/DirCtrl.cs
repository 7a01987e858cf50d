/*
 * Sets a touch axis button to +1 or -1 and highlights the matching triangle. OnUp shows dButton
 * white and rButton grey, and OnDown does the reverse. Start calls OnUp, so the axis begins at +1.
 */
using UnityEngine;
using UnityEngine.UI;

//改变方向按钮三角形的颜色
public class DirCtrl : MonoBehaviour
{
    public UnityStandardAssets.CrossPlatformInput.AxisTouchButton button;
    public Image dButton;
    public Image rButton;

    // Start is called before the first frame update
    void Start()
    {
        OnUp();
    }

    public void OnUp()
    {
        dButton.color = Color.white;
        rButton.color = new Color(0.5f, 0.5f, 0.5f);
        button.axisValue = 1;
    }
    public void OnDown()
    {
        button.axisValue = -1;
        rButton.color = Color.white;
        dButton.color = new Color(0.5f, 0.5f, 0.5f);
    }
}
