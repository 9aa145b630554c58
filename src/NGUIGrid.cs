/*
 * Lays out this object's children in horizontal or vertical lines, spacing neighbours by their
 * BoxCollider sizes rather than a fixed cell. Reposition runs on Start and on the next Update
 * after repositionNow is set. It walks children in hierarchy order or sorted by name and writes
 * each placed child's local position. It wraps to a new line after maxPerLine items and records
 * positions for ItemOffset. Finally it refreshes the scrollbars of any UIDraggablePanel above it.
 */
using System.Collections.Generic;
using UnityEngine;

public class NGUIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public bool repositionNow = false;
	public bool sorted = false;
	public bool hideInactive = true;

	/// <summary>
	/// Local positions of placed children in placement order; skipped children get no entry, so
	/// ItemOffset indexes count only placed children.
	/// </summary>
	private List<Vector3> offsetList = new List<Vector3>();
	
	private void Start()
	{
		Reposition();
	}
	
	private void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}
	
	/// <summary>
	/// Plain string comparison of names, so Item10 sorts before Item2.
	/// </summary>
	public static int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }

	public void Reposition()
	{
		Transform myTrans = transform;

		int x = 0;
		int y = 0;
		// cx advances along the line, cy advances across lines, and cd holds the largest
		// cross-axis box size in the current line.
		float cx = 0f;
		float cy = 0f;
		float cd = 0f;

		offsetList.Clear();

		if (sorted)
		{
			List<Transform> list = new List<Transform>();

			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform t = myTrans.GetChild(i);
				// Skips children whose objects were destroyed.
				if (!t) continue;
				if (hideInactive && !NGUITools.GetActive(t.gameObject)) continue;
				list.Add(t);
			}
			list.Sort(SortByName);

			for (int i = 0, imax = list.Count; i < imax; ++i)
			{
				Transform t = list[i];
				// The list holds only eligible children, so the next entry is the neighbour; the
				// last child pairs with itself.
				Transform nt = i + 1 < imax ? list[i + 1] : list[i];

				// Skip inactive objects
				if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;

				BoxCollider box = null;
				BoxCollider boxn = null;

				UIDragPanelContents drag = t.GetComponent<UIDragPanelContents>();
				if (drag == null)
					drag = t.GetComponentInChildren<UIDragPanelContents>();
				// A child is placed only if it or a descendant has a UIDragPanelContents or
				// UIDragCamera with a BoxCollider. Other children are skipped and do not count
				// toward maxPerLine.
				if (drag != null) {
					box = drag.GetComponent<BoxCollider>();
					if (box == null) continue;
				} else	{
					UIDragCamera dragcam = t.GetComponent<UIDragCamera>();
					if (dragcam == null)
						dragcam = t.GetComponentInChildren<UIDragCamera>();
					if (dragcam != null) {
						box = dragcam.GetComponent<BoxCollider>();
						if (box == null) continue;
					} else continue;
				}

				UIDragPanelContents dragn = nt.GetComponent<UIDragPanelContents>();
				if (dragn == null)
					dragn = nt.GetComponentInChildren<UIDragPanelContents>();
				if (dragn == null) dragn = drag; // dirty fix

				if (dragn != null) {
					boxn = dragn.GetComponent<BoxCollider>();
					if (boxn == null) boxn = box; // dirty fix
				} else	{
					UIDragCamera dragcam = nt.GetComponent<UIDragCamera>();
					if (dragcam == null)
						dragcam = nt.GetComponentInChildren<UIDragCamera>();
					if (dragcam != null) {
						boxn = dragcam.GetComponent<BoxCollider>();
						if (boxn == null) boxn = box; // dirty fix
					} else boxn = box; // dirty fix
				}

				Vector3 bsize = box.size;
				Vector3 bcenter = box.center;
				Vector3 nsize = boxn.size;

				float z = t.localPosition.z;
				if (cd < ((int)arrangement == 0 ? bsize.y : bsize.x)) cd = (int)arrangement == 0 ? bsize.y : bsize.x;
				// Horizontal places the child at (cx plus box centre x, -cy). Vertical swaps the
				// axes: lines stack along x by cy, and items run downward by cx minus box centre
				// y.
				t.localPosition = (int)arrangement == 0 ? new Vector3(cx + bcenter.x, -cy, z) : new Vector3(cy, -cx-bcenter.y, z);

				// The step is half this box plus half the next one. Example: horizontal widths
				// 100, 60 and 80 with zero centres put the items at 0, 80 and 150.
				cx += (int)arrangement == 0 ? (bsize.x + nsize.x) / 2f : (bsize.y + nsize.y) / 2f;
				
				offsetList.Add(t.localPosition);
				
				// After maxPerLine items the line wraps: cx restarts and cy moves by the largest
				// cross-axis size of the finished line. A maxPerLine of zero gives one unbroken
				// line.
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					cx = 0;
					cy += cd;
					cd = 0;
					++y;
				}
			}
		}
		else
		{
			for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
			{
				Transform t = myTrans.GetChild(i);
				int ni = i + 1;
				while (hideInactive && ni < imax && !NGUITools.GetActive(myTrans.GetChild(ni).gameObject)) ++ni;
				Transform nt = ni < imax ? myTrans.GetChild(ni) : myTrans.GetChild(i);

				// Skip inactive objects
				if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;

				BoxCollider box = null;
				BoxCollider boxn = null;

				UIDragPanelContents drag = t.GetComponent<UIDragPanelContents>();
				if (drag == null)
					drag = t.GetComponentInChildren<UIDragPanelContents>();
				if (drag != null) {
					box = drag.GetComponent<BoxCollider>();
					if (box == null) continue;
				} else	{
					UIDragCamera dragcam = t.GetComponent<UIDragCamera>();
					if (dragcam == null)
						dragcam = t.GetComponentInChildren<UIDragCamera>();
					if (dragcam != null) {
						box = dragcam.GetComponent<BoxCollider>();
						if (box == null) continue;
					} else continue;
				}

				UIDragPanelContents dragn = nt.GetComponent<UIDragPanelContents>();
				if (dragn == null)
					dragn = nt.GetComponentInChildren<UIDragPanelContents>();
				if (dragn == null) dragn = drag; // dirty fix

				if (dragn != null) {
					boxn = dragn.GetComponent<BoxCollider>();
					if (boxn == null) boxn = box; // dirty fix
				} else	{
					UIDragCamera dragcam = nt.GetComponent<UIDragCamera>();
					if (dragcam == null)
						dragcam = nt.GetComponentInChildren<UIDragCamera>();
					if (dragcam != null) {
						boxn = dragcam.GetComponent<BoxCollider>();
						if (boxn == null) boxn = box; // dirty fix
					} else boxn = box; // dirty fix
				}

				Vector3 bsize = box.size;
				Vector3 bcenter = box.center;
				Vector3 nsize = boxn.size;

				float z = t.localPosition.z;
				if (cd < ((int)arrangement == 0 ? bsize.y : bsize.x)) cd = (int)arrangement == 0 ? bsize.y : bsize.x;
				t.localPosition = (int)arrangement == 0 ? new Vector3(cx + bcenter.x, -cy, z) : new Vector3(cy, -cx-bcenter.y, z);

				cx += (int)arrangement == 0 ? (bsize.x + nsize.x) / 2f : (bsize.y + nsize.y) / 2f;
				
				offsetList.Add(t.localPosition);
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					cx = 0;
					cy += cd;
					cd = 0;
					++y;
				}
			}
		}

		UIDraggablePanel panel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

		if (panel != null) {
			// Scrollbars are refreshed because the content bounds may have changed.
			panel.UpdateScrollbars(true);
		}
	}

	public Vector3 ItemOffset(int index) {
		// Out-of-range indexes return zero, which is the same value as a child placed at the
		// origin.
		if (index >= 0 && index < offsetList.Count) {
			return offsetList[index];
		} else return Vector3.zero;
	}
}
