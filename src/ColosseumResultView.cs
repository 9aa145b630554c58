/*
 * The arena result screen's view: labels for player, alliance, stage, this session's results and
 * running totals, plus a deck, a support card area, a nation icon and a scrolling result list.
 * Awake instantiates the deck view under deckRoot and forwards deck card clicks and the player,
 * alliance and once-more buttons to public actions that a controller assigns. Each action is
 * null-checked when it fires, so unset ones are ignored. String properties write to their labels
 * and are ignored when a label is unassigned, while the support card properties hand out the
 * widgets themselves. ResetResultItems rebuilds the scroll list and adapts the panel's replace
 * callback to the caller's.
 */
using System;
using UnityEngine;

public class ColosseumResultView : MonoBehaviour
{
    #region Members
    /// <summary>
    /// Raised from the button listeners wired in Awake; each is null-checked at click time, so any
    /// can stay unset.
    /// </summary>
    public Action onPlayer;
    public Action onAlliance;
    public Action onOnceMore;

    /// <summary>
    /// Receives the CardView clicked inside the deck view.
    /// </summary>
    public Action<CardView> onSelectCard;
    #endregion

    #region Serialize Members
    [SerializeField]
    private UIEventListener playerEvent;

    [SerializeField]
    private UIEventListener allianceEvent;

    [SerializeField]
    private UIEventListener onceMoreEvent;

    /// <summary>
    /// Target of ResetResultItems; when unassigned, that method does nothing.
    /// </summary>
    [SerializeField]
    private NGUIScrollPanel scrollPanel;

    /// <summary>
    /// Texture filled by LoadNationIcon.
    /// </summary>
    [SerializeField]
    private UITexture nationIcon;

    // 詳細
    [SerializeField]
    private UILabel dispPlayerName;

    [SerializeField]
    private UILabel dispAllianceName;

    [SerializeField]
    private UILabel dispArenaName;

    [SerializeField]
    private UILabel dispResultMatch;

    [SerializeField]
    private UILabel dispResultWin;

    [SerializeField]
    private UILabel dispResultLose;

    [SerializeField]
    private UILabel dispResultPoint;

    [SerializeField]
    private UILabel dispResultPointFrom;

    [SerializeField]
    private UILabel dispResultPointTo;

    [SerializeField]
    private UILabel dispTotalMatch;

    [SerializeField]
    private UILabel dispTotalWin;

    [SerializeField]
    private UILabel dispTotalLose;

    [SerializeField]
    private UILabel dispTotalWinning;

    [SerializeField]
    private UILabel dispTotalWinningMax;

    [SerializeField]
    private UILabel dispTotalWinningUpdate;

    // デッキ情報
    [SerializeField]
    private Transform deckRoot;

    /// <summary>
    /// Instantiated once in Awake under deckRoot; neither field is null-checked there, so both must
    /// be assigned.
    /// </summary>
    [SerializeField]
    private UnitDeckView deckPrefab;

    /// <summary>
    /// The live instance made from deckPrefab; it stays null until Awake runs, and DeckView exposes
    /// it.
    /// </summary>
    private UnitDeckView deckView;

    // サポートカード
    [SerializeField]
    private UITexture m_Tex_CardImage;

    [SerializeField]
    private UISprite m_Spr_CardImageLock;

    [SerializeField]
    private UILabel m_Lbl_SupportLevel;

    [SerializeField]
    private UISlider m_Sld_SupportStamina;
    #endregion

    #region Properties
    public UnitDeckView DeckView
    {
        get { return deckView; }
    }

    public string PlayerName
    {
        get { return (dispPlayerName != null) ? dispPlayerName.text : null; }
        set
        {
            if (dispPlayerName != null)
                dispPlayerName.text = value;
        }
    }

    public string AllianceName
    {
        get { return (dispAllianceName != null) ? dispAllianceName.text : null; }
        set
        {
            if (dispAllianceName != null)
                dispAllianceName.text = value;
        }
    }

    public string StageName
    {
        get { return (dispArenaName != null) ? dispArenaName.text : null; }
        set
        {
            if (dispArenaName != null)
                dispArenaName.text = value;
        }
    }

    public string ResultMatch
    {
        get { return (dispResultMatch != null) ? dispResultMatch.text : null; }
        set
        {
            if (dispResultMatch != null)
                dispResultMatch.text = value;
        }
    }

    public string ResultWin
    {
        get { return (dispResultWin != null) ? dispResultWin.text : null; }
        set
        {
            if (dispResultWin != null)
                dispResultWin.text = value;
        }
    }

    public string ResultLose
    {
        get { return (dispResultLose != null) ? dispResultLose.text : null; }
        set
        {
            if (dispResultLose != null)
                dispResultLose.text = value;
        }
    }

    public string ResultPoint
    {
        get { return (dispResultPoint != null) ? dispResultPoint.text : null; }
        set
        {
            if (dispResultPoint != null)
                dispResultPoint.text = value;
        }
    }

