// Stands in for NGUI 2.x UIGrid: Reposition places the children (the active ones when hideInactive;
// by name when sorted) in cells of cellWidth by cellHeight, downward from the grid's origin, filling
// lines of maxPerLine cells (0: one line) across when Horizontal, down when Vertical. Asked before
// its Start, or when repositionNow is set, it repositions at its next Start or Update.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow = false;
	public bool sorted = false;
	public bool hideInactive = true;

	bool m_started;

	void Start()
	{
		m_started = true;
		Reposition();
	}

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		if (!m_started)
		{
			repositionNow = true;
			return;
		}
		List<Transform> cells = new List<Transform>();
		foreach (Transform child in transform)
		{
			if (!hideInactive || child.gameObject.activeInHierarchy) cells.Add(child);
		}
		if (sorted) cells.Sort((a, b) => string.Compare(a.name, b.name));

		for (int i = 0; i < cells.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int column = arrangement == Arrangement.Horizontal ? along : line;
			int row = arrangement == Arrangement.Horizontal ? line : along;
			Vector3 p = cells[i].localPosition;
			cells[i].localPosition = new Vector3(column * cellWidth, -row * cellHeight, p.z);
		}

		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null) drag.UpdateScrollbars(true);
	}
}
