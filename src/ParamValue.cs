/*
 * Static helpers that turn raw stat integers into display values by dividing by 1000; none of them
 * uses the MonoBehaviour base.
 */
using UnityEngine;

public class ParamValue : MonoBehaviour
{
    public static int MakeTextTotalPoint(int basePoint, int bonusPoint)
    {
        // Integer division truncates toward zero: 2500 + 1700 gives 4, and -1500 + 0 gives -1.
        return (basePoint + bonusPoint) / 1000;
    }

    public static int MakeTextBasePoint(int basePoint)
    {
        return basePoint / 1000;
    }

    public static string ToSymbolNum(int num)
    {
        string val = string.Empty;

        if (num >= 0)
        {
            val = "+";
        }
        else
        {
            val = "-";
        }

        // Sign and magnitude are formatted separately with a space: -2500 gives "- 2", and -500
        // gives "- 0" because the magnitude truncates to 0.
        return string.Format("{0} {1}", val, Mathf.Abs((int)(num / 1000)));
    }

    public static string ToSymbolFloat1(int num)
    {
        string val = string.Empty;

        if (num >= 0)
        {
            val = "+";
        }
        else
        {
            val = "-";
        }

        // Keeps one decimal by flooring in hundreds: 1250 gives "+ 1.2", while -1250 floors to -13
        // and shows "- 1.3".
        return string.Format("{0} {1:0.0}", val, Mathf.Abs(Mathf.Floor(num * 0.01f) * 0.1f));
    }
}
