/*
 * Picks a label color from a before value and an after value: one color when the value rises,
 * another when it falls, and a neutral one when it is equal or cannot be compared.
 */
using UnityEngine;

public class TextColor
{
    private static readonly Color c_White = new Color(200f / 255f, 200f / 255f, 200f / 255f);
    private static readonly Color c_Blue = new Color(64f / 255f, 125f / 255f, 191f / 255f);
    private static readonly Color c_Red = new Color(191f / 255f, 200f / 255f, 64f / 255f);

    public static Color GetTextColor(int before, int after)
    {
        // before 5, after 8 gives c_Blue; before 8, after 5 gives c_Red; equal values give
        // c_White.
        return before < after ? c_Blue : before > after ? c_Red : c_White;
    }

    public static Color GetTextColor(UILabel before, UILabel after)
    {
        int beforeValue = 0;
        int afterValue = 0;

        // If either label's text is not an integer, the values are treated as equal and c_White is
        // returned.
        if(int.TryParse(before.text, out beforeValue) && int.TryParse(after.text, out afterValue))
        {
            return TextColor.GetTextColor(beforeValue, afterValue);
        }
        else
        {
            return TextColor.GetTextColor(0, 0);
        }
    }

    public static void SetTextColor(UILabel label, int before, int after)
    {
        label.color = GetTextColor(before, after);
    }
}
