// Stands in for NGUI 2.x UITextList: a list of text entries (at most maxEntries) shown in one label,
// a line per row; the oldest entry goes when the list is full.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	class Paragraph
	{
		public string[] lines;
	}

	public UILabel textLabel;
	public int maxEntries = 50;

	char[] mSeparator = new char[] { '\n' };
	List<Paragraph> mParagraphs = new List<Paragraph>();
	protected int mTotalLines = 0;

	/// <summary>Adds an entry (the oldest goes when maxEntries are held); shows the list when
	/// updateVisible.</summary>
	protected void Add(string text, bool updateVisible)
	{
		Paragraph ce = null;
		if (mParagraphs.Count < maxEntries)
		{
			ce = new Paragraph();
		}
		else
		{
			ce = mParagraphs[0];
			mParagraphs.RemoveAt(0);
		}
		ce.lines = (text ?? "").Split(mSeparator);
		mParagraphs.Add(ce);

		mTotalLines = 0;
		for (int i = 0, imax = mParagraphs.Count; i < imax; ++i) mTotalLines += mParagraphs[i].lines.Length;

		if (updateVisible) UpdateVisibleText();
	}

	/// <summary>Puts every line of the entries into the label.</summary>
	protected void UpdateVisibleText()
	{
		if (textLabel == null) return;
		StringBuilder final = new StringBuilder();
		for (int i = 0, imax = mParagraphs.Count; i < imax; ++i)
		{
			Paragraph p = mParagraphs[i];
			for (int b = 0, bmax = p.lines.Length; b < bmax; ++b)
			{
				if (final.Length > 0) final.Append("\n");
				final.Append(p.lines[b]);
			}
		}
		textLabel.text = final.ToString();
	}
}
