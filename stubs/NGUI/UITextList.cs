// Stands in for NGUI 2.x UITextList: the last maxEntries texts, shown together in textLabel, one
// line per line of each text. The subclass reads the line count as mTotalLines.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int maxEntries = 50;

	protected int mTotalLines = 0;

	readonly List<string[]> m_entries = new List<string[]>();

	/// <summary>Keeps the text (dropping the oldest beyond maxEntries) and shows the list when
	/// updateVisible.</summary>
	protected void Add(string text, bool updateVisible)
	{
		m_entries.Add((text ?? "").Split('\n'));
		while (m_entries.Count > maxEntries) m_entries.RemoveAt(0);
		mTotalLines = 0;
		foreach (string[] lines in m_entries) mTotalLines += lines.Length;
		if (updateVisible) UpdateVisibleText();
	}

	/// <summary>Shows every kept line in the label.</summary>
	protected void UpdateVisibleText()
	{
		if (textLabel == null) return;
		List<string> all = new List<string>();
		foreach (string[] lines in m_entries) all.AddRange(lines);
		textLabel.text = string.Join("\n", all);
	}
}
