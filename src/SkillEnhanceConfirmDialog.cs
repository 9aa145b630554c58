/*
 * Shows a confirmation dialog for skill enhancement, listing the chosen material cards in a
 * scrolling grid alongside the GP and CP prices and balances. Open creates the prefab inside a UI
 * group, tags the GP and CP listeners with false and true, runs Setup and then opens the dialog.
 * Setup fills the labels and payment buttons straight away but defers the list. It stores a
 * Window.OpenedDelegate that installs the scroll panel's replace callback and starts loading
 * addCount items. Close hides the grid before the base close runs.
 */
using UnityEngine;

public class SkillEnhanceConfirmDialog : ModalDialog {
    private const string PREFAB_PATH = "Assets/Resources/Prefabs/Synthesis/SkillEnhance/skill_enhance_confirm.prefab";

    #region - InspectorObject -
    [SerializeField] private NGUIScrollPanel scrollPanel = null;
    [SerializeField] private UIGrid grid = null;

    [SerializeField] private UILabel dispMessage = null;
    [SerializeField] private UILabel dispCount = null;
    [SerializeField] private UILabel dispPriceGp = null;
    [SerializeField] private UILabel dispPriceCp = null;
    [SerializeField] private UILabel dispHasGp   = null;
    [SerializeField] private UILabel dispHasCp   = null;
    #endregion

    #region - Event -
    public UIEventListener execGpEvent = null;
    public UIEventListener execCpEvent = null;
    public UIEventListener closeEvent = null;
    #endregion

    #region - Member -
    /// <summary>
    /// Setup assigns the grid's transform here, so CardList returns null until Setup has run.
    /// </summary>
    private Transform container = null;

    private NGUIWidgetSwitch gpBtn = null;
    private NGUIWidgetSwitch cpBtn = null;
    #endregion

    #region - Method -
    /// <summary>
    /// 追加カード一覧.
    /// </summary>
    public CardView[] CardList {
        // GetComponentsInChildren without includeInactive skips inactive objects. Once Close has
        // deactivated the grid, this returns an empty array.
        get{ return (this.container != null) ? this.container.GetComponentsInChildren<CardView>() : null; }
    }

    // constructor / destructor
    void Awake() {
        gpBtn = execGpEvent.GetComponent<NGUIWidgetSwitch>();
        cpBtn = execCpEvent.GetComponent<NGUIWidgetSwitch>();
    }

    /// <summary>
    /// 開く.
    /// </summary>
    public static SkillEnhanceConfirmDialog Open(string layer
        , string strMessage
        , string strCount
        , int addCount
        , int gpPrice
        , int hasGp
        , int cpPrice
        , int hasCp
        , SynthesisDataModel dataModel
    ) {
        SkillEnhanceConfirmDialog self = null;
        string groupName = GetGroupName();
        UIManager.BeginGroup(groupName);
        self = UIManager.Instantiate(PREFAB_PATH, layer
            , UIAnchor.Side.Center
        ).GetComponent<SkillEnhanceConfirmDialog>();
        // false marks the GP button and true marks the CP button, for a handler that reads the
        // listener's parameter.
        self.execGpEvent.parameter = false;
        self.execCpEvent.parameter = true;
        self.Setup(strMessage
            , strCount
            , addCount
            , gpPrice
            , hasGp
            , cpPrice
            , hasCp
            , dataModel);
        self.OpenSelf(groupName, null);
        UIManager.EndGroup();
        return self;
    }

    public override void Close() {
        // The grid is hidden before the base close runs; the null check lets the dialog close even
        // when no grid is assigned.
        if(grid != null) {
            grid.gameObject.SetActive(false);
        }
        base.Close();
    }
    #endregion

    #region - Privete -
    void Setup(string strMessage
        , string strCount
        , int addCount
        , int gpPrice
        , int hasGp
        , int cpPrice
        , int hasCp
        , SynthesisDataModel dataModel) {

        dispMessage.text = strMessage;
        dispCount.text = strCount;

        dispPriceGp.text = gpPrice.ToString();
        dispPriceCp.text = cpPrice.ToString();

        // Same affordability rule as the acquire dialog: a balance equal to the price keeps the
        // button enabled, and only a lower balance disables it and turns red.
        if (hasGp < gpPrice) {
            gpBtn.SetActive(false);
            dispHasGp.text = string.Format("[FF0000]{0}[-]", hasGp);
        } else {
            dispHasGp.text = hasGp.ToString();
            gpBtn.SetActive(true);
        }
        if (hasCp < cpPrice) {
            cpBtn.SetActive(false);
            dispHasCp.text = string.Format ("[FF0000]{0}[-]", hasCp);
        } else {
            dispHasCp.text = hasCp.ToString();
            cpBtn.SetActive(true);
        }

        this.container = grid.transform;
        Window.OpenedDelegate = delegate(WindowBase win){
            // The list is read from dataModel when the delegate runs, not when Setup is called.
            System.Collections.Generic.List<Tuple<SynthesisDataModel.SynthType, int>> addCardList = dataModel.AddCardList;

            // リロードデリゲートをセット.
            scrollPanel.ReplaceDelegate = delegate(int src, int dst, GameObject go) {
                // Rows past the end of the list are left untouched. For example, with addCount 5
                // and three list entries, rows 3 and 4 keep whatever content they had before.
                if(dst >= addCardList.Count) {
                    return;
                }

                Tuple<SynthesisDataModel.SynthType, int> item = addCardList[dst];
                SkillEnhanceAddCard card = go.GetComponent<SkillEnhanceAddCard>();
                // Item1 picks the card type and Item2 is the key passed to GetMS, GetPL or GetSP.
                // A type not listed here leaves the row unchanged.
                switch(item.Item1) {
                case SynthesisDataModel.SynthType.MS:
                    card.Setup(dataModel.GetMS(item.Item2));
                    break;
                case SynthesisDataModel.SynthType.PL:
                    card.Setup(dataModel.GetPL(item.Item2));
                    break;
                case SynthesisDataModel.SynthType.SP:
                    card.Setup(dataModel.GetSP(item.Item2));
                    break;
                }
            };
            
            // リロード初期化
            scrollPanel.StartLoad(addCount);

        };
    }
    #endregion
}
