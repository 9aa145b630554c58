/*
 * Shows the rule window for one war schedule. Create instantiates the prefab inside a UI group,
 * and Init fills in either a final-battle banner or the two-nation panel, plus the rule image, the
 * rule text and the main button's label and click handler, all chosen from the schedule. The main
 * button either asks to cancel an entry or calls WarSelectionUi.OnClickWarJoin, whose result
 * status leads to entry confirmation, cancellation, the area selector, a direct grid area decision
 * or a move to the field map. m_CloseDelegate is shared state that ClosedWindow runs and clears,
 * and the grid path clears it before the scene is replaced. The prize window and the area selector
 * hide this window and get a callback that shows it again.
 */
using UnityEngine;

using System;


public class WarSelectionRule : SingletonBase<WarSelectionRule> {
    /// <summary>
    /// Holds the widgets for one side of the nation panel; m_NationInfo needs at least two entries,
    /// because Init fills slots 0 and 1.
    /// </summary>
    [Serializable]
    private class NationInfo {
#pragma warning disable 0414 // 値が割り当てられているが使用されていません。
        [SerializeField] private string name = null; // Inspector表示用文字列
#pragma warning restore 0414 // 値が割り当てられているが使用されていません。
        public UITexture NationEmblem = null; // 国家のエンブレム
        public UITexture NationFace = null; // 国家の顔
        public UILabel NationName = null; // 国家名
        public UISprite DefenseMark = null; // 防衛部隊のマーク
        /// <summary>
        /// Init calls SetColor with the side's nation id on every NationColored component found
        /// under this object.
        /// </summary>
        public GameObject ColNations = null; // 国家による色 NationColoredによって設定されているGameObject
    }

    /*--  Field  --*/
    private const string c_DefaultImg = "rule_img_default.png";
    [SerializeField] private WindowBase m_Window = null; // WindowBase
    /// <summary>
    /// Slot 0 gets list entry 1 when that entry is the player's nation, and list entry 0 otherwise.
    /// </summary>
    [SerializeField] private NationInfo[] m_NationInfo = null; // 国家情報 0=自軍 1=敵軍の順

    /// <summary>
    /// Only one of the banner and the nation panel is active; Init picks the banner whenever
    /// BattleEntryInfo.rule_banner_id is non-empty.
    /// </summary>
    [SerializeField] private GameObject m_ObjFinalBanner = null;    // 最終決戦報酬バナー
    [SerializeField] private GameObject m_ObjNationPanel = null;    // 所属国陣営

    // ボタン
    private enum SortieButtonName {
        /// <summary>
        /// Member names are used verbatim as sprite names through Enum.GetName, so renaming a
        /// member changes which sprite the button shows.
        /// </summary>
        slc_entry_label_remove, // ”参加できる作戦を削除する”
        slc_entry_label_noentry, // ”もう参加できない”
        slc_entry_label_entry, // ”作戦に参加する”
        slc_entry_label_go, // ”戦場へ行く”
    }
    [SerializeField] private UISprite m_SprBtnLabel = null;
    // 報酬リストへ移動するボタン
    [SerializeField] private UIEventListener m_BtnPrize = null;
    // 参加するボタン
    [SerializeField] private UIEventListener m_BtnSelect = null;
    [SerializeField] private UITexture m_TexRuleImage = null;
    [SerializeField] private UILabel m_TxtTitle = null;
    [SerializeField] private UILabel m_TxtRule = null;

    private System.Action m_CloseDelegate = null; // 閉じられた際に呼ばれるデリゲート
    private SSvWarSelectionLevelSelectSchedule m_Schedule = null; // スケジュール

    /*--  Method  --*/
    protected override void OnSingletonAwake()
    {
    }

    /// <summary>
    /// The close delegate runs here only if ClosedWindow has not already run it; onClickOk clears
    /// it first to skip that callback before switching scenes.
    /// </summary>
    protected override void OnSingletonDestroy() {
        if(m_CloseDelegate != null) {
            m_CloseDelegate();
        }

        // Uses the same group name as the BeginGroup/EndGroup pair in Create.
        UIManager.ClearGroup("war_selection_rule_window");
    }

