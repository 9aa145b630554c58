/*
 * Holds the tab buttons of one tab prefab and routes setup, masking and badge updates to the tabs
 * whose GenreType matches. Create instantiates the prefab in the quest_tree_map_ui group on the
 * parent's layer and hands its tabs to QuestTreeMapController.Instance. Init wires every tab to
 * the press handler.
 */
using UnityEngine;

public class QuestTreeMapTabContainer : MonoBehaviour {
    [SerializeField]
    private QuestTreeMapTabBehaviour[] questTreeMapTabs;
    public QuestTreeMapTabBehaviour[] tabs {
        get { return this.questTreeMapTabs;  }
    }

    void Awake() {
    }

    void Start() {
    }

    void Update() {
    }

    void OnDestroy() {
    }

    public static QuestTreeMapTabContainer Create(Transform parent) {
        QuestTreeMapTabContainer instance = null;

        string prefabPath = "Assets/Resources/Prefabs/Quest/QuestTreeMapTab/three_tab_container.prefab";

        UIManager.BeginGroup( QuestTreeMapUIBehaviour.UIGroupName );
        instance = UIManager.Instantiate(
            prefabPath,
            LayerMask.LayerToName(parent.gameObject.layer),
            UIAnchor.Side.Center, parent ).GetComponent<QuestTreeMapTabContainer>();
        UIManager.EndGroup();

        // QuestTreeMapController.Instance must exist when this runs, since its Tabs are set from
        // the new container.
        QuestTreeMapController.Instance.Tabs = instance.tabs;

        return instance;
    }

    public void Init(QuestTreeMapGenre.QuestGenreType pressedGenre, System.Action<QuestTreeMapGenre.QuestGenreType> onPressed) {
        int stageNum = QuestTreeMapLocalStrage.GetLastAccessStageNum( QuestTreeMapGenre.QuestGenreType.MAIN );

        foreach (QuestTreeMapTabBehaviour tab in questTreeMapTabs) {
            tab.Init( this, onPressed );
            // The tab is pressed only when it is not already pressed, so re-running Init does not
            // press it again.
            if( tab.GenreType == pressedGenre && !tab.IsPressed ) {
                tab.Press();
            }
            //サブクエストが未解放の時は、メインクエスト以外は非表示
            if( PlayerContext.menuInfo.is_sub_quest == 0 && tab.GenreType != QuestTreeMapGenre.QuestGenreType.MAIN ){
                tab.gameObject.SetActive(false);
            }
        }
    }

    public void SetMask(QuestTreeMapGenre.QuestGenreType genreType, bool isMask) {
        System.Action<QuestTreeMapTabBehaviour> opr
            = (QuestTreeMapTabBehaviour tab) => { tab.Mask(isMask); };

        OperateTab(genreType, opr);
    }

    public void UpdateAllBadgeNum(QuestTreeMapStage stage) {
        // The current stage's genre shows stage.Num, while every other genre shows the stage
        // number last stored locally for it.
        SetBadgeNum(stage.GenreType, stage.Num);

        foreach (QuestTreeMapTabBehaviour tabBehaviour in questTreeMapTabs) {
            if (tabBehaviour.GenreType != stage.GenreType) {
                int num = QuestTreeMapLocalStrage.GetLastAccessStageNum(tabBehaviour.GenreType);
                SetBadgeNum(tabBehaviour.GenreType, num);
            }
        }
    }

    private void SetBadgeNum(QuestTreeMapGenre.QuestGenreType genreType, int stageNum) {
        // Every tab with a matching genre gets the badge; no match changes nothing.
        if(questTreeMapTabs != null){
            foreach (QuestTreeMapTabBehaviour tabBehaviour in questTreeMapTabs) {
                if (tabBehaviour.GenreType == genreType) {
                    tabBehaviour.SetBadgeByStageNum(stageNum);
                }
            }
        }
    }

    /// <summary>
    /// Applies opr to each tab of the genre, so duplicate genres are all affected and an absent
    /// genre is a no-op.
    /// </summary>
    private void OperateTab(QuestTreeMapGenre.QuestGenreType genreType, System.Action<QuestTreeMapTabBehaviour> opr) {
        foreach (QuestTreeMapTabBehaviour tabBehaviour in questTreeMapTabs) {
            if (tabBehaviour.GenreType == genreType) {
                opr(tabBehaviour);
            }
        }
    }
}
