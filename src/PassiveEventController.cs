/*
 * Runs the passive event menu screen. The procedure waits in Wait until PassiveEventMain assigns
 * the server response to Response. Wait then caches the banner, energy, NPC, point and raid data,
 * chooses which panels to show, wires buttons and switches to Process. Each frame, Process adds
 * energy as recovery times pass, shows the time until energy is full, and counts down the enemy's
 * runaway time, opening a dialog once when it expires. Button handlers change scene or open
 * dialogs using the cached data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PassiveEventController : SingletonBase<PassiveEventController>
{
    [SerializeField] private UIEventListener m_EventAttack;
    [SerializeField] private UIEventListener m_EventUnit;
    [SerializeField] private UIEventListener m_EventShop;
    [SerializeField] private UIEventListener m_EventPoint;
    [SerializeField] private UIEventListener m_EventBanner;
    [SerializeField] private UIEventListener m_EventRaid;
    [SerializeField] private UIEventListener m_EventBbs;
    [SerializeField] private UIEventListener m_EventSocialAlliance;
    [SerializeField] private UIEventListener m_EventGasha;

    [SerializeField] private UILabel m_LabelEnemyName;
    [SerializeField] private UILabel m_LabelEnemyHpNow;
    [SerializeField] private UILabel m_LabelEnemyHpMax;
    [SerializeField] private UISlider m_SliderHp;
    [SerializeField] private UILabel m_LabelRunawayTime;
    [SerializeField] private UILabel m_LabelCurrentPoint;
    [SerializeField] private UILabel m_LabelNextPrizePoint;
    [SerializeField] private UILabel m_LabelNextPrizeName;
    [SerializeField] private UILabel m_LabelNextPrizeNum;
    [SerializeField] private UILabel m_LabelEnergy;
    [SerializeField] private UILabel m_LabelRecoverTime;
    [SerializeField] private UITexture m_TextureMs;
    [SerializeField] private UITexture m_TexturePilot;
    [SerializeField] private UITexture m_TextureBanner;
    [SerializeField] private GameObject m_UnitAppearObject;
    [SerializeField] private GameObject m_UnitNoneObject;
    [SerializeField] private GameObject m_BannerObject;
    [SerializeField] private GameObject m_EnemyObject;
    [SerializeField] private GameObject m_NextPrizeObject;
    [SerializeField] private GameObject m_AllianceAppearObject;
    [SerializeField] private GameObject m_AllianceNoneObject;
    [SerializeField] private GameObject m_AllianceObject;
    [SerializeField] private GameObject m_GashaObject;
    [SerializeField] private UILabel m_LabelRaidNextPoint;

    private Procedure m_Proc = new Procedure();
    private int m_EventID;
    private SSvEventPassiveBanner m_Banner;
    private SSvEventPassiveEnergy m_Energy;
    private SSvEventPassiveNpcInfo m_Npc;
    private SSvEventPassivePointInfo m_Point;
    private SSvEventPassiveNextRaidInfo m_NextRaid;
    private long m_EnergyRecoverTime = 0;
    private bool m_Runaway = false;

    public EventRaidNpcMenuResponse Response { get; set; }

    private void Start()
    {
        m_Proc.Func = Wait;
    }

    private void Update()
    {
        m_Proc.Execute();
    }

    private void LateUpdate()
    {
    }

    protected override void OnSingletonAwake()
    {
        // Only Shop and Social Alliance are wired at awake; the other buttons get handlers in Wait
        // or RunawayDelegate, so they do nothing before the response arrives.
        m_EventShop.onClick = OnClickShop;
        m_EventSocialAlliance.onClick = OnClickSocialAlliance;
    }

    protected override void OnSingletonDestroy()
    {
        Response = null;
        m_Banner = null;
        m_Energy = null;
        m_Npc = null;
        m_Point = null;
        m_NextRaid = null;
        m_Proc = null;
    }

    private void OnClickAttack(GameObject go)
    {
        // A limit time at or before now means the enemy has run away; both dialog callbacks go to
        // RunawayDelegate, which removes the attack handler.
        if (m_Npc.limit_tm <= StaticManager.CurrentTime)
        {
            SimpleDialog.Open(Localization.Localize("EVENT_PASSIVE_MSG_OVER_TIME"), "ui_fore", null, null, RunawayDelegate, RunawayDelegate);
        }
        else if (m_Energy.now <= 0)
        {
            SimpleDialog.Open(Localization.Localize("EVENT_PASSIVE_MSG_ENERGY_SHORT"), "ui_fore");
        }
        else
        {
            // The compose scene receives the raid type, the enemy's grade and the event id as
            // named parameters.
            SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true,
                new KeyValuePair<string, object>("type", UnitComposeDataModel.Type.EventRaid),
                new KeyValuePair<string, object>("grade", m_Npc.grade),
                new KeyValuePair<string, object>("event_id", m_EventID)
                );
        }
    }

    private void OnClickUnit(GameObject go)
    {
        SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true);
    }

    private void OnClickShop(GameObject go)
    {
        // With no energy data the check is skipped and the shop opens.
        if (m_Energy != null && m_Energy.now >= m_Energy.max)
        {
            SimpleDialog.Open(Localization.Localize("EVENT_PASSIVE_MSG_ENERGY_FULL"), "ui_fore");
        }
        else
        {
            SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true, new KeyValuePair<string, object>("catalog_id", 5002000));
        }
    }

    private void OnClickPoint(GameObject go)
    {
        EventPointWindow.Create(m_EventID, "ui_fore", null);
    }

    private void OnClickBanner(GameObject go)
    {
        // The URL is the notice base address plus the banner's path, and the event name is used as
        // the title.
        CommonWebView.Create(NetworkContext.noticeWebURL + m_Banner.url, m_Point.event_name, "ui_fore");
    }

    private void OnClickRaid(GameObject go)
    {
        SceneManager.ChangeScene("event_passive_raid", SceneManager.Type.Object, true);
    }

    private void OnClickBbs(GameObject go)
    {
        SceneManager.ChangeScene("board", SceneManager.Type.Object, true);
    }

    private void OnClickSocialAlliance(GameObject go)
    {
        // is_al_alone picks the left filter: nonzero passes 3, zero passes 2; the right filter is
        // 0 in both cases.
        if (Response == null) return;
        List<KeyValuePair<string, object>> paramList = new List<KeyValuePair<string, object>>();
        paramList.Add(new KeyValuePair<string, object>("disp_type", SocialMapMap.SocialMapType.Alliance));
        if (Response.is_al_alone != 0)
        {
            paramList.Add(new KeyValuePair<string, object>("al_filter_l", 3));
            paramList.Add(new KeyValuePair<string, object>("al_filter_r", 0));
        }
        else
        {
            paramList.Add(new KeyValuePair<string, object>("al_filter_l", 2));
            paramList.Add(new KeyValuePair<string, object>("al_filter_r", 0));
        }
        SceneManager.ChangeScene("social_map", SceneManager.Type.Object, true, paramList.ToArray());
        paramList.Clear();
    }

    private void OnClickGasha(GameObject go)
    {
        SceneManager.ChangeScene("gacha", SceneManager.Type.Object, true);
    }

    private void Wait()
    {
        // Polled every frame; nothing is set up until Response has been assigned.
        if (Response == null) return;

        m_EventID = Response.event_id;
        m_Banner = Response.banner;
        m_Energy = Response.energy;
        m_Npc = Response.npc;
        m_Point = Response.point;
        m_NextRaid = Response.next_al_raid;

        // The point button is wired whichever panel is chosen below.
        m_EventPoint.onClick = OnClickPoint;

        // An NPC with a nonzero uniq_id shows the enemy and enables attacking; otherwise a banner
        // is shown, clickable only when is_active is nonzero; with neither, both panels are
        // hidden.
        if (m_Npc != null && m_Npc.uniq_id != 0)
        {
            m_UnitAppearObject.SetActive(true);
            m_EnemyObject.SetActive(true);
            m_UnitNoneObject.SetActive(false);
            m_BannerObject.SetActive(false);

            SSvPlayerIconItem item = null;

            item = DataContext.GetPlayerIcon(m_Npc.ace_ride_monster_id);
            if (item != null)
            {
                TextureLoader.Set(m_TextureMs, TextureUtil.Path.PLAYER_ICON, item.pic_id + ".png");
            }

            item = DataContext.GetPlayerIcon(m_Npc.ace_pilot_id);
            if (item != null)
            {
                TextureLoader.Set(m_TexturePilot, TextureUtil.Path.PLAYER_ICON, item.pic_id + ".png");
            }

            m_EventAttack.onClick = OnClickAttack;

            SSvPilotBaseData pilot = DataContext.GetPilotBaseData(m_Npc.ace_pilot_id);
            // A missing pilot record shows a placeholder name instead of failing.
            string pilotName = (pilot != null) ? pilot.name : "????";
            m_LabelEnemyName.text = string.Format("{0} (Lv{1})", pilotName, m_Npc.ace_pilot_lv);
            m_LabelEnemyHpNow.text = m_Npc.unit_hp_now.ToString();
            m_LabelEnemyHpMax.text = m_Npc.unit_hp_max.ToString();
            // Checking max HP avoids a division by zero; when it is 0 the slider keeps its
            // previous value.
            if (m_Npc.unit_hp_max > 0)
            {
                m_SliderHp.sliderValue = (float)m_Npc.unit_hp_now / (float)m_Npc.unit_hp_max;
            }
        }
        else if (m_Banner != null)
        {
            m_UnitNoneObject.SetActive(true);
            m_BannerObject.SetActive(true);
            m_UnitAppearObject.SetActive(false);
            m_EnemyObject.SetActive(false);

            TextureLoader.Set(m_TextureBanner, TextureUtil.Path.EVENT_PASSIVE, m_Banner.name + ".png");

            if (m_Banner.is_active != 0)
            {
                m_EventBanner.onClick = OnClickBanner;
            }
            else
            {
                ((Collider)m_EventBanner.GetComponent<BoxCollider>()).enabled = false;
            }

            m_EventUnit.onClick = OnClickUnit;
        }
        else
        {
            m_UnitNoneObject.SetActive(true);
            m_UnitAppearObject.SetActive(false);
            m_EnemyObject.SetActive(false);
            m_BannerObject.SetActive(false);
        }

        m_LabelCurrentPoint.text = m_Point.cur_point.ToString();
        // An out-of-range next_index, such as -1, hides the next-prize panel. Example: need_point
        // 500 with cur_point 320 shows 180.
        if (m_Point.next_index >= 0 && m_Point.next_index < m_Point.item.Length)
        {
            SSvEventPointItem next = m_Point.item[m_Point.next_index];
            m_LabelNextPrizePoint.text = (next.need_point - m_Point.cur_point).ToString();
            m_LabelNextPrizeName.text = next.prize.name;
            m_LabelNextPrizeNum.text = next.prize.num.ToString();
        }
        else
        {
            m_NextPrizeObject.SetActive(false);
        }

        m_LabelEnergy.text = string.Concat(m_Energy.now, " / ", m_Energy.max);
        if (m_Energy.now < m_Energy.max)
        {
            // One point comes back every recover_tm and full_tm is when the last point arrives, so
            // the next point is due (lack - 1) periods before full. Example: energy 3 of 5,
            // recover_tm 300 and full_tm 1000 units away gives the next point in 1000 - 300 = 700.
            int lack = (m_Energy.max - m_Energy.now);
            long add = (lack - 1) * m_Energy.recover_tm;
            long fulltime = m_Energy.full_tm - StaticManager.CurrentTime;
            m_EnergyRecoverTime = StaticManager.CurrentTime + (fulltime - add);
        }

        // An active alliance raid shows the alliance panel with the raid and board buttons;
        // otherwise the gacha button takes their place.
        if (Response.event_al_raid_active != 0)
        {
            m_AllianceObject.SetActive(true);
            m_GashaObject.SetActive(false);
            m_EventBbs.gameObject.SetActive(true);
            m_EventRaid.gameObject.SetActive(true);
            m_EventRaid.onClick = OnClickRaid;
            m_EventBbs.onClick = OnClickBbs;

            // With a null m_NextRaid, neither alliance sub-panel is changed from the prefab's
            // state.
            if (m_NextRaid != null && m_NextRaid.is_raid != 0)
            {
                m_AllianceAppearObject.SetActive(true);
                m_AllianceNoneObject.SetActive(false);
            }
            else if (m_NextRaid != null)
            {
                m_AllianceAppearObject.SetActive(false);
                m_AllianceNoneObject.SetActive(true);

                m_LabelRaidNextPoint.text = m_NextRaid.next_point.ToString();
            }
        }
        else
        {
            m_AllianceObject.SetActive(false);
            m_GashaObject.SetActive(true);
            m_EventBbs.gameObject.SetActive(false);
            m_EventRaid.gameObject.SetActive(false);
            m_EventGasha.onClick = OnClickGasha;
        }

        m_Proc.Func = Process;
    }

    private void Process()
    {
        long time;

        // A value of 0 means energy was already full, so no increment is pending.
        if (m_EnergyRecoverTime > 0)
        {
            time = m_EnergyRecoverTime - StaticManager.CurrentTime;
            if (time <= 0)
            {
                // Energy rises locally by at most one point per frame, and the next due time is
                // recomputed from full_tm in the same way as in Wait.
                m_Energy.now++;
                if (m_Energy.now < m_Energy.max)
                {
                    int lack = (m_Energy.max - m_Energy.now);
                    long add = (lack - 1) * m_Energy.recover_tm;
                    long fulltime = m_Energy.full_tm - StaticManager.CurrentTime;
                    m_EnergyRecoverTime = StaticManager.CurrentTime + (fulltime - add);
                }
                else
                {
                    m_EnergyRecoverTime = 0;
                }
                m_LabelEnergy.text = string.Concat(m_Energy.now, " / ", m_Energy.max);
            }
        }

        // The recover label counts down to full_tm and is clamped at zero once it is reached.
        time = m_Energy.full_tm - StaticManager.CurrentTime;
        if (time < 0)
        {
            time = 0;
        }
        m_LabelRecoverTime.text = TimeUtil.Time2String(time, TimeUtil.TIME_TYPE.HHMMSS);

        if (m_Npc != null && m_Npc.uniq_id != 0)
        {
            time = m_Npc.limit_tm - StaticManager.CurrentTime;
            if (time < 0)
            {
                time = 0;

                // m_Runaway lets the dialog open only once, although the time stays clamped at
                // zero on every later frame.
                if (!m_Runaway)
                {
                    m_Runaway = true;
                    SimpleDialog.Open(Localization.Localize("EVENT_PASSIVE_MSG_OVER_TIME"), "overlay", null, null, RunawayDelegate, RunawayDelegate);
                }
            }
            m_LabelRunawayTime.text = TimeUtil.Time2String(time, TimeUtil.TIME_TYPE.HHMMSS);
        }
    }

    private void RunawayDelegate()
    {
        // Switches the unit area to its no-enemy state and points the unit button at the compose
        // scene instead of attacking.
        m_UnitNoneObject.SetActive(true);
        m_UnitAppearObject.SetActive(false);
        m_EventAttack.onClick = null;
        m_EventUnit.onClick = OnClickUnit;
    }
}
