/// <summary>
/// Is one row of the fleet list. Set stores the ship and its held count, shows the ship's name,
/// count and icon, and marks the row enabled only when the caller allows it and the count is above
/// zero. Disabled rows are tinted gray, and the error plate appears only when the caller disallowed
/// the row, not for a zero count. Start wires the select button to SelectButtonCallback, which
/// fires only for enabled rows, and wires the optional detail button to
/// BattleshipWindowDetail.Create. Both buttons read m_Data at click time.
/// </summary>
public class FieldmapDialogFleetListItem : UnityEngine.MonoBehaviour
{
    // ========================================================================
	// アクセサ
	// ========================================================================
    public UIEventListener		m_EventListener_Button  ;   // 選択ボタン　オブジェクトクリックで反応
    public UIEventListener		m_EventListener_BtnDetail;  // 詳細ボタン

    public UIButton				m_Button                ;   // 選択ボタン
    public UILabel              m_TextName              ;   // 艦隊名テキスト
    public UILabel              m_TextNum               ;   // 所持数テキスト
    public UILabel              m_TextError             ;   // エラーテキスト
    public UITexture            m_TexFleet              ;   // 艦隊アイコン
    public UISprite             m_SprBase               ;   // ベース
    public UnityEngine.GameObject m_ErrorPlate          ;   // エラープレート

    public System.Action<SSvBattleShipBaseData> SelectButtonCallback
    {
        get;
        set;
    }

    public bool Enabled
    {
        get;
        set;
    }

	// ========================================================================
	// ローカル
	// ========================================================================
    SSvBattleShipBaseData m_Data;   // 情報
    int m_HoldNum;                  // 所持数

	// ========================================================================
	//　実装
	// ========================================================================
    void Awake()
    {
    }

    void Start()
    {
        m_EventListener_Button.onClick += delegate( UnityEngine.GameObject go )
        {
            if( Enabled == true &&
			    this.SelectButtonCallback != null )
            {
			    this.SelectButtonCallback( m_Data );
		    }
        };

        if (m_EventListener_BtnDetail != null)
        {
            m_EventListener_BtnDetail.onClick += delegate(UnityEngine.GameObject go)
            {
                BattleshipWindowDetail.Create(m_Data);
            };
        }
    }

    void Update()
    {
    }

    void OnDestroy()
    {
    }

    // アイテムを埋める
    public void Set( SSvBattleShipBaseData data, int holdNum, bool enabled )
    {
        m_Data = data;
        m_HoldNum = holdNum;

        // 名前
        m_TextName.text = m_Data.name;

        // 所持数
        m_TextNum.text = m_HoldNum.ToString();

        // 画像ロード
        TextureLoader.SetFullPath(m_TexFleet, FieldmapResources.TexturePath_Fleet( m_Data.id ) );

        // 選択可能フラグ＆不可能理由確認
        bool ex = m_HoldNum > 0;
        Enabled = enabled && ex;

        // 配置可能かどうかによって見た目を変える
        if (Enabled)
        {
            m_TexFleet.color = UnityEngine.Color.white;
            m_SprBase.color = UnityEngine.Color.white;
            m_ErrorPlate.SetActive(false);
        }
        else
        {
            m_TexFleet.color = UnityEngine.Color.gray;
            m_SprBase.color = UnityEngine.Color.gray;

            // 不可能理由によって表示を変える
            if (!enabled)
            {
                m_ErrorPlate.SetActive(true);
            }
            else if (!ex)
            {
                m_ErrorPlate.SetActive(false);
            }
        }
    }
}