    /// <summary>
    /// オブジェクト生成処理
    /// </summary>
    public static bool Create(SSvWarSelectionLevelSelectSchedule sche, System.Action closeDelegate) {
        // A second Create while a window exists returns false without calling closeDelegate.
        if(Instance != null) { return false; } // 生成済みかどうか

        UIManager.BeginGroup("war_selection_rule_window");
        UIManager.Instantiate("Assets/Resources/Prefabs/WarSelection/Information/ui_rule.prefab", "ui_fore");
        UIManager.EndGroup();
        // Init is called on Instance, so the instantiated prefab's component must have become
        // Instance during the Instantiate call.
        Instance.Init(sche, closeDelegate);

        return true;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init(SSvWarSelectionLevelSelectSchedule sche, System.Action closeDelegate) {
        m_Schedule = sche;
        m_CloseDelegate = closeDelegate;

        // ボタンにデリゲートをセット
        m_Window.CloseButtonDelegate = OnClickClose;
        // Closing the window triggers ClosedWindow, which runs the caller's close delegate and
        // destroys this object.
        m_Window.OpenedDelegate = OpenedWindow;
        m_Window.ClosedDelegate = ClosedWindow;

        // The banner check reads the shared BattleEntryInfo, not sche. The image name is the id
        // plus '.png', so id 'b1' loads 'b1.png'.
        if(WarSelectionUi.Instance.DataModel.BattleEntryInfo.rule_banner_id.Length > 0){
            m_ObjFinalBanner.SetActive(true);
            m_ObjNationPanel.SetActive(false);
            TextureLoader.Set(m_ObjFinalBanner.GetComponent<UITexture>(),
                TextureUtil.Path.WAR_RULE,
                WarSelectionUi.Instance.DataModel.BattleEntryInfo.rule_banner_id + ".png"
            );
        }else{
            m_ObjNationPanel.SetActive(true);
            m_ObjFinalBanner.SetActive(false);

            // 国家情報をセットする
            int[] nationOrder = new int[] { 0, 1 };

            // With fewer than two entry nations the panel is still shown, but its widgets keep
            // what the prefab set.
            if(sche.entry_nation_list.Length > 1) {
                // nationOrder maps a panel slot to a list index; if entry 1 is the player's nation
                // it becomes {1,0}, so slot 0 shows entry 1.
                if(sche.entry_nation_list[1].nation_id == PlayerContext.nationID) {
                    nationOrder = new int[] { 1, 0 };
                }

                for(int index = 0; index < 2; index++) {
                    // The emblem file is the fixed prefix followed by the nation base data id, so
                    // id 3 would give 'em_ic_900003.png'.
                    TextureLoader.Set(m_NationInfo[index].NationEmblem,
                        TextureUtil.Path.NATION_ICON,
                        "em_ic_90000" + DataContext.GetNationBaseData(sche.entry_nation_list[nationOrder[index]].nation_id).id + ".png"
                    );

                    // The face file is the face data's cl_pic_fc with 's' appended, so 'abc' loads
                    // 'abcs.png'.
                    string faceId = DataContext.GetNationFaceBaseData(sche.entry_nation_list[nationOrder[index]].face_id).cl_pic_fc;
                    TextureLoader.Set(m_NationInfo[index].NationFace,
                        TextureUtil.Path.CHARA_FCS,
                        faceId + "s.png"
                    );

                    // The name lookup uses both nation_id and nation_detail_id, while the emblem
                    // lookup uses nation_id alone.
                    m_NationInfo[index].NationName.text = DataContext.GetNationBaseData(sche.entry_nation_list[nationOrder[index]].nation_id, sche.entry_nation_list[nationOrder[index]].nation_detail_id).name;
                    NationColored[] componens = m_NationInfo[index].ColNations.GetComponentsInChildren<NationColored>();
                    if (componens != null) {
                        foreach (NationColored colored in componens) {
                            colored.SetColor(sche.entry_nation_list[nationOrder[index]].nation_id);
                        }
                    }
					
                    // The defense mark is shown only in the slot whose nation equals
                    // defense_nation_id; if neither nation matches, both marks are hidden.
                    m_NationInfo[index].DefenseMark.enabled = sche.defense_nation_id == sche.entry_nation_list[nationOrder[index]].nation_id;
                }
            }
        }

        /* 参加状態に応じてボタンの設定を行う */
        switch(sche.btn_state) {
        // Only CANCEL goes straight to entry cancellation; the other three states share onClickOk
        // and differ only in their label, leaving the next step to OnClickWarJoin's result. Any
        // other btn_state leaves the label and handler as the prefab set them.
        case (int)BtnState.CANCEL: // 作戦参加済みかつこの海域への参加予約済みでない場合
            m_SprBtnLabel.spriteName = Enum.GetName(typeof(SortieButtonName), SortieButtonName.slc_entry_label_remove);
            m_BtnSelect.onClick = onClickEntryCancel;
            break;
        case (int)BtnState.OK_DISABLE: // 作戦に参加できない場合
            m_SprBtnLabel.spriteName = Enum.GetName(typeof(SortieButtonName), SortieButtonName.slc_entry_label_noentry);
            m_BtnSelect.onClick = onClickOk;
            break;
        case (int)BtnState.ENTRY: // 参加予約済みかつ海域への出撃が可能でない場合
            m_SprBtnLabel.spriteName = Enum.GetName(typeof(SortieButtonName), SortieButtonName.slc_entry_label_entry);
            m_BtnSelect.onClick = onClickOk;
            break;
        case (int)BtnState.SORTIE: // 出撃が可能な場合
            m_SprBtnLabel.spriteName = Enum.GetName(typeof(SortieButtonName), SortieButtonName.slc_entry_label_go);
            m_BtnSelect.onClick = onClickOk;
            break;
        }

        // ルール画像を取得
        if(sche.rule_img_id.Equals(string.Empty)) {
            // An empty rule_img_id falls back to the default image; any other id gets '.png'
            // appended.
            TextureLoader.Set(m_TexRuleImage, TextureUtil.Path.WAR_RULE, c_DefaultImg);
        }
        else {
            TextureLoader.Set(m_TexRuleImage, TextureUtil.Path.WAR_RULE, sche.rule_img_id + ".png");
        }

        // ボタンのイベント登録
        m_BtnPrize.onClick = onClickPrize;

        m_TxtRule.text = sche.rule_body;
        m_TxtTitle.text = sche.rule_title;
    }

    /// <summary>
    /// 閉じるボタンによるオブジェクト破棄
    /// </summary>
    private void OnClickClose(GameObject go) {
        // Only blocks input here; destruction happens later in ClosedWindow, once the window has
        // closed.
        SystemFunction.DisableEvents(gameObject);
    }

    private void OpenedWindow(WindowBase win) {

    }

    private void ClosedWindow(WindowBase win) {
        // Clearing the delegate after calling it means OnSingletonDestroy, which checks the same
        // field, will not call it a second time.
        if(m_CloseDelegate != null) {
            m_CloseDelegate();
            m_CloseDelegate = null;
        }

        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// 報酬ボタンをクリックしたとき
    /// </summary>
    private void onClickPrize(GameObject go) {
        // The window stays hidden and unresponsive while the prize window is open; the onClose
        // passed below restores both.
        SystemFunction.DisableEvents(gameObject, true);
        gameObject.SetActive(false);

        System.Action onClose = () => {
            gameObject.SetActive(true);
            SystemFunction.EnableEvents(gameObject, true);
        };

        WarSelectionPrize.Create(m_Schedule, onClose);
    }

    /// <summary>
    /// 作戦に参加するボタンをクリックしたとき
    /// </summary>
    /// <param name="go"></param>
    private void onClickOk(GameObject go) {
        // Input stays off until OnClickWarJoin reports back; onAfterJoined turns it on again
        // before acting on the status.
        SystemFunction.DisableEvents(gameObject, true);

        // Used only by the grid branch. After DecideArea answers, it stores the schedule info and
        // jumps straight to the field map, with the close delegate cleared so the caller's
        // callback is skipped.
        System.Action<BattleStartPosAreaSelectResponse> _responseAction = new System.Action<BattleStartPosAreaSelectResponse>((response) => {
            PlayerContext.warInfo = response.battle_sche_info;
            // UIの削除予約を解除
            m_CloseDelegate = null;

            // マップまで一気に移動
            SceneManager.RemoveScene("war_selection_rule_window");
            SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
        });

        // 作戦参加を試みる
        System.Action<WarSelectionUi.RetStatus> onAfterJoined = (stat) => {
            SystemFunction.EnableEvents(gameObject, true);

            // ENTRY and ENTRY_CANCEL reuse the same confirm-dialog handlers that the buttons use.
            switch (stat) {
                case WarSelectionUi.RetStatus.ENTRY: // 参加予約
                    onClickEntry(go);
                    break;
                case WarSelectionUi.RetStatus.ENTRY_CANCEL: // 参加予約キャンセル
                    onClickEntryCancel(go);
                    break;
                case WarSelectionUi.RetStatus.AREA_SELECT: // 海域選択
                    
					// MAP and any unlisted rule open the area selector; only GRID skips it and
					// decides area index 0 directly for begin_info.battle_id.
					if(m_Schedule.battle_rule == (int)BattleMode.MAP){ //バトルマップ
						onClickSortie(go);
					}else if(m_Schedule.battle_rule == (int)BattleMode.GRID){ //バトルグリッド
						WarSelectionMain.Instance.DataModel.DecideArea(m_Schedule.begin_info.battle_id, 0, _responseAction, null);
					}else{
						onClickSortie(go);
					}
                    
                    break;
                case WarSelectionUi.RetStatus.MOVE_FIELD:
                    // Closes the level-select window too if it exists, then this window, whose
                    // ClosedWindow runs the close delegate before the scene changes.
                    if(WarSelectionLevelSelectWindow.Instance != null) {
                        WarSelectionLevelSelectWindow.Instance.Window.Close();
                    }
                    m_Window.Close();
                    SeManager.PlaySE(SeManager.SE_ID.SE023);

                    // マップに遷移
                    SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
                    break;
                case WarSelectionUi.RetStatus.NOT_SORTIE:
                    // The dialog shows the schedule's own btn_mes text.
                    SimpleDialog.Open(m_Schedule.btn_mes, "overlay", null, null, null, null);
                    break;
                default:
                    break;
            }
        };
      
        WarSelectionUi.Instance.OnClickWarJoin(m_Schedule, onAfterJoined);
    }

    /// <summary>
    ///  作戦予約をクリックしたとき
    /// </summary>
    private void onClickEntry(GameObject go) {
        // Runs only if the player confirms the dialog opened at the end of this method.
        System.Action onAfterEntryYes = () => {
            System.Action<BattleEntryResponse> _responseAction = new System.Action<BattleEntryResponse>((response) => {
                // A null response is ignored, and the window stays open.
                if(response != null) {
                    PlayerContext.warInfo = response.battle_sche_info;
                    SeManager.PlaySE(SeManager.SE_ID.SE011);
                    // The completion dialog appears only when is_battle_now is 0. Its text key
                    // ends with the suffix GetNation returns for the player's nation.
                    if (m_Schedule.is_battle_now == 0) {
                        OperatorDialog.Open(Localization.instance.Get("WAR_SELECT_ENTRY_MESSAGE_" + GetNation(PlayerContext.nationID)), "overlay", null, null, null, null, DataContext.GetNationBaseData(PlayerContext.nationID).navi_chara_id_btl, Localization.instance.Get("WAR_SELECT_ENTRY_COMPLETE"));
                    }
                    // Each list replaces the shared data model's copy only when the response
                    // carries it; view_date is replaced only when it is non-empty.
                    if(response.calender_list != null) {
                        WarSelectionUi.Instance.DataModel.CalenderArray = response.calender_list;
                    }
                    if(response.view_date.Length > 0) {
                        WarSelectionUi.Instance.DataModel.BattleEntryInfo.view_date = response.view_date;
                    }
                    if(response.nation_id != null) {
                        WarSelectionUi.Instance.DataModel.BattleEntryInfo.nation_id = response.nation_id;
                    }
                    if(response.level_list != null) {
                        WarSelectionUi.Instance.DataModel.BattleEntryInfo.level_list = response.level_list;
                    }
                    WarSelectionUi.Instance.DataModel.sortie_fullscale = response.sortie_fullscale;
                    WarSelectionUi.Instance.DataModel.sortie_limited = response.sortie_limited;

                    // Refreshes the main list and the level list before closing, so both show the
                    // new entry.
                    WarSelectionUi.Instance.ViewUpdate(isList: true);
                    WarSelectionLevelSelectWindow.UpdateList();

                    m_Window.Close();
                }
            });
            // すでに開始
            if (m_Schedule.is_battle_now == 1) {
                SeManager.PlaySE(SeManager.SE_ID.SE011);
                onClickSortie(go);
                return;
            }
            int sche_uniq_id = m_Schedule.sche_uniq_id;
            // The difficulty comes from the level list entry at the level-select window's selected
            // tab, so that window must still exist when the player confirms.
            int difficulty_id = WarSelectionMain.Instance.DataModel.BattleEntryInfo.level_list[WarSelectionLevelSelectWindow.Instance.SelectedTab].sche_level_idx;
            // A schedule without begin_info sends battle id 0.
            int battle_id = m_Schedule.begin_info != null ? m_Schedule.begin_info.battle_id : 0;
            WarSelectionMain.Instance.DataModel.EnterWar(sche_uniq_id, difficulty_id, battle_id, _responseAction);
        };

        // Picks the entry or sortie text by whether the battle has started, then fills in the
        // selected level's minimum and maximum; for example, 10 and 20 turn
        // 'Lv[VALUE_01]-[VALUE_02]' into 'Lv10-20'.
        string message = Localization.instance.Get((m_Schedule.is_battle_now == (int)IsBattleNow.NOT_STARTED)?"WAR_SELECT_BATTLE_ENTRY":"WAR_SELECT_BATTLE_SORTIEA").Replace("[VALUE_01]", WarSelectionMain.Instance.DataModel.BattleEntryInfo.level_list[WarSelectionLevelSelectWindow.Instance.SelectedTab].level_min.ToString()).Replace("[VALUE_02]", WarSelectionMain.Instance.DataModel.BattleEntryInfo.level_list[WarSelectionLevelSelectWindow.Instance.SelectedTab].level_max.ToString());

        ConfirmDialog.Open(message, "overlay", null, null, null, onAfterEntryYes, null);
    }

    /// <summary>
    /// 作戦参加キャンセルボタンを押したとき
    /// </summary>
    private void onClickEntryCancel(GameObject go) {
        // With no schedule, no dialog opens.
        if(m_Schedule == null) {
            return;
        }

        System.Action onAfterCancel = () => {
            // Applies the response to the shared data model the same way the entry handler does,
            // then refreshes both lists and closes this window.
            System.Action<BattleEntryCancelResponse> _responseAction = new System.Action<BattleEntryCancelResponse>((response) => {
                PlayerContext.warInfo = response.battle_sche_info;
                if(response.calender_list != null) {
                    WarSelectionUi.Instance.DataModel.CalenderArray = response.calender_list;
                }
                if(response.view_date.Length > 0) {
                    WarSelectionUi.Instance.DataModel.BattleEntryInfo.view_date = response.view_date;
                }
                if(response.nation_id != null) {
                    WarSelectionUi.Instance.DataModel.BattleEntryInfo.nation_id = response.nation_id;
                }
                if(response.level_list != null) {
                    WarSelectionUi.Instance.DataModel.BattleEntryInfo.level_list = response.level_list;
                }
                WarSelectionUi.Instance.DataModel.sortie_fullscale = response.sortie_fullscale;
                WarSelectionUi.Instance.DataModel.sortie_limited = response.sortie_limited;

                WarSelectionUi.Instance.ViewUpdate(isList: true);
                WarSelectionLevelSelectWindow.UpdateList();
                m_Window.Close();
            });

            int sche_uniq_id = m_Schedule.sche_uniq_id;
            // Uses the same selected-tab lookup as onClickEntry, so the level-select window must
            // still exist.
            int difficulty_id = WarSelectionMain.Instance.DataModel.BattleEntryInfo.level_list[WarSelectionLevelSelectWindow.Instance.SelectedTab].sche_level_idx;
            WarSelectionMain.Instance.DataModel.CancelWar(sche_uniq_id, difficulty_id, _responseAction);
        };

        string message = Localization.instance.Get("WAR_SELECT_BATTLE_ENTRY_CANCEL");
        ConfirmDialog.Open(message, "overlay", null, null, null, onAfterCancel, null);
    }

    /// <summary>
    /// 出撃ボタンを押したとき
    /// </summary>
    private void onClickSortie(GameObject go) {
        SystemFunction.DisableEvents(gameObject, true);

        System.Action onClose = () => {
            gameObject.SetActive(true);
            SystemFunction.EnableEvents(gameObject, true);
        };
        // The selector is loaded additively; this window is hidden only after the selector is
        // loaded, and onClose shows it again.
        GameObject window = SceneManager.LoadAdditive("war_selection_area_selector_window");
        WarSelectionAreaSelectorWindow warSel = window.GetComponent<WarSelectionAreaSelectorWindow>();
        // 出撃海域選択ダイアログを開く前にこの画面は隠しておく
        gameObject.SetActive(false);
        warSel.Initialize(m_Schedule, WarSelectionMain.Instance.DataModel, onClose);
    }

    /// <summary>
    /// Maps a nation id to the suffix of the WAR_SELECT_ENTRY_MESSAGE_ key; an unknown id gives an
    /// empty suffix, so the bare key prefix is looked up.
    /// </summary>
    private string GetNation(int id) {
        switch(id) {
            case 1010: return "EFSF";
            case 1020: return "ZEON";
            case 1030: return "OMNI";
            case 1040: return "ZAFT";
            default: return string.Empty;
        }
    }
}
