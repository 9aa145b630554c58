/*
 * Ranking screen view built on the scroll page base view. It exposes its schedule, sort, point,
 * update and mode labels as text properties that do nothing when a label is unassigned. Awake
 * forwards sort and mode button clicks to onSort and onAlter. It also finds the NGUIWidgetSwitch
 * on the mode button, which IsEnableAlter uses to enable or disable that button.
 */
using UnityEngine;

using System;

public class ColosseumRankingView : ColosseumScrollPageBaseView
{
	[SerializeField] UIEventListener sortEvent;
	[SerializeField] UIEventListener alterEvent;

	[SerializeField] UILabel dispSchedule;
	[SerializeField] UILabel dispSort;
	[SerializeField] UILabel dispPoint;
	[SerializeField] UILabel dispUpdate;
	[SerializeField] UILabel dispUpdateDate;
	[SerializeField] UILabel dispAlter;

	private NGUIWidgetSwitch alterSwitch;

	public Action onSort;
	public Action onAlter;
	public Action<string> onSearch;

	public string Schedule
	{
		get { return dispSchedule != null ? dispSchedule.text : null; }
		set { if (dispSchedule != null) dispSchedule.text = value; }
	}

	public string Sort
	{
		get { return dispSort != null ? dispSort.text : null; }
		set { if (dispSort != null) dispSort.text = value; }
	}

	public string Point
	{
		get { return dispPoint != null ? dispPoint.text : null; }
		set { if (dispPoint != null) dispPoint.text = value; }
	}

	public string Update
	{
		get { return dispUpdate != null ? dispUpdate.text : null; }
		set { if (dispUpdate != null) dispUpdate.text = value; }
	}

	public string UpdateDate
	{
		get { return dispUpdateDate != null ? dispUpdateDate.text : null; }
		set { if (dispUpdateDate != null) dispUpdateDate.text = value; }
	}

	public string Alter
	{
		get { return dispAlter != null ? dispAlter.text : null; }
		set { if (dispAlter != null) dispAlter.text = value; }
	}

	public bool IsEnableAlter
	{
		// Reads false when there is no switch; setting it then does nothing.
		get { return alterSwitch != null ? alterSwitch.collider.enabled: false; }
		set { if (alterSwitch != null) alterSwitch.SetActive(value); }
	}

	void Awake()
	{
		if (sortEvent != null) {
			sortEvent.onClick += (_) => {
				if (onSort != null) onSort();
			};
		}

		if (alterEvent != null) {
			alterEvent.onClick += (_) => {
				if (onAlter != null) onAlter();
			};

			// The switch is looked up only when alterEvent is assigned.
			alterSwitch = alterEvent.GetComponent<NGUIWidgetSwitch>();
		}

		setPageButton();
	}

	private void OnSearch(string key) {
		if (onSearch != null) onSearch(key);
	}
}
