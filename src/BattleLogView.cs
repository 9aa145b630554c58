/*
 * Builds the scrollable battle log list from a battle detail response and keeps the scroll arrows
 * in step with the scroll bar. Initialize parses the response into rows and instantiates one
 * list-item prefab per row, stacked downward. It then flags a bounds reset, which Update applies
 * on the next frame. Update refreshes the arrows every frame.
 */
using UnityEngine;

public class BattleLogView : MonoBehaviour {

	public GameObject m_ScrollUpButton;
	public GameObject m_ScrollDownButton;

	public Transform m_ListItemRoot;
	public UIDraggablePanel m_DraggablePanel;
	public UIScrollBar m_ScrollBar;

	// private member
	private bool m_Reset = false;
	private float m_LineSize = 0.0f;

	// function routine
	//============================================================
	// update
	//============================================================
	void Update() {

		// Deferred to Update, so the panel is restricted to its bounds one frame after the items
		// are created.
		if (m_Reset == true) {
			m_Reset = false;
			m_DraggablePanel.RestrictWithinBounds(true);
		}

		updateScrollArrow();
	}

	public void Initialize( ReportBattleDetailResponse response ) {

		createLog(response);

		updateScrollArrow();

		m_Reset = true;

		return;
	}

	private void createLog( ReportBattleDetailResponse response ) {

		var results = new System.Collections.Generic.List<BattleLogScript.ParseResult>();
		var parser = new BattleLogScript.Parser();

		parser.Parse(response, results);

		for (int i = 0, iMax = results.Count; i < iMax; ++i) {
			var parseResult = results[i];
			// A non-empty String3 gives three columns even if String2 is empty; otherwise String2
			// decides between two columns and one.
			if (parseResult.String3.Length > 0) {
				addLine(i, new string[] { parseResult.String1, parseResult.String2, parseResult.String3 });
			}
			else if (parseResult.String2.Length > 0) {
				addLine(i, new string[] { parseResult.String1, parseResult.String2 });
			}
			else {
				addLine(i, new string[] { parseResult.String1 });
			}
		}

		m_DraggablePanel.UpdateScrollbars(true);

		return;
	}

	private void addLine( int index, string[] columns ) {

		var columnCount = columns.Length;
		// The prefab path ends in the column count, and the object name zero-pads the index, so
		// row 7 becomes listitem_007.
		var gameObject = SystemFunction.Instantiate(
			string.Format("Assets/Resources/Prefabs/BattleLog/scroll_list_item_{0}", columnCount),
			m_ListItemRoot,
			string.Format("listitem_{0:000}", index));

		var listItem = gameObject.GetComponent<BattleLogListItem>();
		listItem.Initialize(columns);

		// m_LineSize is the running y offset: each item is placed at the current offset, which
		// then drops by the item's height, so rows stack downward from 0.
		gameObject.transform.localPosition = new Vector3(0.0f, m_LineSize, 0.0f);

		m_LineSize -= listItem.LineSize;

		return;
	}

	private void updateScrollArrow() {

		var barSize = m_ScrollBar.barSize;
		// A bar size below 1 means the content is taller than the view. The up arrow shows while
		// scrollValue is below 1 and the down arrow while it is above 0, so 0.5 shows both.
		if (barSize < 1.0f) {
			var scrollValue = m_ScrollBar.scrollValue;
			m_ScrollUpButton.SetActive(scrollValue < 1.0f);
			m_ScrollDownButton.SetActive(0.0f < scrollValue);
		}
		else {
			m_ScrollUpButton.SetActive(false);
			m_ScrollDownButton.SetActive(false);
		}
	}
}
