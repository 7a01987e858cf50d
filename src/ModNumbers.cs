/*
 * Reduces numerator over denominator to lowest terms each Update, also in the editor, and writes
 * the results into the result fields. GetMaxMod divides both numbers by their largest common
 * divisor not above maxModNumber. CaculeteFraction repeats it until the only divisor found is 1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;


[ExecuteInEditMode]
public class ModNumbers : MonoBehaviour
{
    public int numerator;
    public int denominator;

    public int resultNumerator;
    public int resultDenominator;

    public int maxModNumber = 100;

    void Update()
    {
        CaculeteFraction();
    }

    /// <summary>
    /// The search runs downward, so the first divisor found is the largest one within the limit.
    /// Example: a 12, b 18 with a limit of 100 finds 6 and leaves 2 and 3.
    /// </summary>
    public int GetMaxMod(ref int a, ref int b, int countLenght)
    {
        for(int i = countLenght;i>=1;i--)
        {
            if(a%i == 0 && b%i == 0)
            {
                a = a / i;
                b = b / i;
                return i;
            }
        }
        return 1;
    }

    [ContextMenu("CaculeteFraction")]
    public void CaculeteFraction()
    {
        resultNumerator = numerator;
        resultDenominator = denominator;
        // When both numbers are 0, every i divides them and GetMaxMod never returns 1, so the loop
        // would not end. A single zero is fine: 0 over 6 becomes 0 over 1.
        if (resultNumerator == 0 && resultDenominator == 0)
        {
            return;
        }
        // The condition does the work; the loop stops once GetMaxMod returns 1.
        while(GetMaxMod(ref resultNumerator, ref resultDenominator, maxModNumber) != 1)
        {

        }
    }
}
