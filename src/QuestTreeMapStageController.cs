/*
 * Drives the quest tree map screen. Create builds the map camera and panel and picks up its
 * QuestTreeMapController. Init loads a genre's stage into the map, and ShowUI lazily builds the
 * overlay UI with two handlers defined here. Pressing a stage button or a tab picks a focus
 * column, masks the controls and asks QuestConnector for the stage detail; its callback swaps the
 * stage, rebuilds the UI and restores the masks. The genre and stage fields hold the current
 * selection and are rewritten by those handlers.
 */
using UnityEngine;
using System;

public class QuestTreeMapStageController : SingletonBase <QuestTreeMapStageController> {
    public static readonly string UI_GROUP_NAME = "quest_tree_map";
    public static readonly string CAMERA_LAYER_NAME = "scroll_00";
    public static readonly int CAMERA_DEPTH = 15;

    private QuestTreeMapController mapController;
    private QuestTreeMapUIBehaviour mapUiBehaviour;

    private QuestTreeMapGenre genre;
    private QuestTreeMapStage stage;

    #region property
    public QuestTreeMapController MapController {
        get { return mapController; }
    }

    public QuestTreeMapStage CurrentStage {
        get { return stage; }
    }
    #endregion

    #region create
    public static QuestTreeMapStageController Create() {
        QuestTreeMapStageController instance = null;
        // The map panel is instantiated on this camera's layer, and BeginGroup and EndGroup
        // enclose it in the quest_tree_map UI group.
        UIManager.CreateCamera(CAMERA_LAYER_NAME, CAMERA_DEPTH);
        UIManager.BeginGroup(UI_GROUP_NAME);

        //マップ本体（描画もscroll_00レイヤで描画）
        instance = UIManager.InstantiatePanel(
            "Assets/Resources/Prefabs/Quest/quest_tree_map.prefab", CAMERA_LAYER_NAME).GetComponent<QuestTreeMapStageController>();

        UIManager.EndGroup();

        instance.mapController = instance.gameObject.GetComponent<QuestTreeMapController>();

        return instance;
    }
    #endregion

    public void Init(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int focusColumn) {
        genre = NewQuestTreeMapDataModel.Instance.GetGenre(genreType);
        stage = genre.GetStage(stageNum);
        mapController.Init(stage, focusColumn);
    }

    public void ShowUI() {
        // The UI is built once and reused; later calls only re-initialize it with the current
        // stage.
        if (mapUiBehaviour == null) {
            mapUiBehaviour = QuestTreeMapUIBehaviour.Create(HandlerOnPressedStageButton, HandlerOnPressedTab);
        }

        mapUiBehaviour.Init(stage);
        mapUiBehaviour.Show();

        //スクロールの矢印指定
        mapController.SetScrollArrows(mapUiBehaviour.LeftArrow, mapUiBehaviour.RightArrow);
    }

    private void HideUI() {
        if (mapUiBehaviour != null) {
            mapUiBehaviour.Hide();
        }
    }

    public void UpdateMapView() {
        mapController.UpdateView();
    }

    public void PlayStageClearUIEffect(System.Action callback = null) {
        mapUiBehaviour.PlayStageClearEffect(callback);
    }

    private void ChangeGenre(QuestTreeMapGenre.QuestGenreType genreType, int stageNum, int focusColumn) {
        genre = NewQuestTreeMapDataModel.Instance.GetGenre(genreType);
        stage = genre.GetStage(stageNum);

        ChangeStage(stage, focusColumn);
    }

    /// <summary>
    /// Reloads the map columns, then the UI's stage info, buttons and badges for the given stage,
    /// leaving the tabs' own setup alone.
    /// </summary>
    private void ChangeStage(QuestTreeMapStage stage, int focusColumn) {
        mapController.Init(stage, focusColumn);
        mapUiBehaviour.ChangeStage(stage);
    }

    private void HandlerOnPressedStageButton(QuestTreeMapStageButton stageButton) {
        // The destination stage replaces the stage field immediately, so CurrentStage already
        // reports it during the fade and the request.
        int stageNum = stageButton.NavigateStageNum;

        //移動先のステージ取得
        stage = genre.GetStage(stageNum);
        int? focusColumn = null;

        if (stage.IsCleared) {
            //クリアしている場合は一番上のルートの左から調べていって一番最初に報酬を受け取っていないセルを探す（上、下の順）
            QuestTreeMapRoot upperRoot = stage.CellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Upper);
            focusColumn = SearchFocusColumnNumByRoot(upperRoot);

            if (!focusColumn.HasValue) {
                QuestTreeMapRoot bottomRoot = stage.CellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Bottom);
                focusColumn = SearchFocusColumnNumByRoot(bottomRoot);
            }

