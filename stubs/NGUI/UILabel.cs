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

	[SerializeField] string mText = "";
	[SerializeField] int mMaxLineWidth = 0;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] bool mEncoding = true;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] UIFont mFont;
	[SerializeField] UIFont.SymbolStyle mSymbols = UIFont.SymbolStyle.Uncolored;
	[SerializeField] int mSystemFontSize = 0;
	[SerializeField] FontStyle mSystemFontStyle = FontStyle.Normal;
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int lineWidth { get { return mMaxLineWidth; } set { mMaxLineWidth = value; } }
	public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = value; } }
	public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; } }
	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

	public UIFont font { get { return mFont; } set { mFont = value; } }
	public UIFont.SymbolStyle symbolStyle { get { return mSymbols; } set { mSymbols = value; } }
	public int SystemFontSize { get { return mSystemFontSize; } set { mSystemFontSize = value; } }
	public FontStyle SystemFontStyle { get { return mSystemFontStyle; } set { mSystemFontStyle = value; } }
	public int horizontalSpacing { get { return mSpacingX; } set { mSpacingX = value; } }
	public int verticalSpacing { get { return mSpacingY; } set { mSpacingY = value; } }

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
		get { return UIFont.Wrap(mText, mMaxLineWidth / cachedTransform.localScale.x, mMaxLineCount); }
	}
}
