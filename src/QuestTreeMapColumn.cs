/*
 * Holds one column of the quest tree map and places a cell behaviour under the upper, middle or
 * bottom placeholder for each root row, keyed by root type. Init reads this column's cells from
 * the matrix and creates, reuses or destroys behaviours so the dictionary matches the matrix.
 * Calling Init again on the same column rebinds the existing objects instead of making new ones.
 * Awake creates the dictionary, so the properties and methods depend on Awake having run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class QuestTreeMapColumn : MonoBehaviour
{
	[SerializeField]
	private Transform upCellPlaceholder = null;
	[SerializeField]
	private Transform middleCellPlaceholder = null;
	[SerializeField]
	private Transform bottomCellPlaceholder = null;
	[SerializeField]
	private GameObject cellPrefab = null;

	private QuestTreeMapCellMatrix cellMatrix = null;
	private int num = 0;
	public int Num { get { return num; } }
	private Dictionary<QuestTreeMapRoot.RootType, QuestTreeMapCellBehaviour> rootToCellBehaviourDict = null;
	public bool HasCell { get { return (rootToCellBehaviourDict.Count > 0); } }
	public bool IsSet { get { return IsSetQuest(); } }

	public QuestTreeMapCell MainRootCell
	{
		get 
		{
			if(rootToCellBehaviourDict.ContainsKey(QuestTreeMapRoot.RootType.Main))
			{
				return rootToCellBehaviourDict[QuestTreeMapRoot.RootType.Main].Cell;
			}
			
			return null;
		}
	}

	public bool IsSetDetail
	{
		get
		{
			// True when any cell in the column has a quest assigned.
			var isSet = false;
			foreach (var behaviour in rootToCellBehaviourDict.Values)
			{
				isSet |= (behaviour.Cell.Quest != null);
			}

			return isSet;
		}
	}

	void Awake()
	{
		rootToCellBehaviourDict = new Dictionary<QuestTreeMapRoot.RootType, QuestTreeMapCellBehaviour>();
	}

	public void Init(QuestTreeMapCellMatrix cellMatrix, int column, UIEventListener.VoidDelegate dlgtOnClick)
	{
		num = column;

		// Visits every root type. A missing cell removes any behaviour left from an earlier Init,
		// so the column shrinks when the matrix has fewer rows filled for it.
		foreach(QuestTreeMapRoot.RootType rootType in Enum.GetValues(typeof(QuestTreeMapRoot.RootType)))
		{
			var cell = cellMatrix.GetCell(rootType, column);
			if(cell == null )
			{
				if(rootToCellBehaviourDict.ContainsKey(rootType))
				{
					// もう既に存在しているケース
					var wkGO = rootToCellBehaviourDict[rootType].gameObject;

					rootToCellBehaviourDict.Remove(rootType);
					Destroy(wkGO);
				}
				continue;
			}

			// 親オブジェクトを用意
			Transform parentTrans = null;
			// Any root type not listed here leaves parentTrans null.
			switch(rootType)
			{
			case QuestTreeMapRoot.RootType.Upper:
				parentTrans = upCellPlaceholder;
				break;
			case QuestTreeMapRoot.RootType.Main:
				parentTrans = middleCellPlaceholder;
				break;
			case QuestTreeMapRoot.RootType.Bottom:
				parentTrans = bottomCellPlaceholder;
				break;
			}

			QuestTreeMapCellBehaviour behaviour = null;
			if(rootToCellBehaviourDict.ContainsKey(rootType))
			{
				// もう既に存在しているケース
				behaviour = rootToCellBehaviourDict[rootType];
				// A reused behaviour keeps the click handler it got when it was created;
				// dlgtOnClick is attached only to new ones.
				behaviour.Init(cell);
			}
			else
			{
				// 存在しないケース 用意する
				var cellObj = UIManager.Instantiate(cellPrefab, LayerMask.LayerToName(gameObject.layer));
				cellObj.transform.parent = parentTrans;
				// Scale and position are reset after parenting so the cell sits at the
				// placeholder's origin at unit scale.
				cellObj.transform.localScale = Vector3.one;
				cellObj.transform.localPosition = Vector3.zero;
				behaviour = cellObj.GetComponent<QuestTreeMapCellBehaviour>();
				behaviour.Init(cell);
				behaviour.OnTouchedCell = dlgtOnClick;
				rootToCellBehaviourDict.Add(rootType, behaviour);
			}
		}
	}

	public void UpdateColomun()
	{
		foreach (var behaviour in rootToCellBehaviourDict.Values)
		{
			behaviour.UpdateView();
		}
	}

	public QuestTreeMapCellBehaviour GetBehaviourByRoot(QuestTreeMapRoot.RootType rootType)
	{
		QuestTreeMapCellBehaviour behaviour = null;
		// Returns null when this column has no cell for that root.
		rootToCellBehaviourDict.TryGetValue(rootType, out behaviour);

		return behaviour;
	}

	public void SetActive(bool tf)
	{
		_ColumnSetActive(tf);
	}

	#region UIWidget
	private void _ColumnSetActive(bool tf)
	{
		foreach (var behaviour in rootToCellBehaviourDict.Values)
		{
			if(behaviour != null)
			{
				// Visibility goes through the NGUIWidgetSwitch on each cell object, not through
				// the GameObject's own active flag.
				var widgetSwitch = behaviour.gameObject.GetComponent<NGUIWidgetSwitch>();
				widgetSwitch.SetActive(tf);
			}
		}
	}
	#endregion


	#region private
	private bool IsSetQuest()
	{
		// Starts true and ANDs each cell in, so an empty column counts as set. IsSetDetail, by
		// contrast, needs at least one quest and is false for an empty column.
		var isSet = true;

		foreach (var behaviour in rootToCellBehaviourDict.Values)
		{
			if(behaviour != null)
			{
				var cell = behaviour.Cell;
				isSet &= (cell.Quest != null) && (cell.CellState != null);
			}
		}

		return isSet;
	}
	#endregion
}
