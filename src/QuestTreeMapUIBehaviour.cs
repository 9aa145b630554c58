/*
 * Runs the map's overlay UI: stage info, next and previous stage buttons, scroll arrows and the
 * tab root, all built from one prefab on the ui_back layer inside the quest_tree_map_ui group.
 * Create stores two handlers from the caller, and the buttons and tabs report presses through
 * HandlerOnPressedStageButton and HandlerOnPressedTab, which forward them to those handlers. The
 * stage field holds the stage that Init or ChangeStage last applied, and the mask methods pass
 * straight through to the buttons and the tab root.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class QuestTreeMapUIBehaviour : SingletonBase<QuestTreeMapUIBehaviour> {
    public static readonly string UIGroupName = "quest_tree_map_ui";

    private const string LAYER = "ui_back";

    [SerializeField]
    private GameObject rightArrowGameObject;

    [SerializeField]
    private GameObject leftArrowGameObject;

    [SerializeField]
    private QuestTreeMapStageButton nextStageButton;

    [SerializeField]
    private QuestTreeMapStageButton previousStageButton;

    [SerializeField]
    private QuestTreeMapUIStageInfo stageInfo;

    [SerializeField]
    private QuestTreeMapTabRoot tabRoot;

    private QuestTreeMapPlayerPlate playerPlate;
    private QuestTreeMapStage stage;

    private System.Action<QuestTreeMapStageButton> onPressedStageButton;
    private System.Action<QuestTreeMapGenre.QuestGenreType> onPressedTab;

    #region property
    public GameObject RightArrow {
        get {
            return rightArrowGameObject;
        }
    }

    public GameObject LeftArrow {
        get {
            return leftArrowGameObject;
        }
    }

    private QuestTreeMapGenre.QuestGenreType GenreType {
        get { return stage.GenreType; }
    }

    private int StageNum {
        get { return stage.Num; }
    }
    #endregion

    protected override void OnSingletonAwake() {
        // Both arrows start hidden; the stage controller passes these objects on through the map
        // controller's SetScrollArrows.
        rightArrowGameObject.SetActive(false);
        leftArrowGameObject.SetActive(false);
    }

    protected override void OnSingletonDestroy() {
        // The group name is shared with QuestTreeMapTabContainer.Create, which instantiates its
        // container inside the same group.
        UIManager.ClearGroup(UIGroupName);
    }

    #region create instance
    public static QuestTreeMapUIBehaviour Create(System.Action<QuestTreeMapStageButton> onPressedStageButton, System.Action<QuestTreeMapGenre.QuestGenreType> onPressedTab) {
        UIManager.BeginGroup(UIGroupName);
        QuestTreeMapUIBehaviour instance = null;
        GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Quest/quest_tree_map_ui.prefab", LAYER);
        instance = go.GetComponent<QuestTreeMapUIBehaviour>();
        UIManager.EndGroup();

        instance.onPressedStageButton = onPressedStageButton;
        instance.onPressedTab = onPressedTab;

        return instance;
    }
    #endregion

    public void Init(QuestTreeMapStage stage) {
        this.stage = stage;

        // Only Init sets up the tabs; ChangeStage skips this step and refreshes the stage info,
        // badges and buttons.
        tabRoot.Init(stage.GenreType, HandlerOnPressedTab);

        tabRoot.UpdateAllBadgeNum(stage);

        stageInfo.Init(stage);

        nextStageButton.Init(stage, HandlerOnPressedStageButton);
        previousStageButton.Init(stage, HandlerOnPressedStageButton);
    }

    public void ChangeStage(QuestTreeMapStage stage) {
        this.stage = stage;

        stageInfo.Init(stage);
        tabRoot.UpdateAllBadgeNum(stage);

        nextStageButton.Init(stage, HandlerOnPressedStageButton);
        previousStageButton.Init(stage, HandlerOnPressedStageButton);
    }

    public void Show() {
        nextStageButton.Show();
        previousStageButton.Show();
        // Badges are recomputed on each Show from the current stage and the locally stored stage
        // numbers.
        tabRoot.UpdateAllBadgeNum(stage);
    }

    public void Hide() {
        nextStageButton.Hide();
        previousStageButton.Hide();
    }

    public void PlayStageClearEffect(System.Action callback) {
        // Only the next stage button plays the clear effect and receives the callback.
        nextStageButton.PlayStageClearEffect(callback);
    }

    public void MaskAllStageButton(bool isMask) {
        nextStageButton.Mask(isMask);
        previousStageButton.Mask(isMask);
    }

    public void MaskAllTabWithout(QuestTreeMapGenre.QuestGenreType genreType) {
        tabRoot.MaskAllWithout(genreType);
    }

    public void MaskTab(QuestTreeMapGenre.QuestGenreType genreType) {
        tabRoot.Mask(genreType);
    }

    public void MaskTabs(IEnumerable<QuestTreeMapGenre.QuestGenreType> genreTypes) {
        foreach (QuestTreeMapGenre.QuestGenreType type in genreTypes) {
            tabRoot.Mask(type);
        }
    }

    public void UnmaskTab(QuestTreeMapGenre.QuestGenreType genreType) {
        tabRoot.Unmask(genreType);
    }

    public void MaskAllTab() {
        tabRoot.MaskAll();
    }

    public void UnmaskAllTab() {
        tabRoot.UnmaskAll();
    }

    /// <summary>
    /// The button type is dropped; the handler gets only the button, which carries the destination
    /// in NavigateStageNum.
    /// </summary>
    public void HandlerOnPressedStageButton(QuestTreeMapStageButton stageButton, QuestTreeMapStageButton.ButtonType buttonType) {
        if (onPressedStageButton != null) {
            onPressedStageButton(stageButton);
        }
    }

    public void HandlerOnPressedTab(QuestTreeMapGenre.QuestGenreType genreType) {
        // The null checks let presses pass silently when the caller gave no handler.
        if (onPressedTab != null) {
            onPressedTab(genreType);
        }
    }
}
