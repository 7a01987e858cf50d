/*
 * Each frame, also in the editor, copies the color of a UI Text into currentMax, whose value
 * string lists the four Color32 components. AddColorValueStringToText appends that string to the
 * Text on a new line and records a copy of the color in colorList. ClearText empties the Text but
 * leaves the list as it is.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

[System.Serializable]
public class ColorValue
{
    public Color32 color = Color.white;
    public string value = string.Empty;

    public ColorValue()
    {
        SetColor(Color.white);
    }

    public ColorValue(Color32 targetColor)
    {
        SetColor(targetColor);
    }

    public void SetColor(Color32 targetColor)
    {
        this.color = targetColor;
        // Color32.ToString gives "RGBA(r, g, b, a)". Dropping the first five characters here and
        // the closing parenthesis on the next line leaves "r, g, b, a", for example "255, 255,
        // 255, 255" for white.
        this.value = this.color.ToString().Substring(5);
        this.value = this.value.Substring(0, this.value.Length - 1);
    }
}

[ExecuteInEditMode]
public class ColorShow : MonoBehaviour
{
    public Text targetText;
    public Color32 targetColor;
    public ColorValue currentMax = new ColorValue();

    public List<ColorValue> colorList = new List<ColorValue>();

    void Reset()
    {
        targetText = GetComponent<Text>();
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Without a Text, targetColor keeps whatever value was set in the Inspector.
        if(targetText!=null)
        {
            targetColor = targetText.color;
        }

        currentMax.SetColor(targetColor);
    }

    public void AddColorValueStringToText()
    {
        if(this.targetText != null)
        {
            // The newline is added only when text already exists, so the first entry has no
            // leading blank line.
            if (!string.IsNullOrEmpty(targetText.text))
            {
                this.targetText.text += "\n";
            }
            this.targetText.text += currentMax.value;
        }
        AddColorToList();
    }

    public void AddColorToList()
    {
        // A new ColorValue is stored so that later SetColor calls on currentMax do not change
        // entries already in the list.
        colorList.Add(new ColorValue(currentMax.color));
    }

    public void ClearText()
    {
        if (this.targetText != null)
        {
            this.targetText.text = string.Empty;
        }
    }
}
