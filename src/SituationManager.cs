/*
 * Builds the tab bar of the situation screen and swaps the panels behind it. Start computes the
 * static display order idx from the server response, shows the battle name and end time, labels
 * the checkbox tabs from the quick or normal tab enum, and hooks every tab to OnChangeCkb.
 * OnChangeCkb turns off the tab colliders, loads the panel for the checked tab, and turns the
 * colliders back on, either directly or when the ranking view reports completion. SituationNation
 * reads idx to place its columns, so it relies on Start having run first.
 */
using UnityEngine;

public class SituationManager : MonoBehaviour {

    [SerializeField]
    private GameObject m_RootCheck;
    public UICheckbox[] m_CkbTab;

    /// <summary>
    /// Display order: on-screen slot i shows response entry idx[i]. When the player's side or
    /// nation is found, it is placed in slot 0.
    /// </summary>
    private static int[] m_Idx;
    private enum ChkIndex
    {
        Chk1st,
        Chk2nd,
        Chk3rd,
        Chk4th,
    }
    public static int[] idx
    {
        get { return m_Idx; }
    }
    enum BattleNormalTab
    {
        TACTICAL_REPORT_TAB_ALL,
        TACTICAL_REPORT_TAB_NATION,
        TACTICAL_REPORT_TAB_RANKING,
        TACTICAL_REPORT_TAB_TOWER,
    }
    enum BattleQuickTab
    {
        TACTICAL_REPORT_TAB_ALL,
        TACTICAL_REPORT_TAB_RANKING,
        TACTICAL_REPORT_TAB_TOWER,
    }

    public UILabel m_Limit;
    public UILabel m_Title;
    public UIEventListener m_BtnDetail;

