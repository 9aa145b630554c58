/*
 * Fills one tower row with its name and level, grid coordinates, occupying nation icon and a
 * status line. Setup sets every field and, for a tower protected by another nation, seeds
 * m_CountDown. Update then lowers that count once per second and redraws the status. Clicking the
 * name saves the tower's field id and switches to the field map scene.
 */
using UnityEngine;
using System;

public class SituationTowerItem : MonoBehaviour
{
	[SerializeField] private UIEventListener m_BtnName = null;

	[SerializeField] private UILabel m_TxtName = null;
	[SerializeField] private UILabel m_TxtPoint = null;
	[SerializeField] private UILabel m_TxtStatus = null;
	[SerializeField] private UILabel m_TxtNation = null;
	[SerializeField] private UITexture m_TexNation = null;
	[SerializeField] private GameObject m_ObjPanel = null;

	/// <summary>
	/// Localized protection text whose [TIME_01] slot is refilled each second.
	/// </summary>
	string m_Protected = "";	// 保護中－表示用途
	long m_CountDown = 0;		// 保護残り時間(カウントダウン用)
	/// <summary>
	/// Collects frame time; for example, 0.7 plus 0.5 reaches 1.2, so one second is counted and 0.2
	/// carried over.
	/// </summary>
	float m_Delta = 0.0f;		// 秒単位に調整

	void Awake()
	{
		// Hidden until Setup supplies data.
		m_ObjPanel.SetActive(false);
	}

	void Update()
	{
		if (m_CountDown > 0) {	// カウントダウン
			m_Delta += Time.deltaTime;
			if (m_Delta >= 1.0f) {
				m_Delta -= 1.0f;
				--m_CountDown;
				if (m_CountDown < 0) {
					m_CountDown = 0;
				}
				m_TxtStatus.text = m_Protected.Replace("[TIME_01]", TimeUtil.Time2String(m_CountDown, TimeUtil.TIME_TYPE.HHMMSS));
			}
		}
	}
	
	public void Setup(SSvBattleSituationTowerImportantList item)
	{
		m_ObjPanel.SetActive(true);
		// Cleared so a reused row does not continue an earlier tower's countdown.
		m_CountDown = 0;
		
		// The item rides on the button so OnClickArea can read it back.
		m_BtnName.parameter = item;
		m_BtnName.onClick = OnClickArea;
		
		m_TxtName.text = Localization.instance.Get("TACTICAL_REPORT_TOWER_NAME").Replace("[VALUE_01]", item.tower_name).Replace("[LEVEL_01]", item.field_lv.ToString());
		// The field id is split into column and row and padded to three digits, e.g. column 5, row
		// 12 shows (005,012).
		m_TxtPoint.text = "(" + FieldUtil.FieldID2Col(item.field_id).ToString("000") + "," + FieldUtil.FieldID2Row(item.field_id).ToString("000") + ")";

		// With no occupier the icon is hidden and only the dash text is shown.
		if (item.siege_nation > 0) {
			m_TexNation.gameObject.SetActive(true);
			m_TxtNation.text = "";
			TextureLoader.Set(m_TexNation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + item.siege_nation + ".png");
		} else {
			m_TexNation.gameObject.SetActive(false);
			m_TxtNation.text = "- - -";
		}


		// Status order: not enough siege points, own nation's sorties, own occupation, another
		// nation's protection countdown, otherwise attackable.
		if (item.need_siege_point > SingletonBase<SituationMain>.Instance.Response.tower_info.total_siege_point) {
			m_TxtStatus.text = Localization.instance.Get("TACTICAL_REPORT_TOWER_STATUS_NEED_POINT").Replace("[VALUE_01]", item.need_siege_point.ToString());
		} else if (item.total_sortie_num > 0 && item.siege_nation == PlayerContext.nationID) {
			m_TxtStatus.text = Localization.instance.Get("TACTICAL_REPORT_TOWER_STATUS_UNIT_ATTACK").Replace("[VALUE_01]", item.total_sortie_num.ToString());	// 出撃中
		} else if (item.siege_nation > 0) {
			if (PlayerContext.nationID == item.siege_nation) {
				m_TxtStatus.text = Localization.instance.Get("TACTICAL_REPORT_TOWER_STATUS_OCCUPATION");	// "占領済"
			} else {
				// Remaining protection is the end time minus the current server time; only whole
				// seconds are kept for the countdown.
				TimeSpan r = TimeUtil.ServerTime2DateTime(item.protect_end_tm) - TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime);
				if (r.TotalSeconds > 0) {	// 保護中
					m_Protected = Localization.instance.Get("TACTICAL_REPORT_TOWER_STATUS_PROTECTED");
					m_CountDown = (long)r.TotalSeconds;
					if (m_CountDown < 0) {
						m_CountDown = 0;
					}
					m_TxtStatus.text = m_Protected.Replace("[TIME_01]", TimeUtil.Time2String(m_CountDown, TimeUtil.TIME_TYPE.HHMMSS));
				} else {
					// 占領可
					m_TxtStatus.text = Localization.instance.Get("TACTICAL_REPORT_TOWER_STATUS_CAN_ATTACK");	// "占領可"
				}
			}
		} else {
			// 占領可
			m_TxtStatus.text = Localization.instance.Get("TACTICAL_REPORT_TOWER_STATUS_CAN_ATTACK");	// "占領可"
		}
		
	}
	
	private void OnClickArea(GameObject go)
	{
		SSvBattleSituationTowerImportantList data = go.GetComponent<UIEventListener>().parameter as SSvBattleSituationTowerImportantList;
		if (data != null) {
			// The field map receives the tower's field id through the temporary buffer under
			// init_fieldid.
			StaticManager.SetTemporaryBuffer("init_fieldid", data.field_id.ToString());
		}
		
		SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
	}

	private void Reload(bool success)
	{
		// On success the tower view is rebuilt through Create; events on SituationMain's object
		// are re-enabled either way.
		if (success) {
			SituationTower.Create();
		}
		
		SystemFunction.EnableEvents(SingletonBase<SituationMain>.Instance.gameObject, true);
	}


}
