// Stands in for NGUI 2.x UILabel: a text widget. It keeps its text and settings; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	string m_text = "";
	int m_lineWidth = 0;
	int m_lineCount = 0;
	bool m_encoding = true;
	Effect m_effect = Effect.None;
	Color m_effectColor = Color.black;
	UIFont m_font;
	UIFont.SymbolStyle m_symbols = UIFont.SymbolStyle.Uncolored;
	int m_systemFontSize = 0;
	FontStyle m_systemFontStyle = FontStyle.Normal;
	int m_spacingX = 0;
	int m_spacingY = 0;

	public string text
	{
		get { return m_text; }
		set { m_text = value ?? ""; }
	}

	public int lineWidth { get { return m_lineWidth; } set { m_lineWidth = value; } }
	public int maxLineCount { get { return m_lineCount; } set { m_lineCount = value; } }
	public bool supportEncoding { get { return m_encoding; } set { m_encoding = value; } }
	public Effect effectStyle { get { return m_effect; } set { m_effect = value; } }
	public Color effectColor { get { return m_effectColor; } set { m_effectColor = value; } }

	public UIFont font { get { return m_font; } set { m_font = value; } }
	public UIFont.SymbolStyle symbolStyle { get { return m_symbols; } set { m_symbols = value; } }
	public int SystemFontSize { get { return m_systemFontSize; } set { m_systemFontSize = value; } }
	public FontStyle SystemFontStyle { get { return m_systemFontStyle; } set { m_systemFontStyle = value; } }
	public int horizontalSpacing { get { return m_spacingX; } set { m_spacingX = value; } }
	public int verticalSpacing { get { return m_spacingY; } set { m_spacingY = value; } }

	/// <summary>Size of the shown text in font units (a line is 1 high; without glyphs a character
	/// counts 1 wide); (1, 1) at least.</summary>
	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = processedText.Split('\n');
			int width = 1;
			foreach (string line in lines) width = Mathf.Max(width, line.Length);
			return new Vector2(width, Mathf.Max(1, lines.Length));
		}
	}

	/// <summary>The text as shown: broken at lineWidth (in pixels, a character being as wide as the
	/// label's x scale) and cut to maxLineCount lines.</summary>
	public string processedText
	{
		get { return UIFont.Wrap(m_text, m_lineWidth / cachedTransform.localScale.x, m_lineCount); }
	}
}
