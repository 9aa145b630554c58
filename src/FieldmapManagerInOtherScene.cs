/*
 * Schedules and throttles field map reloads for the castle field while a scene other than the
 * field map is open, and routes grid jumps into the field map scene. A reload runs from Update
 * only after the current time passes both the scheduled reload time and the minimum interval since
 * the last reload. Each successful response refreshes the open windows and schedules the next
 * reload from the unit-move and transition completion times. Start also hides SimMain while a
 * window is open and shows it again when the window closes.
 */
using System; 
using UnityEngine;

/// <summary>
/// フィールドマップ管理クラス：フィールドマップ以外のシーン用.
/// </summary>
public class FieldmapManagerInOtherScene : FieldmapManagerBase
{
	/// <summary>
	/// マップリロード開始時刻.
	/// </summary>
	private long m_MapReloadTime;

	/// <summary>
	/// 最後にマップをリロードした時間.
	/// </summary>
	private long m_LastMapReloadTime;

	/// <summary>
	/// マップリロードの最小時間間隔.
	/// </summary>
	public int m_ReloadMinInterval = 1;

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void Start()
	{
		// MaxValue means no reload is scheduled, so Update does nothing until
		// SetReloadTimeIfUpdating or a response supplies a time.
		m_MapReloadTime = long.MaxValue;
		WindowOpenedDelegate += () => {
            // HomeMenuと違って表示をみれる必要性がないので、SimMainも非表示にする
            SingletonBase<SimMain>.Instance.HideAll();
        };
		WindowClosedDelegate += () => {
            // ウィンドウを閉じたのでSimMainを再表示する
            SingletonBase<SimMain>.Instance.ShowAll();
        };
		base.Start();
	}

	/// <summary>
	/// 更新.
	/// </summary>
	protected override void Update()
	{
		// マップリロード
		if (WarInfo.castle_field_id != 0 && TimeManager.CurrentTime > Math.Max(m_MapReloadTime, m_LastMapReloadTime + m_ReloadMinInterval))
		{
			// Example: with a scheduled time of 90, a last reload at 100 and an interval of 1, the
			// guard waits until the current time passes 101.
			FieldDef.Grid grid = new FieldDef.Grid();
			grid.FieldID = WarInfo.castle_field_id;
			// The schedule is cleared only when the request is accepted, so a refused request is
			// retried on the next frame.
			if (m_CommData.RequestFieldMap(grid, 0, callback_RequestFieldMap)) m_MapReloadTime = long.MaxValue;
		}
		base.Update();
	}

	/// <summary>
	/// Keeps the earliest positive time. From MaxValue, 500 sets 500, then 800 is ignored; zero or
	/// negative values never schedule anything.
	/// </summary>
	public override void SetReloadTimeIfUpdating(long time)
	{
		if (time > 0 && m_MapReloadTime > time)
		{
			m_MapReloadTime = time;
		}
	}

	public override bool CommFieldMap(System.Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null)
	{
		if (WarInfo.castle_field_id != 0)
		{
			FieldDef.Grid grid = new FieldDef.Grid();
			grid.FieldID = WarInfo.castle_field_id;
			// Runs the internal refresh first, then hands the result to the caller's callback,
			// which may be null.
			if (m_CommData.RequestFieldMap(grid, 0, (bool success) => {
				callback_RequestFieldMap(success);
				dlgt?.Invoke(success);
			}, errmsgHandler)) {
				// Returns true only when the request was accepted, after clearing any pending
				// scheduled reload.
				m_MapReloadTime = long.MaxValue;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// フィールドマップにジャンプする.
	/// </summary>
	/// <param name="grid">グリッド情報.</param>
	/// <param name="closeWindow">ほかウィンドウを閉じる：true=全て閉じる false=しまわない.</param>
	public override void JumpToGrid(FieldDef.Grid grid, bool closeWindow)
	{
		StaticManager.SetTemporaryBuffer("init_fieldid", grid.FieldID.ToString());
		StaticManager.SetTemporaryBuffer("target_fieldid", grid.FieldID.ToString());
		SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
	}
	
	private void callback_RequestFieldMap(bool success)
	{
		if (success)
		{
			// Recording the time here starts the throttle window that Update checks against
			// m_ReloadMinInterval.
			m_LastMapReloadTime = TimeManager.CurrentTime;

			UpdateSortieWindow();
			UpdateShortcutWindow();
			UpdateUnitAssignWindow();
			UpdateUnitDetailWindow();
			// Both completion times compete through SetReloadTimeIfUpdating, so the earlier of
			// them becomes the next reload.
			SetReloadTimeIfUpdating(m_CommData.getUnitMoveCompleteTime());
			SetReloadTimeIfUpdating(m_CommData.getTransitionCompleteTime());
		}
	}
}
