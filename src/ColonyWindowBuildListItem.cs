/*
 * Displays one row of the build list. Set fills the labels and the executing or reserved marker
 * from a schedule, and Update then refreshes the remaining time every frame while a schedule is
 * held. Init hooks up the cancel button, which reports the row's index parsed from its GameObject
 * name.
 */
using UnityEngine;
using System;

public class ColonyWindowBuildListItem : MonoBehaviour
{
	[SerializeField] private UILabel m_LabelCategory;
	[SerializeField] private UILabel m_LabelName;
	[SerializeField] private UILabel m_LabelTime;
	[SerializeField] private UILabel m_LabelLevel;
	[SerializeField] private GameObject m_LevelObject;
	
	[SerializeField] private GameObject m_ExecuteObject;
	[SerializeField] private GameObject m_ReserveObject;
	
	[SerializeField] private UIEventListener m_EventCancel;
	[SerializeField] private NGUIWidgetSwitch m_SwitchCancel;
	
	private SSvTownTileScheduleData m_Schedule;
	
	private Action<int> m_OnClickCancelDelegate;
	
	private void Awake ()
	{
	}
	private void Start ()
	{
	}
	private void Update ()
	{
		if (m_Schedule == null) {
			return;
		}
		
		// Remaining time is end minus now, clamped at zero. Example: end 1000 and now 1090 gives
		// -90, which is shown as 0.
		long rest = (long)(m_Schedule.sche_end_tm - StaticManager.CurrentTime);
		if (rest < 0) {
			rest = 0;
		}
		
		m_LabelTime.text = TimeUtil.Time2String(rest, TimeUtil.TIME_TYPE.HHHMMSS);
	}
	private void OnDestroy ()
	{
	}
	
	public void Init (Action<int> cancel_dlgt)
	{
		m_EventCancel.onClick = OnClickCancel;
		m_OnClickCancelDelegate = cancel_dlgt;
	}
	
	public void Set (SSvTownTileBaseData bldg, SSvTownTileInfo tile, SSvTownTileScheduleData sche, bool execute)
	{
		// If any argument is null, the row keeps whatever it showed before.
		if (bldg == null || tile == null || sche == null) {
			return;
		}
		
		// スケジュール更新
		m_Schedule = sche;
		
		// タイマー表示更新
		long rest = (long)(sche.sche_end_tm - StaticManager.CurrentTime);
		if (rest < 0) {
			rest = 0;
		}
		
		// カテゴリ
		m_LabelCategory.text = ColonyDef.GetScheduleName(sche);
		
		// 名前
		m_LabelName.text = bldg.name;

		// レベル
		if (ColonyDef.IsTileRemove(sche)) {
			m_LevelObject.SetActive(false);
		} else {
			m_LevelObject.SetActive(true);
			m_LabelLevel.text = Localization.Localize("OTHER_LEVEL_INDEX") + sche.view_tile_lv;
		}

		// キャンセルスイッチ
		m_SwitchCancel.SetActive( sche.is_enable_cancel != 0 );
		
		// 時間が経過しているか
		if (execute) {
			m_ExecuteObject.SetActive(true);
			m_ReserveObject.SetActive(false);
		} else {
			m_ExecuteObject.SetActive(false);
			m_ReserveObject.SetActive(true);
		}

		// Calling Update here makes the time label correct at once, without waiting for the next
		// frame.
		Update();
	}
	
	private void OnClickCancel (GameObject go)
	{
		int index;
		// Nothing happens if no delegate is set or the object's name is not an integer.
		if (m_OnClickCancelDelegate != null && int.TryParse(this.gameObject.name, out index)) {
			m_OnClickCancelDelegate.Invoke(index);
		}
	}
}
