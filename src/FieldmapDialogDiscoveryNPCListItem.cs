/*
 * Shows one discovered NPC as a row in a field-map dialog. Assigning npcInfo fills the labels,
 * loads the suit and pilot icons and sets the button states once, and Update refreshes the
 * remaining time and the event marker every frame. Start wires the attack button to
 * AttackCallback, and the entries button to RangeCallback or EntriesCallback depending on the
 * NPC's publicType. The tutorial flag only affects the entries button; the attack button is
 * enabled whenever an NPC is set.
 */
using System;

public class FieldmapDialogDiscoveryNPCListItem : UnityEngine.MonoBehaviour
{
    public UIEventListener      m_EventListener_ButtonAttack	    ;
    public UIEventListener      m_EventListener_ButtonEntries		;

    public UIButton             m_ButtonAttack					    ;
    public UIButton             m_ButtonEntries					    ;
	public UILocalize			m_LocalizeButtonEntries				;
	public UILabel              m_Text_FinderName					;
    public UILabel              m_Text_PilotName					;
    public UILabel              m_Text_HP							;
    public UILabel              m_Text_TimeLeave					;
    public UITexture            m_TexIconMobileSuit				    ;
    public UITexture            m_TexIconPilot						;
	public UISlider             m_SliderHP							;
    public UnityEngine.GameObject m_MarkerEvent						;	// イベント発生アーリ用白丸マーカー

    public System.Action<FieldDef.NPCDetail>	AttackCallback;
    public System.Action<FieldDef.NPCDetail>	RangeCallback;
    public System.Action<FieldDef.NPCDetail>	EntriesCallback;

    private FieldDef.NPCDetail  m_NpcInfo								= null;
    private bool                m_IsTutorial                            = false;

// アクセサ
    public FieldDef.NPCDetail npcInfo
    {
        get
        {
            return m_NpcInfo;
        }
        set
        {
            // The refresh runs only for a non-null value, so assigning null keeps the previous
            // texts and icons on screen and leaves the buttons as they were.
            m_NpcInfo   =   value;
            if( m_NpcInfo != null )
            {
                this.InitText();
                this.SetUITextures();
                this.SetButtonStatus();
            }
        }
    }
    public bool IsTutorial
    {
        get
        {
            return m_IsTutorial;
        }

        set
        {
            m_IsTutorial    = value;
            // Unlike npcInfo, this re-evaluates the buttons even with no NPC set, in which case
            // both buttons end up disabled.
            this.SetButtonStatus();
        }
    }

    private enum ENTRIES_MODE
    {
        NONE    = -1,
        OPEN_SETTING ,               // 範囲設定ボタンモード
        ENTRIES      ,               // 参加エントリーボタンモード
    };

    /// <summary>
    /// Recomputed on every read: publicType 0 gives OPEN_SETTING, any other value gives ENTRIES,
    /// and no NPC gives NONE, for which the entries click and InitText both do nothing.
    /// </summary>
    private ENTRIES_MODE entriesMode
    {
        get
        {
            ENTRIES_MODE    mode    = ENTRIES_MODE.NONE;
            
            if( npcInfo != null )
            {
                if ( npcInfo.publicType == 0 )
                {
                    mode    = ENTRIES_MODE.OPEN_SETTING;
                }
                else
                {
                    mode    = ENTRIES_MODE.ENTRIES;
                }
            }
            
            return  mode;
        }
    }
    // ========================================================================
    //  Local Method
    // ========================================================================

    void Start()
    {
        // npcInfo is read when the click happens, so the row can be pointed at a different NPC
        // without rewiring the listeners.
        m_EventListener_ButtonAttack.onClick    +=  delegate( UnityEngine.GameObject go )
        {
            //  出撃
            if( AttackCallback != null )
            {
                AttackCallback(npcInfo);
            }
        };

        m_EventListener_ButtonEntries.onClick   +=  delegate( UnityEngine.GameObject go )
        {
            switch( entriesMode )
            {
            case ENTRIES_MODE.OPEN_SETTING:
                //  範囲設定
                if( RangeCallback != null )
                {
                    RangeCallback(npcInfo);
                }
                break;
            case ENTRIES_MODE.ENTRIES:
                //  参加エントリー
                if( EntriesCallback != null )
                {
                    EntriesCallback(npcInfo);
                }
                break;
            }
        };
    }

    void Update()
    {
        if( npcInfo != null )
        {
            this.UpdateText();
        }
    }

    private void InitText()
    {
        switch( entriesMode )
        {
        case ENTRIES_MODE.OPEN_SETTING:
            m_LocalizeButtonEntries.key = "BATTLEFIELD_BUTTON_OPEN_RANGE";
            break;
        case ENTRIES_MODE.ENTRIES:
            m_LocalizeButtonEntries.key = "BATTLEFIELD_BUTTON_ENTRY_USERS";
            break;
        }

        m_Text_FinderName.text  = npcInfo.findUserName;
        m_Text_PilotName.text   = npcInfo.npcName;
        m_Text_HP.text          = npcInfo.HPText;
        // The casts keep this from being integer division, e.g. curHP 30 of maxHP 120 gives 0.25
        // rather than 0.
        m_SliderHP.sliderValue  = (float)npcInfo.curHP / (float)npcInfo.maxHP;
    }

    private void SetUITextures()
    {
        // Both icons resolve through the player-icon path helper, the suit by leaderMSID and the
        // pilot by leaderPilotID.
        this.SetUITexture( npcInfo.leaderMSID       ,m_TexIconMobileSuit    );
        this.SetUITexture( npcInfo.leaderPilotID    ,m_TexIconPilot         );
    }

    private void SetUITexture(
          int                                       msID
        , UITexture                                 tex                 )
    {
		TextureLoader.SetFullPath( tex              ,FieldmapResources.TexturePath_PlayerIcon( msID ) );
    }

    private void UpdateText()
    {
        // Reformatted each frame from timeRest as hours, minutes and seconds, so the countdown
        // advances without npcInfo being reassigned.
        m_Text_TimeLeave.text   = TimeUtil.Time2String( npcInfo.timeRest, TimeUtil.TIME_TYPE.HHMMSS );

        // The event marker is shown only while eventID is nonzero.
        m_MarkerEvent.SetActive( npcInfo.eventID != 0 );
    }

	private void SetButtonStatus()
	{
		bool		enabledAttack			= ( npcInfo != null );
		// The tutorial flag blocks only the entries button; attack depends solely on an NPC being
		// set.
		bool		enabledEntries			= ( npcInfo != null && !this.IsTutorial );

		if( enabledAttack )
		{
			SystemFunction.EnableButton( m_ButtonAttack.gameObject );
		}
		else
		{
			SystemFunction.DisableButton( m_ButtonAttack.gameObject );
		}
		
		if( enabledEntries )
		{
			SystemFunction.EnableButton( m_ButtonEntries.gameObject );
		}
		else
		{
			SystemFunction.DisableButton( m_ButtonEntries.gameObject );
		}
	}
}
