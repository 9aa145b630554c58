// Stands in for NGUI 2.x UIFont: the font of a UILabel. There are no glyphs to measure, so text is
// wrapped only at its own line breaks, and cut to the line count.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	[SerializeField] int mSize = 16;

	/// <summary>Height of a line, in pixels.</summary>
	public int size
	{
		get { return mSize; }
		set { mSize = value; }
	}

	/// <summary>The text wrapped to at most maxLineCount lines (0: no limit). Without glyph widths
	/// only the text's own line breaks start lines.</summary>
	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle,
		int fontSize, FontStyle fontStyle, int horizontalSpacing)
	{
		return LimitLines(text, maxLineCount);
	}

	internal static string LimitLines(string text, int maxLineCount)
	{
		if (string.IsNullOrEmpty(text) || maxLineCount <= 0) return text ?? "";
		string[] lines = text.Split('\n');
		if (lines.Length <= maxLineCount) return text;
		return string.Join("\n", lines, 0, maxLineCount);
	}
}
