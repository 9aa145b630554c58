// Stands in for NGUI 2.x UIFont: the font of a UILabel. There are no glyphs, so every character
// counts one unit wide; text is broken into lines at its own line breaks and at the width.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		Uncolored,
	}

	int m_size = 16;

	/// <summary>Height of a line, in pixels.</summary>
	public int size
	{
		get { return m_size; }
		set { m_size = value; }
	}

	/// <summary>The text broken into lines of at most maxWidth characters (0 or less: no width),
	/// keeping at most maxLineCount lines (0: all).</summary>
	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle,
		int fontSize, FontStyle fontStyle, int horizontalSpacing)
	{
		return Wrap(text, maxWidth, maxLineCount);
	}

	internal static string Wrap(string text, float maxWidth, int maxLineCount)
	{
		if (string.IsNullOrEmpty(text)) return "";
		int width = (maxWidth > 0f && maxWidth < int.MaxValue) ? Mathf.Max(1, (int)maxWidth) : int.MaxValue;
		List<string> lines = new List<string>();
		foreach (string paragraph in text.Split('\n'))
		{
			string rest = paragraph;
			while (rest.Length > width)
			{
				// Break after the last space that fits; a word longer than the line is cut.
				int cut = rest.LastIndexOf(' ', width);
				if (cut <= 0)
				{
					lines.Add(rest.Substring(0, width));
					rest = rest.Substring(width);
				}
				else
				{
					lines.Add(rest.Substring(0, cut));
					rest = rest.Substring(cut + 1);
				}
			}
			lines.Add(rest);
		}
		int count = (maxLineCount > 0 && maxLineCount < lines.Count) ? maxLineCount : lines.Count;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < count; i++)
		{
			if (i > 0) sb.Append('\n');
			sb.Append(lines[i]);
		}
		return sb.ToString();
	}
}
