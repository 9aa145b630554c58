/*
 * Shows the status of one fleet on the field map and offers its search, return and move actions.
 * Start wires each button to its callback, fills the texts once from FleetInfo and the battleship
 * master data, and sets the button states, so FleetInfo has to be assigned before Start. Each
 * press first sets SelectComplete, which disables all three buttons until ResumeButtons clears it.
 * The return button doubles as deploy-cancel while the fleet is moving, and ReturnButtonMode tells
 * the callback which one was meant.
 */
using System;

public class FieldmapDialogFleetManagement : UnityEngine.MonoBehaviour
{
    public enum BUTTON_MODE
    {
        RETURN          = 0,    // 艦隊を戻す
        DEPLOY_CANCEL   = 1,    // 展開を中止
    }

    // ========================================================================
	// アクセサ
	// ========================================================================
    public  UIEventListener		m_EventListener_BtnSearch               ;   // 探索ボタンイベント
    public  UIEventListener		m_EventListener_BtnReturn               ;   // 帰投ボタンイベント
    public  UIEventListener		m_EventListener_BtnMove                 ;   // 移動ボタンイベント
                                
    public  UIButton			m_ButtonSearch                          ;   // 探索ボタン
    public  UIButton		    m_ButtonReturn                          ;   // 帰投ボタン
    public  UIButton		    m_ButtonMove                            ;   // 移動ボタン
                                                                            
    public	UILabel			    m_Text_FleetName                        ;   // ステータス：艦隊テキスト
    public	UILabel			    m_Text_Description                      ;   // ステータス：効果テキスト
    public	UILabel			    m_Text_Tolerance                        ;   // ステータス：耐久テキスト
    public	UILabel			    m_Text_MovePower                        ;   // ステータス：移動力テキスト
    public	UILabel             m_Text_MoveSpeed                        ;   // ステータス：移動速度テキスト
    public  UILocalize          m_Localize_EnableGround                 ;   // 戦場適性：地上
    public  UILocalize          m_Localize_EnableSpace                  ;   // 戦場適性：宇宙
    public  UILocalize          m_Localize_EnableWater                  ;   // 戦場適性：水中
    public  UILocalize          m_Localize_ButtonReturn                 ;   // 帰投ボタン表記

    public  UITexture			m_TexFleet                              ;   // 艦隊ロゴ

    public FieldDef.Fleet FleetInfo
    {
        get;
        set;
    }

    public System.Action SearchButtonCallback
    {
        get;
        set;
    }

    public System.Action<BUTTON_MODE> ReturnButtonCallback
    {
        get;
        set;
    }

    public System.Action MoveButtonCallback
    {
        get;
        set;
    }

    public BUTTON_MODE ReturnButtonMode
    {
        get
        {
            // Evaluated on each read, so it follows the fleet's current state: moving gives
            // DEPLOY_CANCEL, otherwise RETURN.
            if (FleetInfo.isMoving())
            {
                return BUTTON_MODE.DEPLOY_CANCEL;
            }
            return BUTTON_MODE.RETURN;
        }
    }

    private bool m_SelectComplete;
    public bool SelectComplete
    {
        get
        {
            return m_SelectComplete;
        }
        set
        {
            // Every assignment reapplies the button states, even when the value does not change.
            m_SelectComplete = value;
            this.SetButtonState();
        }
    }
    // ========================================================================
	//　実装
	// ========================================================================
    void Start()
    {
        m_EventListener_BtnSearch.onClick += delegate(UnityEngine.GameObject go)
        {
            // Set before the callback runs, so the buttons are already disabled while the handler
            // works and a second tap is not taken.
            this.SelectComplete = true;
            if (SearchButtonCallback != null)
            {
                SearchButtonCallback();
            }
        };

        m_EventListener_BtnReturn.onClick += delegate(UnityEngine.GameObject go)
        {
            this.SelectComplete = true;
            if (ReturnButtonCallback != null)
            {
                // The mode is read at click time so the handler can tell a return from a deploy
                // cancel.
                ReturnButtonCallback(this.ReturnButtonMode);
            }
        };

        m_EventListener_BtnMove.onClick += delegate(UnityEngine.GameObject go)
        {
            this.SelectComplete = true;
            if (MoveButtonCallback != null)
            {
                MoveButtonCallback();
            }
        };

        SetTextInfo();
        SetButtonState();
    }

