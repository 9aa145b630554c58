/*
 * Window for the final group result. Create instantiates the prefab in the ui_fore layer and calls
 * Init, which wires the close delegates and requests the result through the data model. On
 * success, Setup sums all points, finds the top nations, fills the player's panel and the enemy
 * panels, then starts the scroll list, whose items LoadItem fills from prefight_info. The close
 * button only disables input; ClosedWindow destroys the object.
 */
using System;
using UnityEngine;

public class WarSelectionFinalInfo : MonoBehaviour
{
    /// <summary>
    /// Widgets for one nation's panel. There is one panel for the player's nation and an array of
    /// panels for the others.
    /// </summary>
    [Serializable]
    private class NationInfo
    {
        public UITexture NationEmblem;
        public UILabel LabelPoint;
        public UILabel LabelPercent;
        public UILabel LabelWinNum;
        public GameObject ObjectMarker;
        public GameObject ColorPlateParent;
    }

    public WindowBase m_WindowBase;

    [SerializeField]
    private NationInfo m_NationInfoMine;
    /// <summary>
    /// Needs at least as many entries as there are non-player nations in nation_status, because
    /// Setup indexes it by enemy order.
    /// </summary>
    [SerializeField]
    private NationInfo[] m_NationInfoEnemy;

    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel;


    private BattleFinGroupResultResponse m_FactionInfo;

    public int GroupID { get; set; }


    void Awake()
    {
    }

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnDestroy () {
	
	}

    /// <summary>
    /// Returns null when the prefab cannot be instantiated. Otherwise Init starts the server
    /// request at once.
    /// </summary>
    public static WarSelectionFinalInfo Create(int groupID)
    {
        GameObject resource = null;

        WarSelectionFinalInfo component = null;

        UIManager.BeginGroup("war_selection_final_window");
        resource = UIManager.Instantiate("Assets/Resources/Prefabs/WarSelection/Final/ui_war_final_info.prefab", "ui_fore");
        UIManager.EndGroup();

        if (resource != null)
        {
            component = resource.GetComponent<WarSelectionFinalInfo>();
            component.Init(groupID);
        }

        return component;
    }

    /// <summary>
    /// The callback carries only a bool, so the result is read back from the data model. On failure
    /// the panels stay unfilled.
    /// </summary>
    private void callback_ConnectorResponse(bool success)
    {
        if (success)
        {
            BattleFinGroupResultResponse factionInfo = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleFinGroupResultInfo;
            this.Setup(factionInfo);
        }
        else
        {
        }
    }