    public string ResultPointFrom
    {
        get { return (dispResultPointFrom != null) ? dispResultPointFrom.text : null; }
        set
        {
            if (dispResultPointFrom != null)
                dispResultPointFrom.text = value;
        }
    }

    public string ResultPointTo
    {
        get { return (dispResultPointTo != null) ? dispResultPointTo.text : null; }
        set
        {
            if (dispResultPointTo != null)
                dispResultPointTo.text = value;
        }
    }

    public string TotalMatch
    {
        get { return (dispTotalMatch != null) ? dispTotalMatch.text : null; }
        set
        {
            if (dispTotalMatch != null)
                dispTotalMatch.text = value;
        }
    }

    public string TotalWin
    {
        get { return (dispTotalWin != null) ? dispTotalWin.text : null; }
        set
        {
            if (dispTotalWin != null)
                dispTotalWin.text = value;
        }
    }

    public string TotalLose
    {
        get { return (dispTotalLose != null) ? dispTotalLose.text : null; }
        set
        {
            if (dispTotalLose != null)
                dispTotalLose.text = value;
        }
    }

    public string TotalWinning
    {
        get { return (dispTotalWinning != null) ? dispTotalWinning.text : null; }
        set
        {
            if (dispTotalWinning != null)
                dispTotalWinning.text = value;
        }
    }

    public string TotalWinningMax
    {
        get { return (dispTotalWinningMax != null) ? dispTotalWinningMax.text : null; }
        set
        {
            if (dispTotalWinningMax != null)
                dispTotalWinningMax.text = value;
        }
    }

    /// <summary>
    /// Shows or hides the streak-update label through its enabled flag; reads false when the label
    /// is not assigned.
    /// </summary>
    public bool TotalWinningUpdate
    {
        get { return (dispTotalWinningUpdate != null) ? dispTotalWinningUpdate.enabled : false; }
        set
        {
            if (dispTotalWinningUpdate != null)
                dispTotalWinningUpdate.enabled = value;
        }
    }

    // サポートカード
    public UITexture SupportCardImage
    {
        // This and the next three properties return and replace widget references, not text, so
        // callers set the texture, lock sprite, level and stamina slider directly; assigning one
        // only changes which widget this view holds.
        get { return m_Tex_CardImage; }
        set { m_Tex_CardImage = value; }
    }

    public UISprite SupportCardImageLock
    {
        get { return m_Spr_CardImageLock; }
        set { m_Spr_CardImageLock = value; }
    }

    public UILabel SupportLevel
    {
        get { return m_Lbl_SupportLevel; }
        set { m_Lbl_SupportLevel = value; }
    }

    public UISlider SupportStamina
    {
        get { return m_Sld_SupportStamina; }
        set { m_Sld_SupportStamina = value; }
    }
    #endregion

    #region MonoBehaviour Functions
    /// <summary>
    /// The deck view is created first, so DeckView is usable by anything that runs after Awake; the
    /// button listeners are optional and only wired when assigned.
    /// </summary>
    void Awake()
    {
        deckView = ObjectUtils.Instantiate<UnitDeckView>(deckPrefab, deckRoot);
        deckView.CreateSlot();
        deckView.onClickCard += (cardView) =>
        {
            if (onSelectCard != null)
            {
                onSelectCard(cardView);
            }
        };

        if (playerEvent != null)
        {
            playerEvent.onClick += (itemView) =>
            {
                if (onPlayer != null)
                {
                    onPlayer();
                }
            };
        }

        if (allianceEvent != null)
        {
            allianceEvent.onClick += (itemView) =>
            {
                if (onAlliance != null)
                {
                    onAlliance();
                }
            };
        }

        if (onceMoreEvent != null)
        {
            onceMoreEvent.onClick += (itemView) =>
            {
                if (onOnceMore != null)
                {
                    onOnceMore();
                }
            };
        }
    }
    #endregion

    #region Public Functions
    /// <summary>
    /// The file name is nationId appended to a fixed prefix with no padding: nationId 3 gives
    /// "em_ic_900003.png" and nationId 12 gives "em_ic_9000012.png".
    /// </summary>
    public void LoadNationIcon(int nationId)
    {
        TextureUtil.Path path = TextureUtil.Path.NATION_ICON;
        string file = string.Format("em_ic_90000{0}.png", nationId);
        TextureLoader.Set(nationIcon, path, file);
    }

    /// <summary>
    /// The panel calls its delegate with a source index, a destination index and the row object;
    /// the adapter passes the destination as the index and a flag that is true when source equals
    /// destination, so (4, 4, go) becomes replaceDelegate(4, go, true). The delegate is installed
    /// before ClearItem and StartLoad so rows loaded by StartLoad already use it.
    /// </summary>
    public void ResetResultItems(int itemCount, Action<int, GameObject, bool> replaceDelegate)
    {
        if (scrollPanel != null)
        {
            scrollPanel.ReplaceDelegate = (src, dst, go) =>
            {
                replaceDelegate(dst, go, src == dst);
            };

            scrollPanel.ClearItem();
            scrollPanel.StartLoad(itemCount);
        }
    }
    #endregion
}