            //見つからない場合は一番後ろ
            if (!focusColumn.HasValue) {
                focusColumn = stage.CellMatrix.Column;
            }
        } else {
            //未クリアのステージ
            focusColumn = QuestTreeMapLocalStrage.GetLastAccessFocusColumn(genre.Type, stageNum);
        }

        // Tabs, stage buttons and map columns stay masked until the detail request answers.
        mapUiBehaviour.MaskAllTab();
        mapUiBehaviour.MaskAllStageButton(true);
        mapController.MaskAllColumn();

        // This runs whatever the success flag says; it unmasks all tabs and then re-masks each one
        // listed in CurrentMaskTabTypeList.
        System.Action<bool> onFinished = (bool success) => {
            ChangeStage(stage, focusColumn.Value);
            ShowUI();

            mapUiBehaviour.UnmaskAllTab();
            foreach (QuestTreeMapGenre.QuestGenreType type in QuestMain.Instance.CurrentMaskTabTypeList) {
                mapUiBehaviour.MaskTab(type);
            }
            mapUiBehaviour.MaskAllStageButton(false);

            //画面復帰
            Fade.Start(Color.clear, 0.2f);

        };

        System.Action onDoneFadeOut = null;
        // The variable is declared before assignment so the lambda can pass itself to
        // RemoveDoneDelegate and run only once per press.
        onDoneFadeOut = () => {
            Fade.RemoveDoneDelegate(onDoneFadeOut);

            //非表示にして
            HideUI();

            //移動先のクエストの情報を取得
            QuestConnector.Instance.GetQuestTreeMapDetail(genre.Type, stageButton.NavigateStageNum, focusColumn.Value, true, onFinished);
        };

        Fade.SetDoneDelegate(onDoneFadeOut);
        // The screen goes black over 0.1 seconds before the UI is hidden and the request is sent;
        // onFinished fades back over 0.2 seconds.
        Fade.Start(Color.black, 0.1f);
    }

    private void HandlerOnPressedTab(QuestTreeMapGenre.QuestGenreType genreType) {
        // Tab presses are ignored until QuestMain reports that its first connection is finished.
        if (!QuestMain.Instance.IsCompletedFirstConnection) {
            return;
        }

        mapUiBehaviour.MaskAllTab();
        mapController.MaskAllColumn();
        mapUiBehaviour.MaskAllStageButton(true);

        HideUI();

        //世界マップ上で使用するプレイヤープレートをここで削除しておく 
        //ダイレクトにユーザーアイコンを使っているのでメモリリークが発生します
        //destroyはプレートの自壊ディレイを切っているので即時実行
        if (QuestTreeMapPlayerPlate.Instance != null) {
            QuestTreeMapPlayerPlate.Instance.CellBehaviour.RemovePlayerPlate();
        }

        genre = NewQuestTreeMapDataModel.Instance.GetGenre(genreType);

        // An unknown genre returns here with the tabs, columns and stage buttons still masked.
        if (genre == null) {
            return;
        }

        //移動先のステージ取得
        int stageNum = genre.ArrivalStageNum;
        // A tab opens the genre's ArrivalStageNum stage; the focus column is chosen the same way
        // as for a stage button.
        stage = genre.GetStage(stageNum);
        int? focusColumn = null;

        if (stage.IsCleared) {
            //クリアしている場合は一番上のルートの左から調べていって一番最初に報酬を受け取っていないセルを探す（上、下の順）
            QuestTreeMapRoot upperRoot = stage.CellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Upper);
            focusColumn = SearchFocusColumnNumByRoot(upperRoot);

            if (!focusColumn.HasValue) {
                QuestTreeMapRoot bottomRoot = stage.CellMatrix.GetRootInfoByRootType(QuestTreeMapRoot.RootType.Bottom);
                focusColumn = SearchFocusColumnNumByRoot(bottomRoot);
            }

            //見つからない場合は一番後ろ
            if (!focusColumn.HasValue) {
                focusColumn = stage.CellMatrix.Column;
            }
        } else {
            //未クリアのステージ
            focusColumn = QuestTreeMapLocalStrage.GetLastAccessFocusColumn(genreType, stageNum);
        }

        System.Action<bool> onFinished = (bool success) => {
            // Only a successful request switches the genre, stores the stage and column as the
            // last access and unmasks the controls; on failure they stay masked and hidden.
            if (success) {
                ChangeGenre(genreType, stageNum, focusColumn.Value);
                QuestTreeMapLocalStrage.SaveLastAccessQuest(genreType, stageNum, focusColumn.Value);
                ShowUI();

                mapUiBehaviour.UnmaskAllTab();
                foreach (QuestTreeMapGenre.QuestGenreType type in QuestMain.Instance.CurrentMaskTabTypeList) {
                    mapUiBehaviour.MaskTab(type);
                }
                mapUiBehaviour.MaskAllStageButton(false);
            }
        };

        QuestConnector.Instance.GetQuestTreeMapDetail(genreType, stageNum, focusColumn.Value, true, onFinished);
    }


    /// <summary>
    /// Walks the root's cells in the dictionary's enumeration order and returns the key of the
    /// first cell that has a quest and is either not completed, or completed without its prize
    /// received; cells without a quest are skipped. For example, with column 1 completed and
    /// received and column 2 completed but not received, the result is 2. A null root or no match
    /// gives null.
    /// </summary>
    private int? SearchFocusColumnNumByRoot(QuestTreeMapRoot root) {
        int? column = null;

        if (root != null ) {
            foreach (var pair in root.ColumnToQuestTreeMapCellDict) {
                if (pair.Value.Quest != null) {
                    if (!pair.Value.IsCompleted) {
                        column = pair.Key;
                        break;

                    } else if (!pair.Value.IsReceivedPrize) {
                        column = pair.Key;
                        break;
                    }
                }
            }
        }

        return column;
    }

}
