/*
 * Drives the alliance raid event screen: it waits for the server's menu response, fills the enemy
 * or progress panels and the energy and combo labels from it, then ticks the energy and combo
 * timers every frame. A Procedure holds the current step; Start sets it to Wait, Update runs it
 * each frame, and Wait swaps in Process once Response has been assigned from outside. Buttons that
 * need response data (point, attack, unit) are wired only in Wait, while the navigation buttons
 * are wired at singleton awake.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PassiveRaidEventController : SingletonBase<PassiveRaidEventController>
{
	[SerializeField]
	private UIEventListener m_EventAttack;

	[SerializeField]
	private UIEventListener m_EventUnit;

	[SerializeField]
	private UIEventListener m_EventShop;

	[SerializeField]
	private UIEventListener m_EventPoint;

	[SerializeField]
	private UIEventListener m_EventPersonal;

	[SerializeField]
	private UIEventListener m_EventBbs;

	[SerializeField]
	private UIEventListener m_EventReport;

	[SerializeField]
	private UIEventListener m_EventRanking;

	[SerializeField]
	private UIEventListener m_EventSocialAlliance;

	[SerializeField]
	private UILabel m_LabelEnemyName;

	[SerializeField]
	private UILabel m_LabelEnemyHpNow;

	[SerializeField]
	private UILabel m_LabelEnemyHpMax;

	[SerializeField]
	private UISlider m_SliderHp;

	[SerializeField]
	private UILabel m_LabelDefeatNum;

	[SerializeField]
	private UISlider m_SliderDefeat;

	[SerializeField]
	private UILabel m_LabelNextRaidPoint;

	[SerializeField]
	private UISlider m_SliderNextRaid;

	[SerializeField]
	private UILabel m_LabelCombo;

	[SerializeField]
	private UILabel m_LabelComboNum;

	[SerializeField]
	private UILabel m_LabelComboTimer;

	[SerializeField]
	private UILabel m_LabelUnitRemain;

	[SerializeField]
	private UILabel m_LabelCurrentPoint;

	[SerializeField]
	private UILabel m_LabelEnergy;

	[SerializeField]
	private UILabel m_LabelRecoverTime;

	[SerializeField]
	private UITexture m_TextureMs;

	[SerializeField]
	private UITexture m_TexturePilot;

	[SerializeField]
	private GameObject m_UnitAppearObject;

	[SerializeField]
	private GameObject m_UnitNoneObject;

	[SerializeField]
	private GameObject m_EnemyObject;

	[SerializeField]
	private GameObject m_NextPointObject;

	[SerializeField]
	private UILabel m_LabelAlliance;

	[SerializeField]
	private UISprite m_SpriteNationIcon;

	/// <summary>
	/// Copied from Response in Wait and used by the click handlers; until then they are unset.
	/// </summary>
	private int m_EventID;

	private SSvEventPassiveEnergy m_Energy;

	private SSvEventPassiveRaidNpcInfo m_Npc;

	private SSvEventPassiveRaidPointInfo m_Point;

	private SSvEventPassiveRaidComboInfo m_Combo;

	/// <summary>
	/// Absolute time at which the next single energy point arrives, or 0 when none is pending.
	/// </summary>
	private long m_EnergyRecoverTime;

	/// <summary>
	/// Current step, run once per frame by Update: Wait until data arrives, then Process.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	public EventAllianceRaidNpcMenuResponse Response
	{
		get;
		set;
	}

	private void Start()
	{
		m_Proc.Func = Wait;
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	protected override void OnSingletonAwake()
	{
		m_EventShop.onClick = OnClickShop;
		m_EventPersonal.onClick = OnClickPersonal;
		m_EventBbs.onClick = OnClickBbs;
		m_EventRanking.onClick = OnClickRanking;
		m_EventReport.onClick = OnClickReport;
		m_EventSocialAlliance.onClick = OnClickSocialAlliance;
		// The alliance name and nation icon come from player context, not from the response, so
		// they are set here.
		m_LabelAlliance.text = PlayerContext.menuInfo.alliance_name;
		m_SpriteNationIcon.spriteName = NationSymbol.GetNationColorIconName(PlayerContext.nationID);
	}

	protected override void OnSingletonDestroy()
	{
		Response = null;
		m_Energy = null;
		m_Npc = null;
		m_Point = null;
		m_Combo = null;
		m_Proc = null;
	}

	private void OnClickAttack(GameObject go)
	{
		// Attacking needs at least one energy point; otherwise a short-energy dialog is shown and
		// the scene stays.
		if (m_Energy.now <= 0)
		{
			SimpleDialog.Open(Localization.Localize("EVENT_PASSIVE_MSG_ENERGY_SHORT"), "ui_fore");
			return;
		}
		// The composition scene gets the raid type, enemy grade, event id and the enemy's unique
		// id so the sortie targets this enemy.
		SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true, new KeyValuePair<string, object>("type", UnitComposeDataModel.Type.EventRaidAlliance), new KeyValuePair<string, object>("grade", m_Npc.grade), new KeyValuePair<string, object>("event_id", m_EventID), new KeyValuePair<string, object>("event_npc_uniq_id", m_Npc.uniq_id));
	}

	private void OnClickUnit(GameObject go)
	{
		SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true);
	}

	private void OnClickShop(GameObject go)
	{
		// Buying is refused while energy is at or above its maximum; with no energy data yet, the
		// shop opens.
		if (m_Energy != null && m_Energy.now >= m_Energy.max)
		{
			SimpleDialog.Open(Localization.Localize("EVENT_PASSIVE_MSG_ENERGY_FULL"), "ui_fore");
			return;
		}
		SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true, new KeyValuePair<string, object>("catalog_id", 5002000));
	}

	private void OnClickPoint(GameObject go)
	{
		EventPointWindow.Create(m_EventID, "ui_fore", null);
	}

	private void OnClickPersonal(GameObject go)
	{
		SceneManager.ChangeScene("event_passive", SceneManager.Type.Object, true);
	}

	private void OnClickBbs(GameObject go)
	{
		SceneManager.ChangeScene("board", SceneManager.Type.Object, true);
	}

	private void OnClickReport(GameObject go)
	{
		SceneManager.ChangeScene("event_passive_report", SceneManager.Type.Object, true, new KeyValuePair<string, object>("event_id", m_EventID));
	}

	private void OnClickRanking(GameObject go)
	{
		SceneManager.ChangeScene("event_passive_ranking", SceneManager.Type.Object, true, new KeyValuePair<string, object>("event_id", m_EventID));
	}

	private void OnClickSocialAlliance(GameObject go)
	{
		if (Response == null)
		{
			return;
		}
		List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
		list.Add(new KeyValuePair<string, object>("disp_type", SocialMapMap.SocialMapType.Alliance));
		// The left alliance filter is 3 when is_al_alone is nonzero and 2 otherwise; the right
		// filter is 0 in both cases.
		if (Response.is_al_alone != 0)
		{
			list.Add(new KeyValuePair<string, object>("al_filter_l", 3));
			list.Add(new KeyValuePair<string, object>("al_filter_r", 0));
		}
		else
		{
			list.Add(new KeyValuePair<string, object>("al_filter_l", 2));
			list.Add(new KeyValuePair<string, object>("al_filter_r", 0));
		}
		SceneManager.ChangeScene("social_map", SceneManager.Type.Object, true, list.ToArray());
		list.Clear();
		list = null;
	}

	private void Wait()
	{
		// Polled each frame until Response is set; nothing is shown before that.
		if (Response == null)
		{
			return;
		}
		m_EventID = Response.event_id;
		m_Energy = Response.energy;
		m_Npc = Response.npc;
		m_Point = Response.point;
		m_Combo = Response.combo;
		m_EventPoint.onClick = OnClickPoint;
		// A nonzero unique id means an enemy is present, so the enemy and attack panels show;
		// otherwise the unit and next-raid progress panels show.
		if (m_Npc != null && m_Npc.uniq_id != 0)
		{
			m_UnitAppearObject.SetActive(true);
			m_EnemyObject.SetActive(true);
			m_UnitNoneObject.SetActive(false);
			m_NextPointObject.SetActive(false);
			SSvPlayerIconItem playerIcon = DataContext.GetPlayerIcon(m_Npc.ace_ride_monster_id);
			if (playerIcon != null)
			{
				TextureLoader.Set(m_TextureMs, TextureUtil.Path.PLAYER_ICON, $"{playerIcon.pic_id}.png");
			}
			playerIcon = DataContext.GetPlayerIcon(m_Npc.ace_pilot_id);
			if (playerIcon != null)
			{
				TextureLoader.Set(m_TexturePilot, TextureUtil.Path.PLAYER_ICON, $"{playerIcon.pic_id}.png");
			}
			m_EventAttack.onClick = OnClickAttack;
			SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(m_Npc.ace_pilot_id);
			// Fallback name when no pilot base data is found.
			string text = ((pilotBaseData != null) ? pilotBaseData.name : "????");
			m_LabelEnemyName.text = $"{text} (Lv{m_Npc.ace_pilot_lv})";
			m_LabelEnemyHpNow.text = m_Npc.unit_hp_now.ToString();
			m_LabelEnemyHpMax.text = m_Npc.unit_hp_max.ToString();
			// The slider stays unchanged when max HP is 0, avoiding a division by zero.
			if (0 < m_Npc.unit_hp_max)
			{
				m_SliderHp.sliderValue = (float)m_Npc.unit_hp_now / (float)m_Npc.unit_hp_max;
			}
			m_LabelUnitRemain.text = string.Concat(m_Npc.unit_num, " / ", m_Npc.unit_max);
			// A positive limit_tm means a combo timer is running, which Process counts down;
			// otherwise the combo shows as ended with a zero timer.
			if (0 < m_Combo.limit_tm)
			{
				m_LabelCombo.text = Localization.Localize("EVENT_PASSIVE_RAID_COMBO");
				m_LabelComboNum.text = m_Combo.num.ToString();
			}
			else
			{
				m_LabelCombo.text = Localization.Localize("EVENT_PASSIVE_RAID_COMBO_END");
				m_LabelComboNum.text = m_Combo.num.ToString();
				m_LabelComboTimer.text = TimeUtil.Time2String(0L);
			}
		}
		else
		{
			m_UnitNoneObject.SetActive(true);
			m_NextPointObject.SetActive(true);
			m_UnitAppearObject.SetActive(false);
			m_EnemyObject.SetActive(false);
			m_EventUnit.onClick = OnClickUnit;
			m_LabelNextRaidPoint.text = new StringBuilder().Append(m_Point.cur_point).Append(" / ").Append(m_Point.next_point).ToString();
			// Guarded so next_point 0 gives an empty slider rather than a division by zero; e.g.
			// 30 of 120 gives 0.25.
			if (0 < m_Point.next_point)
			{
				m_SliderNextRaid.sliderValue = (float)m_Point.cur_point / (float)m_Point.next_point;
			}
			else
			{
				m_SliderNextRaid.sliderValue = 0f;
			}
		}
		m_LabelCurrentPoint.text = m_Point.total_point.ToString();
		m_LabelDefeatNum.text = new StringBuilder().Append(m_Point.cur_raid).Append(" / ").Append(m_Point.max_raid).ToString();
		if (0 < m_Point.max_raid)
		{
			m_SliderDefeat.sliderValue = (float)m_Point.cur_raid / (float)m_Point.max_raid;
		}
		else
		{
			m_SliderDefeat.sliderValue = 0f;
		}
		m_LabelEnergy.text = string.Concat(m_Energy.now, " / ", m_Energy.max);
		// full_tm is when energy becomes full; subtracting the time for the points after the next
		// one gives when the next point arrives. E.g. max 10, now 7, recover_tm 300, 800 until
		// full: (3 - 1) * 300 = 600, so the next point comes in 200.
		if (m_Energy.now < m_Energy.max)
		{
			int num = m_Energy.max - m_Energy.now;
			long num2 = (long)(num - 1) * m_Energy.recover_tm;
			long num3 = m_Energy.full_tm - StaticManager.CurrentTime;
			m_EnergyRecoverTime = StaticManager.CurrentTime + (num3 - num2);
		}
		// From the next frame on, Process runs instead of Wait.
		m_Proc.Func = Process;
	}

	private void Process()
	{
		long num;
		// Skipped when no point is pending, as when energy was already full at load.
		if (0 < m_EnergyRecoverTime)
		{
			num = m_EnergyRecoverTime - StaticManager.CurrentTime;
			if (num <= 0)
			{
				// Adds one point locally and, if still short, schedules the next with the same
				// formula as Wait; once full, the pending time becomes 0.
				m_Energy.now++;
				if (m_Energy.now < m_Energy.max)
				{
					int num2 = m_Energy.max - m_Energy.now;
					long num3 = (long)(num2 - 1) * m_Energy.recover_tm;
					long num4 = m_Energy.full_tm - StaticManager.CurrentTime;
					m_EnergyRecoverTime = StaticManager.CurrentTime + (num4 - num3);
				}
				else
				{
					m_EnergyRecoverTime = 0L;
				}
				m_LabelEnergy.text = string.Concat(m_Energy.now, " / ", m_Energy.max);
			}
		}
		// Time until full, clamped to 0 once it has passed.
		num = m_Energy.full_tm - StaticManager.CurrentTime;
		if (num < 0)
		{
			num = 0L;
		}
		m_LabelRecoverTime.text = TimeUtil.Time2String(num);
		// On expiry limit_tm is set to 0 so this block stops running, and the label switches to
		// ended with the timer at 0 in red.
		if (m_Combo != null && 0 < m_Combo.limit_tm)
		{
			num = m_Combo.limit_tm - StaticManager.CurrentTime;
			if (num < 0)
			{
				num = 0L;
				m_Combo.limit_tm = 0L;
				m_LabelCombo.text = Localization.Localize("EVENT_PASSIVE_RAID_COMBO_END");
				m_LabelComboTimer.color = Color.red;
			}
			m_LabelComboTimer.text = TimeUtil.Time2String(num);
		}
	}
}