    void Awake()
    {

    }
    void Start () {
        int j = 0;
		// The detail button is shown only in quick mode and is moved to the common background's
		// first button position.
		this.m_BtnDetail.gameObject.SetActive(SituationMain.isQuick);
		this.m_BtnDetail.transform.localPosition = BgCommon.Trs1stBtn.localPosition;

        if (SituationMain.isQuick)
        {
			// If quick_rank entry 1 is on the player's side, the order becomes {1,0}, so the
			// player's side is shown first.
			if (SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank[1].side == SingletonBase<SituationMain>.Instance.Response.situation_data.player_side)
            {
                m_Idx = new int[]{1, 0};
            }
            else
            {
                m_Idx = new int[]{0, 1};
            }
			this.m_BtnDetail.gameObject.SetActive(true);
			this.m_BtnDetail.onClick = (go)=>
			{
				// Events on this screen stay disabled while the detail dialog is open; its
				// ClosedDelegate destroys the dialog and enables them again.
				SystemFunction.DisableEvents(this.gameObject, true);
				var dialogObj = BattleQuickDetailDialog.Create("ui_fore", SingletonBase<SituationMain>.Instance.Rule);
				if(dialogObj != null)
				{
					var dialog = dialogObj.GetComponent<BattleQuickDetailDialog>();
					dialog.m_WindowBase.ClosedDelegate += (window)=>
					{
						Destroy(dialogObj);
						SystemFunction.EnableEvents(this.gameObject, true);
					};
				}
			};
        }
        else if (SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data.Length == 4)
        {
            // Four-nation case: start from the identity order, then swap the player's nation into
            // slot 0. For example, if the player is nation_data[2], j reaches 2 and idx becomes
            // {2,1,0,3}.
            m_Idx = new int[]{0, 1, 2, 3};
            foreach (SSvBattleSituationNationData data in SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data)
            {
                if (data.id == PlayerContext.nationID)
                {
                    int tmp = idx[j];
                    idx[j] = 0;
                    idx[0] = tmp;
                    break;
                }
                j++;
            }
            // Sorts slots 1..3 by ascending rank: each slot swaps with every later slot of lower
            // rank, so slot i ends with the lowest rank among slots i..3.
            for(int i=1;i<4;i++)
            {
                for(int k=i+1;k<4;k++)
                {
                    if(i == k) continue;
                    // Continuing the example {2,1,0,3} with ranks 3, 1, 2 for nations 1, 0, 3: the
                    // first pass swaps to {2,0,1,3}, the next swaps to {2,0,3,1}, so slots 1..3
                    // end in rank order 1, 2, 3.
                    if(SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[idx[i]].rank > SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[idx[k]].rank)
                    {
                        int tmp = idx[i];
                        idx[i] = idx[k];
                        idx[k] = tmp;
                    }
                }
            }
        }
        else if (SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[1].id == PlayerContext.nationID)
        {
            // Any nation count other than four is treated as two sides: {1,0} when the player's
            // nation is entry 1, otherwise {0,1}.
            m_Idx = new int[]{1,0};
        }
        else
        {
            m_Idx = new int[]{0,1};
        }
		m_Title.text = SingletonBase<SituationMain>.Instance.Response.battle_name;
        System.DateTime dt = TimeUtil.GetDateTime(SingletonBase<SituationMain>.Instance.Response.battle_fin_dt, true);
        // The end time goes through TimeUtil and is shown zero-padded, with a four-digit year and
        // two digits for every other field.
        m_Limit.text = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        j = 0;
        string key;
        foreach (UICheckbox c in m_CkbTab)
        {
            UILabel label = c.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                // Tab j takes the name of enum member j as its localization key. Quick mode has
                // three members, so a fourth checkbox gets a null key and its parent is hidden.
                key = SituationMain.isQuick ? System.Enum.GetName(typeof(BattleQuickTab), j) : System.Enum.GetName(typeof(BattleNormalTab), j);
                if (key != null)
                {
                    label.text = Localization.instance.Get(key);
                }
                else
                {
                    label.transform.parent.gameObject.SetActive(false);
                }
            }
            // Every checkbox gets the handler, whether or not it has a label or was hidden.
            c.onStateChange = OnChangeCkb;
            j++;
        }
    }
    void Update () {

    }
    void OnDestroy()
    {

    }

    private void OnChangeCkb(bool chk)
    {
        // The handler fires on both check and uncheck; only the newly checked tab does any work.
        if(!chk)
            return;
        // Tab colliders stay off while a panel loads. Every branch re-enables them, and the
        // ranking branches wait for SituationRanking's completion callback to do so.
        SetActiveButton(false);
        SeManager.PlaySE(89);
        if (SituationMain.isQuick)
        {
            // Quick tabs are all, ranking and tower. Normal mode inserts a nation tab at index 1,
            // which shifts ranking and tower down by one. The tower branches create their view
            // without clearing situation_child first.
            if (m_CkbTab[0].isChecked)
            {
                UIManager.ClearGroup("situation_child");

                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(true);
                UIManager.BeginGroup("situation_child");
                UIManager.InstantiatePanel("Assets/Resources/Prefabs/Situation/ui_situation_all.prefab", "ui");
                UIManager.EndGroup();
                
                SetActiveButton(true);
            }
            else if (m_CkbTab[1].isChecked)
            {
                UIManager.ClearGroup("situation_child");
                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(true);
                SituationRanking.Create(() => {
                    SetActiveButton(true);
                });

            }
            else if (m_CkbTab[2].isChecked)
            {
                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(true);
                SituationTower.Create();
                SetActiveButton(true);
            }
        }
        else
        {
            if (m_CkbTab[0].isChecked)
            {
                UIManager.ClearGroup("situation_child");

                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(true);
                UIManager.BeginGroup("situation_child");
                UIManager.InstantiatePanel("Assets/Resources/Prefabs/Situation/ui_situation_all.prefab", "ui");
                UIManager.EndGroup();
                
                SetActiveButton(true);
            }
            else if (m_CkbTab[1].isChecked)
            {
                UIManager.ClearGroup("situation_child");

                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(true);
                UIManager.BeginGroup("situation_child");
                UIManager.InstantiatePanel("Assets/Resources/Prefabs/Situation/ui_situation_nation.prefab", "ui");
                UIManager.EndGroup();
                SetActiveButton(true);
            }
            else if (m_CkbTab[2].isChecked)
            {
                UIManager.ClearGroup("situation_child");

                // Only the normal ranking tab hides bgLimit; every other tab shows it.
                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(false);
                SituationRanking.Create(() => {
                    SetActiveButton(true);
                });
            }
            else if (m_CkbTab[3].isChecked)
            {
                SingletonBase<SituationMain>.Instance.bgLimit.SetActive(true);
                SituationTower.Create();
                SetActiveButton(true);
            }
        }
    }

    private void SetActiveButton(bool set)
    {
        BoxCollider[] objs = m_RootCheck.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider o in objs)
        {
            // Only colliders whose first child label has text are switched; the rest keep their
            // current enabled state.
            if(o.gameObject.GetComponentInChildren<UILabel>().text.Length > 0)
            {
                o.enabled = set;
            }
        }
    }

}
