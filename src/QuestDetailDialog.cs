/*
 * Shows the quest detail modal and wires its buttons. Three factory methods instantiate the same
 * prefab, call InitEvent to fetch each button's UIEventListener, attach their own handlers and
 * fill the view. Open(cell) works from a quest tree map cell, OpenFromBattlefield from a quest on
 * the battlefield, and Open(quest) from a bare SSvQuest. Each view setup picks one right-bottom
 * button state and one bottom button state, then fills the prize list and the condition slots. The
 * destination field, where 100 means no destination, is passed on when the go-to-destination
 * button is clicked, and the dialog then closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestDetailDialog : ModalDialog
{
    // ローカライズキー
    private const string DESTINATION_BTN_LOCALIZE_KEY_NORMAL = "QUEST_BTN_DEST_NORMAL";
    private const string DESTINATION_BTN_LOCALIZE_KEY_PREFIX = "QUEST_BTN_DEST_";
    private const string DIALOG_LABEL_PRIZE_LOCALIZE_KEY = "QUEST_DIALOG_LABEL_PRIZE";

    private const string DIALOG_LAYER_NAME = "ui_fore";
    /// <summary>
    /// Layer for the dialogs and windows that OpenFromBattlefield opens on top of this one.
    /// </summary>
    public const string ALLIANCE_MEMBER_LAYER = "overlay";

    public QuestTreeMapCell Cell { get; private set; }
    public SSvQuest Quest { get; private set; }
    public SSvQuestTreeMapCellState State { get; private set; }
    public string Title { get; private set; }
    public string Description { get; private set; }
    public int BeginSkitId { get; private set; }
    public int EndSkitId { get; private set; }
    public int QuestIconState { get; private set; }

    /// <summary>
    /// Maps the current right-bottom state to its button. Both reward states share one button, and
    /// None yields null.
    /// </summary>
    public GameObject RightButtonGameObject
    {
        get
        {
            switch (currentRightBottomButtonType)
            {
                case RightBottomButtonType.ReceiveRewardOff:
                case RightBottomButtonType.ReceiveRewardOn:
                    return btnReceiveReward;
                case RightBottomButtonType.GoToBattleField:
                case RightBottomButtonType.GoToDestination:
                    return btnGoToDestination;
                case RightBottomButtonType.EmergencyLeave:
                    return btnEmergencyLeave;
                case RightBottomButtonType.None:
                default:
                    return null;
            }
        }
    }

    public GameObject CloseButton
    {
        get
        {
            return btnClose;
        }
    }

    public List<SSvMemberInQuest> AllianceMemberList { get; private set; }

    /// <summary>
    /// 100 is the value this class treats as no destination. SetView(cell) copies the cell's value,
    /// Open(quest) copies the quest's, and the go-to-destination handler passes it on.
    /// </summary>
    private int destination = 100;

    // 表示要素（コンポーネント系）
    [SerializeField]
    private UILabel titleUiLabel;
    [SerializeField]
    private UILabel prizeUiLabel;
    [SerializeField]
    private UILabel bottomBtnLabel;

    [SerializeField]
    private GameObject btnGoToDestination;
    [SerializeField]
    private GameObject btnClose;
    [SerializeField]
    private GameObject btnShowMember;
    [SerializeField]
    private GameObject btnReceiveReward;
    [SerializeField]
    private GameObject btnConversation;
    [SerializeField]
    private GameObject btnEmergencyLeave;
    [SerializeField]
    private GameObject btnBottom;

    /// <summary>
    /// These public listeners are null until InitEvent runs, so each factory calls it before
    /// subscribing to them.
    /// </summary>
    [HideInInspector]
    public UIEventListener closeEvent;

    [HideInInspector]
    public UIEventListener showMemberEvent;

    [HideInInspector]
    public UIEventListener getRewardEvent;

    [HideInInspector]
    public UIEventListener conversationEvent;

    [HideInInspector]
    public UIEventListener emergencyLeaveEvent;

    [HideInInspector]
    public UIEventListener bottomEvent;

    // 条件リスト
    [SerializeField]
    private Transform[] conditionPanelPlaceArray;
    [SerializeField]
    private GameObject conditionPanelPrefab;

    // 報酬リスト
    [SerializeField]
    private UIGrid prizeListContainer;

    /// <summary>
    /// Set by SetBottomRightButton and read by RightButtonGameObject.
    /// </summary>
    private RightBottomButtonType currentRightBottomButtonType;
    private UIEventListener goToDestinationEvent;

    /// <summary>
    /// Of the three move callbacks, only this one is handed to QuestSceneDest when moving to a
    /// destination.
    /// </summary>
    private Action<QuestDetailDialog> onMovedToSingleWar;
    public Action<QuestDetailDialog> OnMovedToSingleWar
    {
        get
        {
            return onMovedToSingleWar;
        }
        set
        {
            onMovedToSingleWar = value;
        }
    }

    private Action<QuestDetailDialog> onMovedToDailyWar;
    public Action<QuestDetailDialog> OnMovedToDailyWar
    {
        get
        {
            return onMovedToDailyWar;
        }
        set
        {
            onMovedToDailyWar = value;
        }
    }

    private Action<QuestDetailDialog> onMovedToWar;
    public Action<QuestDetailDialog> OnMovedToWar
    {
        get
        {
            return onMovedToWar;
        }
        set
        {
            onMovedToWar = value;
        }
    }

    /// <summary>
    /// The opening steps run between BeginGroup and EndGroup with the same group name. InitEvent
    /// must come before the closeEvent subscription because it assigns closeEvent. When cell is
    /// null, the dialog opens with no quest state and no view content.
    /// </summary>
    public static QuestDetailDialog Open(QuestTreeMapCell cell, Action<QuestDetailDialog> onOpened, Action onClosed)
    {
        QuestDetailDialog dialog = null;

        string groupName = ModalDialog.GetGroupName();
        UIManager.BeginGroup(groupName);

        // ポップアップが開けたら、項目をセット
        Action<WindowBase> dialogOpened = wb =>
        {
            if (onOpened != null)
            {
                onOpened(dialog);
            }
        };

        Action dialogClosed = () =>
        {
            if (onClosed != null)
            {
                onClosed();
            }
        };

        // Hides the member button if it is showing, disables the dialog's events so no further
        // clicks arrive while closing, then closes.
        UIEventListener.VoidDelegate claose = go =>
        {
            // 詳細にいること前提
            if (dialog.btnShowMember != null && dialog.btnShowMember.activeInHierarchy)
            {
                dialog.btnShowMember.SetActive(false);
            }
            SystemFunction.DisableEvents(dialog.gameObject);

            dialog.Close();
        };

        dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Quest/quest_detail_dialog.prefab", DIALOG_LAYER_NAME, UIAnchor.Side.Center).GetComponent<QuestDetailDialog>();

        dialog.InitEvent();
        dialog.Window.OpenedDelegate += dialogOpened;
        dialog.closeEvent.onClick += claose;
        dialog.onClose += dialogClosed;

        dialog.OpenSelf(groupName);

        UIManager.EndGroup();

        if (cell != null)
        {
            dialog.Cell = cell;
            // SetDialogState must run first because SetView reads AllianceMemberList to decide
            // whether to show the member button.
            dialog.SetDialogState(cell);
            dialog.SetView(cell);
        }

        return dialog;
    }

    /// <summary>
    /// Builds the dialog for a quest already on the battlefield. The locals are shared by the click
    /// handlers below. members and feeds are filled when the alliance list arrives.
    /// isOpenedMemberFeedsDialog blocks a second member request while one is pending or its window
    /// is open. Every handler reads detailDialog, which is assigned after the handlers are created
    /// but before any can be clicked.
    /// </summary>
    public static QuestDetailDialog OpenFromBattlefield(
        SSvQuest quest,
        string layer,
        Action leaveAcceptDlgt,
        Action rewardAcceptDlgt)
    {
        QuestDetailDialog detailDialog = null;
        string groupName = ModalDialog.GetGroupName();
        List<SSvSocialMapUser> members = null;
        bool isOpenedMemberFeedsDialog = false;
        List<SSvSocialMapFeed> feeds = null;

        // Opens a separate leave dialog with leaveAcceptDlgt as its completion callback; this
        // detail dialog itself is not closed here.
        UIEventListener.VoidDelegate onClickedLeaveQuietButton = go =>
        {
            QuestBattlefieldLeaveDialog.Open(
                string.Empty,
                ALLIANCE_MEMBER_LAYER,
                null, // on_yes
                null, // on_no
                null, // on_closed
                leaveAcceptDlgt, // on_complete
                null); // on_connect_failed
        };

        // Events on this dialog stay disabled while the skit plays and are re-enabled only from
        // the skit's close callback.
        UIEventListener.VoidDelegate onClickedConversationButton = go =>
        {
            SystemFunction.DisableEvents(detailDialog.gameObject, true);

            int quest_id = quest.quest_id;
            int skitId_Start = quest.skit_start_id;
            int skitId_End = quest.skit_clear_id;
            Action onClosed = () =>
            {
                SystemFunction.EnableEvents(detailDialog.gameObject);
            };

            QuestSkitManager.GetAndPlaySkit(
                quest_id,
                skitId_Start,
                skitId_End,
                onClosed);
        };

        // Looks up the clicked feed's user in members, which _onGetMembers filled before the feed
        // window raising this click was created.
        Action<int> _onClickedFeed = userId =>
        {
            var userWindow = SocialMapUserWindow.Create(
                    ALLIANCE_MEMBER_LAYER);
            var dataModel = NewQuestTreeMapDataModel.Instance.SocialMapDataModel;
            var selectedUser = members.Find(user => user.user_id == userId);
            userWindow.Initialize(dataModel, selectedUser, null, true);
        };

        // Re-enables dialog events first. An empty list shows a notice instead of the feed window,
        // and the guard flag is cleared when that notice closes or fails. Otherwise one feed per
        // member is collected in member order, and the flag is cleared when the feed window
        // closes.
        Action<SSvSocialMapUser[]> _onGetMembers = _members =>
        {
            SystemFunction.EnableEvents(detailDialog.gameObject);
            if (_members.Length == 0)
            {
                Action on_closed = () =>
                {
                    isOpenedMemberFeedsDialog = false;
                };

                SimpleDialog.Open(
                    Localization.Localize("QUEST_EMERGENCY_DIALOG_BTN_NO_MEMBER"),
                    ALLIANCE_MEMBER_LAYER,
                    null, //on_open
                    null, //on_opened
                    on_closed, //on_closed
                    on_closed); //on_connect_failed
                return;
            }

            members = new List<SSvSocialMapUser>(_members);
            feeds = new List<SSvSocialMapFeed>();
            Action onClosed = () =>
            {
                isOpenedMemberFeedsDialog = false;
            };
            foreach (var member in _members)
            {
                feeds.Add(member.feed);
            }

            SocialMapFeedWindow.Create(
                feeds.ToArray(),
                ALLIANCE_MEMBER_LAYER,
                onClosed,
                _onClickedFeed);
        };

        UIEventListener.VoidDelegate onClickedShowMemberButton = go =>
        {
            // Ignores clicks while a member request or feed window is active.
            if (isOpenedMemberFeedsDialog)
            {
                return;
            }

            SystemFunction.DisableEvents(detailDialog.gameObject, true);

            Action onFailed = () =>
            {
                isOpenedMemberFeedsDialog = false;
                SystemFunction.EnableEvents(detailDialog.gameObject);
            };

            int QuestId = quest.quest_id;
            // Set before the request, so a click arriving before the response is also ignored;
            // onFailed clears it and re-enables events.
            isOpenedMemberFeedsDialog = true;
            QuestMain.Connector.GetAllianceMember(
                QuestId,
                _onGetMembers,
                onFailed);
        };

        // Events stay disabled while the confirmation is shown, and onClosed, given as the
        // confirmation's close callback, re-enables them. On yes, the reward request runs. When it
        // finishes, success or not, this dialog closes and events are re-enabled; rewardAcceptDlgt
        // runs only on success.
        UIEventListener.VoidDelegate onClickedCompleteButton = go =>
        {
            SystemFunction.DisableEvents(detailDialog.gameObject, true);

            Action onClosed = () =>
            {
                SystemFunction.EnableEvents(detailDialog.gameObject, true);
            };

            Action<bool> onCompleted = success =>
            {
                detailDialog.Close();
                onClosed();

                if (success)
                {
                    if (rewardAcceptDlgt != null)
                    {
                        rewardAcceptDlgt();
                    }
                }
            };

            Action onYes = () =>
            {
                // 成功または失敗した場合にイベントを実行する
                QuestMain.Connector.GetRewardPrize(detailDialog.Quest, onCompleted);
            };

            ConfirmDialog.Open(
                Localization.Localize("QUEST_REWARD_CONFIRM_MESSAGE"),
                ALLIANCE_MEMBER_LAYER,
                null, // on_open
                onClosed, // on_closed
                null, // on_no
                onYes, // on_yes
                null); // on_connect_failed
        };

        UIEventListener.VoidDelegate onClickedCloseButton = go =>
        {
            // 詳細にいること前提
            if (detailDialog.btnShowMember != null && detailDialog.btnShowMember.activeInHierarchy)
            {
                detailDialog.btnShowMember.SetActive(false);
            }
            SystemFunction.DisableEvents(detailDialog.gameObject);

            detailDialog.Close();
        };

        UIManager.BeginGroup(groupName);

        detailDialog = UIManager.Instantiate("Assets/Resources/Prefabs/Quest/quest_detail_dialog.prefab", layer, UIAnchor.Side.Center).GetComponent<QuestDetailDialog>();
        detailDialog.InitEvent();
        // Quest is set here because the reward handler reads detailDialog.Quest when the request
        // is sent.
        detailDialog.Quest = quest;

        detailDialog.emergencyLeaveEvent.onClick += onClickedLeaveQuietButton;
        detailDialog.conversationEvent.onClick += onClickedConversationButton;
        detailDialog.showMemberEvent.onClick += onClickedShowMemberButton;
        // Added to the sound handler that InitEvent attached, so a reward click both plays the
        // sound and opens the confirmation.
        detailDialog.getRewardEvent.onClick += onClickedCompleteButton;
        detailDialog.closeEvent.onClick += onClickedCloseButton;

        detailDialog.SetViewInBattlefield(quest);
        detailDialog.OpenSelf(groupName);
        UIManager.EndGroup();

        return detailDialog;
    }

    /// <summary>
    /// Unlike the cell overload, the group ends before OpenSelf, and closeEvent is passed to
    /// OpenSelf, so InitEvent must run before that call. destination is copied from the quest first
    /// because SetView(quest) reads it.
    /// </summary>
    public static QuestDetailDialog Open(SSvQuest quest, Action<QuestDetailDialog> onOpened, Action<QuestDetailDialog> onClosed, Action onClose)
    {
        QuestDetailDialog dialog = null;

        string groupName = ModalDialog.GetGroupName();
        UIManager.BeginGroup(groupName);
        dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Quest/quest_detail_dialog.prefab", DIALOG_LAYER_NAME).GetComponent<QuestDetailDialog>();
        UIManager.EndGroup();

        // ポップアップが開けたら、項目をセット
        Action<WindowBase> dialogOpened = wb =>
        {
            if (onOpened != null)
            {
                onOpened(dialog);
            }
        };

        Action<WindowBase> dialogClosed = wb =>
        {
            if (onClosed != null)
            {
                onClosed(dialog);
            }
        };

        Action dialogClose = () =>
        {
            if (onClose != null)
            {
                onClose();
            }
        };

        dialog.destination = quest.destination;

        dialog.Window.OpenedDelegate += dialogOpened;
        dialog.Window.ClosedDelegate += dialogClosed;
        dialog.onClose += dialogClose;
        dialog.InitEvent();

        dialog.OpenSelf(groupName, dialog.closeEvent);
        dialog.SetView(quest);

        return dialog;
    }

    /// <summary>
    /// Copies the cell's quest data into the public properties; cell.Quest is dereferenced without
    /// a check.
    /// </summary>
    private void SetDialogState(QuestTreeMapCell cell)
    {
        Quest = cell.Quest;
        State = cell.CellState;
        AllianceMemberList = cell.AllicanceMemberList;
        Title = cell.Quest.title;
        Description = cell.Quest.desc;
        BeginSkitId = cell.Quest.skit_start_id;
        EndSkitId = cell.Quest.skit_clear_id;
        QuestIconState = cell.IconState;
    }

    private void SetViewInBattlefield(SSvQuest quest)
    {
        // 基本データ関連
        titleUiLabel.text = quest.title;
        prizeUiLabel.text = Localization.Localize(DIALOG_LABEL_PRIZE_LOCALIZE_KEY);

        // 報酬:破棄ボタン
        RightBottomButtonType bottomButton =
            (quest.complete_flg != 0 && quest.prize_flg == 0) ?
            RightBottomButtonType.ReceiveRewardOn :
            RightBottomButtonType.EmergencyLeave;

        // A completed quest whose prize is not yet taken (complete_flg nonzero, prize_flg 0) gets
        // the reward button; every other state gets the leave button.
        SetBottomRightButton(bottomButton);

        // 報酬
        CreatePrizePanel(quest.prize);

        // 条件
        CreateConditionPanel(quest.condition, true);

        // The member and conversation buttons are shown unconditionally in this view.
        btnShowMember.SetActive(true);
        btnConversation.SetActive(true);
    }

    /// <summary>
    /// Chooses buttons from the cell's state. For the right-bottom button, an unopened quest gives
    /// None. An opened but incomplete quest gives GoToDestination only if its destination is not
    /// 100. A completed quest gives ReceiveRewardOn or ReceiveRewardOff depending on whether the
    /// prize was received. For example, an opened, completed battle quest with its prize taken
    /// shows the received reward button and Resortie. The same quest without the prize shows the
    /// unreceived reward button and no bottom button.
    /// </summary>
    private void SetView(QuestTreeMapCell cell)
    {
        bool isOpend = cell.IsQuestOpened;
        bool isBattleQuest = cell.IsBattleQuest;
        bool isCompleted = cell.IsCompleted;
        bool isReceivedPrize = cell.IsReceivedPrize;
        // Resortie requires all three conditions, so a non-battle quest never gets it.
        bool isCompletedAndReceivedPrize = isBattleQuest && isCompleted && isReceivedPrize;
        bool isDestinationExisted = cell.Destination != 100;
        bool hasAllianceMember = AllianceMemberList != null && AllianceMemberList.Count > 0;
        bool hasSkit = cell.IsSkitPlayable;

        destination = cell.Destination;

        // 基本データ関連
        titleUiLabel.text = cell.Quest.title;
        prizeUiLabel.text = Localization.Localize(DIALOG_LABEL_PRIZE_LOCALIZE_KEY);

        // 報酬:破棄ボタン
        RightBottomButtonType bottomButton = RightBottomButtonType.None;

        if (!isOpend)
        {
            bottomButton = RightBottomButtonType.None;
        }
        else if (!isCompleted)
        {
            if (isDestinationExisted)
            {
                bottomButton = RightBottomButtonType.GoToDestination;
            }
            else
            {
                bottomButton = RightBottomButtonType.None;
            }
        }
        else
        {
            if (!isReceivedPrize)
            {
                // 報酬ボタン(未受領時)
                bottomButton = RightBottomButtonType.ReceiveRewardOn;
            }
            else
            {
                // 報酬ボタン(受領済)
                bottomButton = RightBottomButtonType.ReceiveRewardOff;
            }
        }

        SetBottomRightButton(bottomButton);

        // 進むボタン
        BottomButtonType bottomBtnType = BottomButtonType.None;
        if (isOpend)
        {
            if (isCompletedAndReceivedPrize)
            {
                // 全部クリアした場合のみ
                bottomBtnType = BottomButtonType.Resortie;
            }
        }
        SetBottomButton(bottomBtnType);


        btnShowMember.SetActive(hasAllianceMember);
        // Conversation is shown whenever the quest is opened, and its widget switch reflects
        // whether a skit can play.
        btnConversation.SetActive(isOpend);
        btnConversation.GetComponent<NGUIWidgetSwitch>().SetActive(hasSkit);

        // 報酬
        CreatePrizePanel(cell.Quest.prize);

        // 条件
        CreateConditionPanel(cell.Quest.condition, isOpend);
    }

    /// <summary>
    /// Used by Open(quest). The bottom button always shows the quest map label, and conversation is
    /// always shown. A completed quest shows the unreceived reward button regardless of its prize
    /// flag. An incomplete quest shows GoToDestination only when destination is not 100, and
    /// otherwise nothing.
    /// </summary>
    private void SetView(SSvQuest quest)
    {
        // 基本データ関連
        titleUiLabel.text = quest.title;
        prizeUiLabel.text = Localization.Localize(DIALOG_LABEL_PRIZE_LOCALIZE_KEY);

        // 報酬
        CreatePrizePanel(quest.prize);

        // 条件
        CreateConditionPanel(quest.condition, true);

        // 進むボタン
        SetBottomButton(BottomButtonType.Questmap);

        // 会話ボタン
        btnConversation.SetActive(true);

        // 報酬:破棄ボタン
        RightBottomButtonType bottomButton = RightBottomButtonType.None;

        if (quest.complete_flg == 0)
        {
            if (destination != 100)
            {
                bottomButton = RightBottomButtonType.GoToDestination;
            }
        }
        else
        {
            bottomButton = RightBottomButtonType.ReceiveRewardOn;
        }

        SetBottomRightButton(bottomButton);
    }

    private void CreatePrizePanel(SSvQuestPrize[] prizeList)
    {
        // A null list adds nothing. Entries are appended under prizeListContainer without removing
        // any existing children.
        if (prizeList == null) return;

        GameObject prefab = ResourceLoader.Load("Assets/Resources/Prefabs/Quest/quest_detail_prize_item.prefab") as GameObject;
        PrizeView bundle = prefab.GetComponent<PrizeView>();

        for (int i = 0; i < prizeList.Length; i++)
        {
            var info = prizeList[i];

            // Class and skill prizes get no panel; the continue applies to the for loop and skips
            // instantiation.
            switch (info.type)
            {
                case SSvQuestPrize.Type.CLASS_STORE_LIST:   //キャラクラス
                case SSvQuestPrize.Type.SKILL:  //スキル
                    continue;
            }

            PrizeView prizeView = ObjectUtils.Instantiate(bundle, prizeListContainer.transform);
            prizeView.Setup(info);
        }
    }

    /// <summary>
    /// Creates exactly one panel per slot in conditionPanelPlaceArray, whatever the number of
    /// conditions. With three slots and two conditions, slots 0 and 1 get conditions and slot 2 is
    /// set up empty; conditions past the last slot are not shown. A null list creates no panels at
    /// all.
    /// </summary>
    private void CreateConditionPanel(SSvQuestCondition[] condList, bool isQuestOpened = true)
    {
        if (condList == null) return;

        GameObject prefab = ResourceLoader.Load("Assets/Resources/Prefabs/Quest/quest_detail_condition_item.prefab") as GameObject;
        QuestConditionPanelView bundle = prefab.GetComponent<QuestConditionPanelView>();

        for (int i = 0; i < conditionPanelPlaceArray.Length; i++)
        {
            QuestConditionPanelView conditionPanel = ObjectUtils.Instantiate(bundle, conditionPanelPlaceArray[i]);

            if (i < condList.Length)
            {
                SSvQuestCondition info = condList[i];
                // clear is an int, and any nonzero value counts as cleared.
                conditionPanel.Setup(
                    (info.clear != 0),
                    info.msg,
                    info.prg,
                    isQuestOpened);
            }
            else
            {
                conditionPanel.SetupEmpty();
            }
        }
    }

    /// <summary>
    /// Fetches a listener from each button. The go-to-destination handler is assigned with =,
    /// replacing any listener already there. The reward sound is added with +=, so handlers
    /// attached later by the factories also run.
    /// </summary>
    private void InitEvent()
    {
        goToDestinationEvent = btnGoToDestination.GetComponent<UIEventListener>();
        closeEvent = btnClose.GetComponent<UIEventListener>();
        showMemberEvent = btnShowMember.GetComponent<UIEventListener>();
        getRewardEvent = btnReceiveReward.GetComponent<UIEventListener>();
        conversationEvent = btnConversation.GetComponent<UIEventListener>();
        emergencyLeaveEvent = btnEmergencyLeave.GetComponent<UIEventListener>();
        bottomEvent = btnBottom.GetComponent<UIEventListener>();

        goToDestinationEvent.onClick = EventHandlerOfGoingToDesitinaion;

        getRewardEvent.onClick += go =>
        {
            // Plays a sound effect on every reward-button click.
            SeManager.PlaySE(86);
        };
    }

    /// <summary>
    /// All three right-bottom buttons are hidden first, so at most one is visible afterwards; None
    /// and GoToBattleField leave all of them hidden. Activation happens before the switch and label
    /// updates because both helpers return early for inactive buttons.
    /// </summary>
    private void SetBottomRightButton(RightBottomButtonType type)
    {
        // とりあえずすべてのセット中のボタンを隠す
        btnGoToDestination.SetActive(false);
        btnEmergencyLeave.SetActive(false);
        btnReceiveReward.SetActive(false);

        currentRightBottomButtonType = type;

        GameObject activateBtn = null;

        bool? activate = null;

        bool? switchActive = null;

        string localizeKey = null;

        switch (type)
        {
            case RightBottomButtonType.GoToDestination:
                activateBtn = btnGoToDestination;
                activate = true;
                break;

            case RightBottomButtonType.EmergencyLeave:
                activateBtn = btnEmergencyLeave;
                activate = true;
                break;

            case RightBottomButtonType.ReceiveRewardOn:
                activateBtn = btnReceiveReward;
                activate = true;
                switchActive = true;
                localizeKey = "QUEST_DIALOG_BTN_REWARD_NOT_RECEIVED";
                break;

            case RightBottomButtonType.ReceiveRewardOff:
                activateBtn = btnReceiveReward;
                activate = true;
                switchActive = false;
                localizeKey = "QUEST_DIALOG_BTN_REWARD_RECEIVED";
                break;

            // 以下、意図的に無処理
            case RightBottomButtonType.None:
            case RightBottomButtonType.GoToBattleField:
            default:
                break;
        }

        if (activateBtn != null)
        {
            if(activate != null)
            {
                activateBtn.SetActive((bool)activate);
            }

            if (switchActive != null)
            {
                SetButtonSwitchActive(activateBtn, (bool)switchActive);
            }

            if (!string.IsNullOrEmpty(localizeKey))
            {
                SetButtonLocalize(activateBtn, localizeKey);
            }
        }
    }

    /// <summary>
    /// Shows or hides the single bottom button and sets its label text; Resortie and Questmap share
    /// the same button.
    /// </summary>
    private void SetBottomButton(BottomButtonType type)
    {
        switch (type)
        {
            case BottomButtonType.None:
                btnBottom.SetActive(false);
                break;
            case BottomButtonType.Resortie:
                btnBottom.SetActive(true);
                bottomBtnLabel.text = Localization.Localize("QUEST_DIALOG_BTN_RESORTIE");
                break;
            case BottomButtonType.Questmap:
                btnBottom.SetActive(true);
                bottomBtnLabel.text = Localization.Localize("QUEST_DIALOG_BTN_QUEST");
                break;
        }
    }

    /// <summary>
    /// Moves to the stored destination, then closes this dialog.
    /// </summary>
    private void EventHandlerOfGoingToDesitinaion(GameObject go)
    {
        MoveToDestintion(destination);
        Close();
    }

    /// <summary>
    /// Requires the button to be active both itself and in its hierarchy, so an inactive parent
    /// also skips the key update.
    /// </summary>
    private void SetButtonLocalize(GameObject btn, string localizeKey)
    {
        // 非アクティブの場合処理を行う意味はないので弾く
        if (btn.activeInHierarchy == false || btn.activeSelf == false) return;

        UILocalize uiLocalize = btn.GetComponentInChildren<UILocalize>();
        uiLocalize.key = localizeKey;
    }

    /// <summary>
    /// Uses the same active check as SetButtonLocalize, then toggles the button's widget switch.
    /// </summary>
    private void SetButtonSwitchActive(GameObject btn, bool active)
    {
        // 非アクティブの場合処理を行う意味はないので弾く
        if (btn.activeInHierarchy == false || btn.activeSelf == false) return;

        NGUIWidgetSwitch nguiWidgetSwitch = btn.GetComponent<NGUIWidgetSwitch>();
        nguiWidgetSwitch.SetActive(active);
    }

    /// <summary>
    /// Wraps this dialog and onMovedToSingleWar in a QuestSceneDest and passes the destination
    /// value to its Change.
    /// </summary>
    private void MoveToDestintion(int destination)
    {
        QuestSceneDest dest = new QuestSceneDest(this, onMovedToSingleWar);
        dest.Change(destination);
    }

    class QuestSceneDest : SceneDestination
    {
        public QuestDetailDialog dialog;
        public Action<QuestDetailDialog> onMovedToSingleWar;

        public QuestSceneDest(QuestDetailDialog dialog, Action<QuestDetailDialog> single_war_action)
        {
            this.dialog = dialog;
            this.onMovedToSingleWar = single_war_action;
        }

        /// <summary>
        /// Calls the callback with the dialog and returns true only when a callback was set;
        /// otherwise returns false.
        /// </summary>
        protected override bool QuestField()
        {
            if (null != onMovedToSingleWar)
            {
                onMovedToSingleWar(dialog);
                return true;
            }
            return false;
        }
    }

    private enum BottomButtonType
    {
        None,
        Resortie,
        Questmap,
    }

    /// <summary>
    /// GoToBattleField is treated like None by SetBottomRightButton, but RightButtonGameObject maps
    /// it to the destination button.
    /// </summary>
    private enum RightBottomButtonType
    {
        None,
        GoToBattleField,
        GoToDestination,
        EmergencyLeave,
        ReceiveRewardOff,
        ReceiveRewardOn
    }
}