    void Update()
    {
        UpdateTextInfo();
    }
    
    public void ResumeButtons()
    {
        // Re-enables only the buttons that the fleet's state allows, as SetButtonState still
        // checks isMoving and isMoveCancel.
        this.SelectComplete = false;
    }

    // ステータス表示
    void SetTextInfo()
    {
        if (FleetInfo != null)
        {
	        m_Text_FleetName.text   = FleetInfo.name ;

            SSvBattleShipBaseData battleShipInfo = DataContext.GetBattleShipBaseData(FleetInfo.type);
            // A nonzero enable flag selects the OK key; Localize is called after each key change
            // so the labels update at once.
            m_Localize_EnableGround.key = (battleShipInfo.enable_ground != 0) ? "BATTLEFIELD_LABEL_ENV_OK" : "BATTLEFIELD_LABEL_ENV_NG";
            m_Localize_EnableSpace.key = (battleShipInfo.enable_space != 0) ? "BATTLEFIELD_LABEL_ENV_OK" : "BATTLEFIELD_LABEL_ENV_NG";
            m_Localize_EnableWater.key = (battleShipInfo.enable_water != 0) ? "BATTLEFIELD_LABEL_ENV_OK" : "BATTLEFIELD_LABEL_ENV_NG";
            m_Localize_EnableGround.Localize();
            m_Localize_EnableSpace.Localize();
            m_Localize_EnableWater.Localize();

            // The return label is chosen once here, while ReturnButtonMode is read again on every
            // click.
            switch( this.ReturnButtonMode )
            {
            case BUTTON_MODE.RETURN:
                m_Localize_ButtonReturn.key     = "BATTLEFIELD_BUTTON_RETURN";
                break;
            case BUTTON_MODE.DEPLOY_CANCEL:
                m_Localize_ButtonReturn.key     = "BATTLEFIELD_BUTTON_CANCEL_DEPLOY";
                break;
            }
            m_Localize_ButtonReturn.Localize();

            // 3行目：効果
            m_Text_Description.text = battleShipInfo.desc;

            // 4行目：耐久
            if (FleetInfo.existNow)
            {
                // D5 pads each value to five digits, e.g. HP 320 of 1500 shows as 00320/01500;
                // larger values print in full.
                m_Text_Tolerance.text = String.Format("{0:D5}/{1:D5}", FleetInfo.HP, FleetInfo.HPmax);
            }
            else
            {
                // Dashes replace the numbers when the fleet does not currently exist.
                m_Text_Tolerance.text = String.Format("-----/-----");
            }

            // 5行目：移動力/移動速度
            m_Text_MovePower.text = battleShipInfo.move_limit.ToString();
            m_Text_MoveSpeed.text = battleShipInfo.move_speed.ToString();

            // 画像ロード
            TextureLoader.SetFullPath(m_TexFleet, FieldmapResources.TexturePath_Fleet(battleShipInfo.id));
        }
    }

    // ボタン表示
    void SetButtonState()
    {
        // Search and move both require a fleet that is not moving, while return is blocked only by
        // isMoveCancel, so it stays usable during a move as the deploy cancel.
        bool enabledSearch      = !SelectComplete && !FleetInfo.isMoving();
        bool enabledReturn      = !SelectComplete && !FleetInfo.isMoveCancel;
        bool enabledMove        = !SelectComplete && !FleetInfo.isMoving();

        if( enabledSearch == true )
        {
            SystemFunction.EnableButton( m_ButtonSearch.gameObject );
        }
        else
        {
            SystemFunction.DisableButton( m_ButtonSearch.gameObject );
        }

        if( enabledReturn == true )
        {
            SystemFunction.EnableButton( m_ButtonReturn.gameObject );
        }
        else
        {
            SystemFunction.DisableButton( m_ButtonReturn.gameObject );
        }

        if( enabledMove == true )
        {
            SystemFunction.EnableButton( m_ButtonMove.gameObject );
        }
        else
        {
            SystemFunction.DisableButton( m_ButtonMove.gameObject );
        }
    }

    void UpdateTextInfo()
    {
    }
}
