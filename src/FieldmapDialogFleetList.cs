/*
 * Lists the battleships the player holds, split across four category tabs, so that one can be
 * chosen for deploying or departing. Start hooks up the tabs and picks the title from Mode, so
 * Mode has to be set before then. Init is handed to a Procedure that Update executes, and it
 * clears the Procedure's Func when done. Init groups DataContext.battleship_array by category,
 * keeping only ships held at least once, then picks the opening tab and gives LoadItem to the
 * scroll panel. InitItems restarts the panel when the tab changes, and LoadItem fills each row,
 * disabling ships whose category does not suit TargetMapchip.
 */
using System.Collections.Generic;


public class FieldmapDialogFleetList : UnityEngine.MonoBehaviour
{
    public enum MODE
    {
        DEPLOY  = 0,    // 艦隊リスト開く：展開艦隊選択
        DEPART  = 1,    // 艦隊リスト開く：出撃艦隊選択
    }

    // ========================================================================
	// アクセサ
	// ========================================================================
    public  FieldmapCommData                    m_CommData              ;   // フィールドコミュニティ情報
    public  SSvWarInfo                          m_WarInfo               ;   // 戦闘情報
    public  NGUIScrollPanel                     m_ScrollPanel           ;   // リストスクロールパネル
    public  UIEventListener[]                   m_EventListener_Tab     ;   // カテゴリボタン
    public  UICheckbox[]                        m_CheckboxTab           ;   // カテゴリボタンのチェックボックス
    public  UILabel                             m_TextTitle             ;
    public  UILabel                             m_Label_NoList          ;

    // アクセサ
    public MODE Mode
    {
        get;
        set;
    }

    public System.Action<SSvBattleShipBaseData> SelectButtonCallback
    {
        get;
        set;
    }

    public FieldDef.Mapchip TargetMapchip
    {
        get;
        set;
    }

	// ローカル
	Dictionary<int,List<SSvBattleShipBaseData>> m_FleetData;
    /// <summary>
    /// The tab whose ships the panel currently shows; it is also the key into m_FleetData that
    /// LoadItem reads.
    /// </summary>
    int m_Category;
    Procedure m_Proc;
	// ========================================================================
	//　実装
	// ========================================================================
	void Awake()
    {
    }

    void Start()
    {
		// 勢力分タブ
		m_EventListener_Tab[0].onClick += delegate(UnityEngine.GameObject go) { this.InitItems(0); };
		m_EventListener_Tab[1].onClick += delegate(UnityEngine.GameObject go) { this.InitItems(1); };
		m_EventListener_Tab[2].onClick += delegate(UnityEngine.GameObject go) { this.InitItems(2); };
		m_EventListener_Tab[3].onClick += delegate(UnityEngine.GameObject go) { this.InitItems(3); };

        switch( Mode )
        {
        case MODE.DEPLOY:
	        m_TextTitle.text = Localization.instance.Get("BATTLEFIELD_WINDOW_DEPLOY_SHIP");
            break;
        case MODE.DEPART:
	        m_TextTitle.text = Localization.instance.Get("BATTLEFIELD_WINDOW_DEPART_SHIP");
            break;
        }

		m_Proc = new Procedure( Init );
	}

    void Update()
    {
        m_Proc.Execute();
    }

    void OnDestroy()
    {
        UIManager.ClearGroup("fieldmap_fleets_sub");
    }

    // ロード＆コンバート
	void LoadItem( int src, int dst, UnityEngine.GameObject go  )
	{
        // dst indexes the current category's list; rows past its end, or a category with no list,
        // are left untouched.
        if (m_FleetData.ContainsKey(m_Category) &&
			dst < m_FleetData[ m_Category ].Count )
		{
			FieldmapDialogFleetListItem itemSize   = go.GetComponent<FieldmapDialogFleetListItem>();
            SSvBattleShipBaseData data = m_FleetData[m_Category][dst];
            int holdNum = m_CommData.getHoldCommanderNum(data.id);
            bool enabled = true;

            switch( m_Category )
            {
            case 0:
                enabled = true; // 全戦場に配備可なので、判定しない
                break;
            case 1: // 宇宙戦
                // A null TargetMapchip means no target cell, so every ship counts as usable;
                // otherwise the cell must be of the matching kind.
                enabled = TargetMapchip == null || TargetMapchip.IsSpace();
                break;
            case 2: // 地上戦
                enabled = TargetMapchip == null || TargetMapchip.IsGround();
                break;
            case 3: // 水中戦
                enabled = TargetMapchip == null || TargetMapchip.IsWater();
                break;
            }

            itemSize.Set( data, holdNum, enabled );
            // The callback is copied onto the row when it loads, so a later change to
            // SelectButtonCallback reaches only rows loaded afterwards.
            itemSize.SelectButtonCallback = this.SelectButtonCallback;
		}
	}

    // 初期化
    void Init()
    {
        // 艦隊の属性ごとに分類
        m_FleetData = new Dictionary<int, List<SSvBattleShipBaseData>>();
        foreach (SSvBattleShipBaseData data in DataContext.battleship_array)
        {
            // A list is created for each category seen even when none of its ships are held, so
            // that tab still has a key and shows as empty.
            if (!m_FleetData.ContainsKey((int)data.category))
            {
                m_FleetData[(int)data.category] = new List<SSvBattleShipBaseData>();
            }

            // 1以上持っている艦隊のみリストに追加
            if (m_CommData.getHoldCommanderNum(data.id) > 0)
            {
                m_FleetData[(int)data.category].Add(data);
            }
        }

        // 初期パネル表示
        int dispCategory = 0;
        
        // 所持していない場合、所持残りで一番先頭のタブを表示する
        if (m_FleetData[0].Count == 0)
        {
            // With no category-0 ship held, the opening tab is 1 for a space war and 2 otherwise;
            // tab 3 is never opened first.
            if (m_WarInfo.is_space != 0) dispCategory = 1;
            else dispCategory = 2;
        }

        // タブ表示切り替え
        for (int i = 0; i < m_CheckboxTab.Length; ++i)
        {
            // The checkboxes are set by hand so the highlighted tab matches the list that
            // InitItems loads.
            m_CheckboxTab[i].isChecked = (i == dispCategory);
        }

        // Resetting to -1 makes sure InitItems does not skip the first load when dispCategory
        // equals the previous category.
        m_Category = -1;
        this.InitItems(dispCategory);

        ColonyBattleshipResource itemSender = this.GetComponent<ColonyBattleshipResource>();
        itemSender.Set(true);

        // コールバッグ代入
        m_ScrollPanel.ReplaceDelegate = LoadItem;

        m_Proc.Func = null;
    }

    // 項目構成
    void InitItems( int category )
    {
        // Clicking the tab that is already shown does nothing, so the list is not cleared and
        // reloaded.
        if (m_Category != category)
        {
            m_Category = category;
         
            m_ScrollPanel.ClearItem();

            int num = 0;
            if (m_FleetData.ContainsKey(m_Category))
            {
                num = m_FleetData[m_Category].Count;
                m_ScrollPanel.StartLoad(num);
            }
            // The empty-list label shows when the category has no held ships or no entry at all.
            m_Label_NoList.gameObject.SetActive(num == 0);
        }
    }
}