    /// <summary>
    /// Only disables input on the window; the object is destroyed later in ClosedWindow, which
    /// WindowBase calls through ClosedDelegate.
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        SystemFunction.DisableEvents(this.gameObject);
    }

    private void ClosedWindow(WindowBase win)
    {
        GameObject.Destroy(this.gameObject);
    }

    private void Init(int groupID)
    {
        this.m_WindowBase.CloseButtonDelegate = OnClickClose;
        this.m_WindowBase.ClosedDelegate = ClosedWindow;

        this.GroupID = groupID;

        SingletonBase<WarSelectionMain>.Instance.DataModel.GetBattleFinGroupResult(this.GroupID, this.callback_ConnectorResponse);
    }

    private void Setup(BattleFinGroupResultResponse factionInfo)
    {
        this.m_FactionInfo = factionInfo;

        long totalPoints = 0L;
        // Starting below zero lets a nation with 0 points still become the maximum.
        long maxPoints = -1;

        // 戦績から必要情報を抽出
        bool isMineTop = false;
        bool[] isEnemyTop = new bool[this.m_NationInfoEnemy.Length];

        // 総得点取得
        foreach (SSvWarFinalNationStatusItem natStatus in this.m_FactionInfo.nation_status)
        {
            totalPoints += natStatus.cur_point;

            if(natStatus.cur_point > maxPoints)
            {
                maxPoints = natStatus.cur_point;
            }
        }

        // TOPの陣営を調べる
        int enemyIndex = 0;
        foreach (SSvWarFinalNationStatusItem natStatus in this.m_FactionInfo.nation_status)
        {
            // Every nation tied at the maximum is marked as top; for example, with points 500, 500
            // and 200, the first two both get the marker.
            bool isTop = (maxPoints == natStatus.cur_point);

            if(natStatus.nation_id == PlayerContext.nationID)
            {
                isMineTop = isTop;
            }
            else
            {
                // Enemy slots are numbered in nation_status order, skipping the player's nation;
                // the next loop relies on the same order.
                isEnemyTop[enemyIndex++] = isTop;
            }
        }

        // 自陣営
        enemyIndex = 0;
        foreach(SSvWarFinalNationStatusItem natStatus in this.m_FactionInfo.nation_status)
        {
            // enemyIndex advances only for non-player nations, so panel i and isEnemyTop[i] refer
            // to the same nation.
            NationInfo natInfo = (natStatus.nation_id == PlayerContext.nationID) ? this.m_NationInfoMine : this.m_NationInfoEnemy[enemyIndex];
            bool isTop = (natStatus.nation_id == PlayerContext.nationID) ? isMineTop : isEnemyTop[enemyIndex];
            this.SetupNationInfo(natInfo, natStatus, totalPoints, isTop);

            if (natStatus.nation_id != PlayerContext.nationID) ++enemyIndex;
        }

        // スクロールパネル更新
        this.m_ScrollPanel.ReplaceDelegate = this.LoadItem;
        // One scroll item is created for each pre-fight entry.
        this.m_ScrollPanel.StartLoad(this.m_FactionInfo.prefight_info.Length);
    }

    private void SetupNationInfo(NationInfo natInfo, SSvWarFinalNationStatusItem natStatus, long total_points, bool isTop)
    {

        // The emblem texture name is built from the nation id.
        SSvNationBaseData baseData = DataContext.GetNationBaseData(natStatus.nation_id);

        // まずはテクスチャ
        TextureLoader.Set(natInfo.NationEmblem, TextureUtil.Path.NATION_ICON, "em_ic_90000" + baseData.id + ".png");

        string objURI = string.Empty;

        // Ids other than these four leave objURI empty; if the plate prefab then fails to
        // instantiate, no plate is attached.
        switch(baseData.id)
        {
        case 1010:
            objURI = "efsf";
            break;
        case 1020:
            objURI = "zeon";
            break;
        case 1030:
            objURI = "omni";
            break;
        case 1040:
            objURI = "zaft";
            break;
        }

        // カラープレートを生成します
        GameObject parentPlate = ResourceLoader.Instantiate("Assets/Resources/Prefabs/WarSelection/Final/nation_plate_" + objURI + ".prefab") as GameObject;
        if (parentPlate != null)
        {
            parentPlate.transform.parent = natInfo.ColorPlateParent.transform;
            parentPlate.transform.localPosition = Vector3.zero;
            parentPlate.transform.localScale = Vector3.one;
        }

        // 陣営ポイントとその割合を計算
        natInfo.LabelPoint.text = natStatus.cur_point.ToString();
        // With zero total points the share shows "-" instead of dividing by zero.
        if (total_points > 0)
        {
            // The division is done in long integers before the float conversion, so the share is
            // truncated: 200 of 300 points gives 20000 / 300 = 66, shown as 66%.
            int percent = Mathf.RoundToInt((float)(natStatus.cur_point * 100 / total_points));
            natInfo.LabelPercent.text = percent.ToString() + "%";
        }
        else
        {
            natInfo.LabelPercent.text = "-";
        }

        // 総戦勝回数
        natInfo.LabelWinNum.text = Localization.instance.Get("WAR_SELECT_FINAL_FACTION_WIN_NUM").Replace("[VALUE_01]", natStatus.win_num.ToString());

        // TOPならマーカーを立てます
        natInfo.ObjectMarker.SetActive(isTop);
    }

    /// <summary>
    /// dst indexes prefight_info; an index past the end leaves the item untouched.
    /// </summary>
    private void LoadItem(int src, int dst, GameObject go)
    {
        SSvWarPreFightInfo info = null;

        if (dst < this.m_FactionInfo.prefight_info.Length)
        {
            info = this.m_FactionInfo.prefight_info[dst];
        }

        if (info != null)
        {
            go.GetComponent<WarSelectionFinalFactionItem>().Setup(info);
        }
    }
}
