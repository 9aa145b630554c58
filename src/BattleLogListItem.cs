/*
 * Builds one battle log row from column strings. Each column's text is scanned for three-bracket
 * position tags. Each tag is replaced with blank space, and a position icon is placed over that
 * gap. A temporary label measures where the gap falls. The collider then grows to match the first
 * column's line count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class BattleLogListItem : MonoBehaviour
{
    public UILabel[] m_ColumnArray;
    public BoxCollider m_BoxCollider;

    /// <summary>
    /// Reads the collider height, which Initialize multiplies by the line count for multi-line
    /// rows.
    /// </summary>
    public float LineSize
    {
        get { return m_BoxCollider.size.y; }
    }

    /// <summary>
    /// Only the first min(label count, column count) entries are used; extra columns or labels are
    /// ignored.
    /// </summary>
    public void Initialize(string[] columns)
    {
        // One hidden measuring label is created on the first tag found, shared by every column,
        // and destroyed once all columns are done.
        UILabel posLabel = null;
        for (int i = 0, len = Mathf.Min(this.m_ColumnArray.Length, columns.Length); i < len; i++)
        {
            UILabel label = this.m_ColumnArray[i];
            var text = columns[i];

            var outputText = text;
            // Match indices refer to the original text, while outputText shrinks as tags are
            // replaced; shift holds the running length change to convert between them.
            int shift = 0;
            // A tag is three adjacent bracket groups of letters only, such as "[A][B][FL]"; empty
            // brackets "[]" also match.
            Regex temp = new Regex("(?<tag>(?<side>\\[[a-zA-Z]*\\])(?<color>\\[[a-zA-Z]*\\])(?<posmask>\\[[a-zA-Z]*\\]))", RegexOptions.Singleline);
            for (Match match = temp.Match(text); match.Success; match = match.NextMatch())
            {
                var mGroup = match.Groups["posmask"];
                var s = mGroup.Value;
                var posmask = this.getPosmask(s);

                if (posLabel == null)
                {
                    GameObject g = new GameObject("dummy");
                    posLabel = g.AddComponent<UILabel>();
                }

                var tGroup = match.Groups["tag"];
                var tag = tGroup.Value;
                string space = "       ";
                // For "[A][B][FL]" (10 chars) replaced by 7 spaces, each tag shortens the text by
                // 3, so a second tag at original index 20 is edited at index 17.
                outputText = outputText.Remove(tGroup.Index + shift, tag.Length).Insert(tGroup.Index + shift, space);

                posLabel.transform.localScale = label.transform.localScale;
                posLabel.font = label.font;
                // Takes the text up to the end of the inserted spaces, so the measured width
                // reaches just past the gap.
                posLabel.text = outputText.Substring(0, tGroup.Index + shift + tGroup.Length + (space.Length - tag.Length));
                shift += space.Length - tag.Length;

                var b = NGUIMath.CalculateAbsoluteWidgetBounds(posLabel.transform);
                // Moves the icon right by that width and down by half the measured height from the
                // label's local position.
                var offset = new Vector3(b.size.x, b.size.y * -0.5f, 0.0f);

                var cGroup = match.Groups["color"];
                // A color part of "[B]" sets the icon's blue flag, and a side part of "[A]" sets
                // its attack-type flag; any other value clears them.
                bool enemyCamp = cGroup.Value == "[B]";

                var oGroup = match.Groups["side"];
                bool tileSideA = oGroup.Value == "[A]";

                var posIcon = this.createPosIcon(tileSideA, enemyCamp, posmask);
                posIcon.transform.localPosition = label.transform.localPosition + offset;
            }
            label.text = outputText;
        }
        if (posLabel != null)
        {
            Destroy(posLabel.gameObject);
            posLabel = null;
        }

        // For example, 3 lines turn a collider height of 20 into 60, and its center y is tripled
        // as well.
        int lineCount = this.getLineCount();
        if (lineCount > 1)
        {
            float length = lineCount;
            var center = this.m_BoxCollider.center;
            var size = this.m_BoxCollider.size;
            this.m_BoxCollider.center = new Vector3(center.x, center.y * length, center.z);
            this.m_BoxCollider.size = new Vector3(size.x, size.y * length, size.z);
        }
    }

    /// <summary>
    /// Counts lines in the first column's processed text only, as one plus its newline characters,
    /// or 1 if there are no columns.
    /// </summary>
    private int getLineCount()
    {
        int lineCount = 1;
        if (this.m_ColumnArray.Length >= 1)
        {
            var text = this.m_ColumnArray[0].processedText;
            foreach (var tempChar in text)
            {
                if (tempChar == '\n')
                {
                    lineCount++;
                }
            }
        }

        return lineCount;
    }

    static Dictionary<string, int> mUIDepthDictionary;

    private GameObject createPosIcon(bool iconTypeAttack, bool iconColorBlue, BattleLogScript.Posmask posmask)
    {
        // The icon is parented to this row, so it is created, moved and removed along with it.
        var s = SystemFunction.Instantiate("Assets/Resources/Prefabs/BattleLog/pos_icon", this.transform);
        var script = s.GetComponent<BattleLogPosIcon>();
        script.Initialize(iconTypeAttack, iconColorBlue, posmask);
        return s;
    }

    private BattleLogScript.Posmask getPosmask(string posmask)
    {
        switch (posmask)
        {
            case "[FL]":
                return BattleLogScript.Posmask.FrontLeft;
            case "[FC]":
                return BattleLogScript.Posmask.FrontCenter;
            case "[FR]":
                return BattleLogScript.Posmask.FrontRight;
            case "[BL]":
                return BattleLogScript.Posmask.BackLeft;
            case "[BC]":
                return BattleLogScript.Posmask.BackCenter;
            case "[BR]":
                return BattleLogScript.Posmask.BackRight;
            case "[LL]":
                return BattleLogScript.Posmask.LeftLeft;
            case "[CC]":
                return BattleLogScript.Posmask.CenterCenter;
            case "[RR]":
                return BattleLogScript.Posmask.RightRight;
            case "[LF]":
                return BattleLogScript.Posmask.FrontCenterLeft;
            case "[RF]":
                return BattleLogScript.Posmask.FrontCenterRight;
            case "[LB]":
                return BattleLogScript.Posmask.BackCenterLeft;
            case "[RB]":
                return BattleLogScript.Posmask.BackCenterRight;
            case "[SP]":
                return BattleLogScript.Posmask.Supporter;
            // Unrecognised codes, including empty brackets, fall back to Supporter, the same as
            // "[SP]".
            default:
                return BattleLogScript.Posmask.Supporter;
        }
    }
}
