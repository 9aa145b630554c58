/*
 * Drives the chat panel. A regex table turns the server's room category strings into categories
 * with a name, a color and rules. The controller tracks whether the player is writing to a room, a
 * private channel or a direct-message partner, and it filters the chat manager's messages into the
 * view. Setup wires the view's press handlers, then either initializes at once or waits for the
 * manager's room list. Initialize hooks the manager's message callback and starts LoadChatChannel
 * to restore the saved room. The nowChatMode, nowCategory and channel fields decide where
 * OnSubmitMessage sends text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// チャットビューコントローラー
/// </summary>
public class ChatViewController : MonoBehaviour
{
    /// <summary>ダイレクト会話管理最大数</summary>
    static readonly int maxDirectInfoCache = 3;
    /// <summary>チャットのフィルター情報のキー</summary>
    static readonly string chatFilterMaskKey = "CHAT_FILTER_MASK";
    /// <summary>チャットチャンネルのキー</summary>
    static readonly string chatChannelKey = "CHAT_CHANNEL";
    /// <summary>プライベートチャットチャンネルのキー</summary>
    static readonly string chatPrivateChannelKey = "CHAT_PRIVATE_CHANNEL";
    /// <summary>プライベートチャットパスワードのキー</summary>
    static readonly string chatPrivatePasswordKey = "CHAT_PRIVATE_PASSWORD";
    /// <summary>チャットカテゴリーのキー</summary>
    static readonly string chatCategoryKey = "CHAT_CATEGORY";

    /// <summary>部屋のカテゴリー</summary>
    public enum Category
    {
        /// <summary>
        /// Each value doubles as an index into roomAtttTable, so this order must match the table's
        /// order. World is 0 and Error is 13; index 13 holds the entry whose category is System.
        /// </summary>
        World,
        Race,
        Alliance,
        Beginner,
        WarRace,
        WarAlliance,
        WarFront,
        WarBack,
        WarAll,
        WarSide,
        PrivateRoom,
        Wisper,
        System,
        Error,
    }

    /// <summary>チャットモード</summary>
    public enum ChatMode
    {
        Room,
        PrivateRoom,
        Direct,
    }

    /// <summary>部屋の属性情報</summary>
    class RoomAttr
    {
        /// <summary>
        /// DecodeCategory returns this value when the string matches, so the table's error entry
        /// decodes to System rather than Error.
        /// </summary>
        public Category category;
        public string name;
        public Color color;
        /// <summary>
        /// Anchored pattern tested against a server category string. Digit groups are optional, so
        /// "w" alone matches the World pattern, and "w12n3" fails World but matches Race.
        /// </summary>
        public Regex regex;
        /// <summary>
        /// When set, the room is offered only while the view's war side menu is shown, and its
        /// messages display only then.
        /// </summary>
        public bool warOnly;
        /// <summary>
        /// Like warOnly, but tied to the quick-battle side menu (view.SideMenuQuick).
        /// </summary>
        public bool warQuickOnly;
        /// <summary>
        /// Only the World entry sets this. Sending there is then throttled by isAllowSubmit and
        /// WaitSubmit.
        /// </summary>
        public bool needWait;
        /// <summary>
        /// Called by ForceChangeCategoryIfNecessary. It returns true and rewrites the category when
        /// the player should leave this room.
        /// </summary>
        public ChangeCategoryFunc changeCatFunc;
    }
    /// <summary>ダイレクトチャット情報</summary>
    class DirectInfo
    {
        /// <summary>
        /// Name shown in the room selection menu, already stripped of a leading "&lt; " by
        /// EnterDirect.
        /// </summary>
        public string userName;
        public int userId;
        public int worldId;
    }
    /// <summary>部屋フィルター情報</summary>
    class RoomFilter : Tuple<string, int, string>, DrumSelectView.IData
    {
        /// <summary>
        /// Wraps a label, channel and category tuple so it can be handed to a DrumSelectView. The
        /// view reads Label, which is Item1.
        /// </summary>
        public RoomFilter(string label, int channel, string category) : base(label, channel, category)
        {
        }

        public string Label
        {
            get { return Item1; }
        }
    }
    /// <summary>カテゴリーの設定用関数</summary>
    delegate bool ChangeCategoryFunc(ref Category cat);

    /// <summary>部屋属性情報テーブル</summary>
    static readonly RoomAttr[] roomAtttTable = new RoomAttr[]
    {
        new RoomAttr{
            // Entries are in Category enum order because GetRoomAttribute indexes this array by
            // the enum value. This first entry leaves category at its default, World.
            // DecodeCategory scans top to bottom and returns the first regex match, so "w1n2b3"
            // becomes WarRace and "w1n2b3f4" becomes WarFront.
            name = Localization.Localize("MAIN_BUTTON_CHAT_WORLD"),
            color = Color.white,
            regex = new Regex(@"^w([0-9]*)$"),
            needWait = true,
        },
        new RoomAttr{
            category = Category.Race,
            name = Localization.Localize("MAIN_BUTTON_CHAT_RACE"),
            color = new Color(0.91f, 0.54f, 0.14f),
            regex = new Regex(@"^w([0-9]*)n([0-9]*)$"),
        },
        new RoomAttr{
            category = Category.Alliance,
            name = Localization.Localize("MAIN_BUTTON_CHAT_ALLIANCE"),
            color = new Color(0.85f, 0.39f, 0.44f),
            regex = new Regex(@"^w([0-9]*)a([0-9]*)$"),
        },
        new RoomAttr{
            category = Category.Beginner,
            name = Localization.Localize("MAIN_BUTTON_CHAT_BEGINNER"),
            color = new Color(0.9f, 0.86f, 0.33f),
            regex = new Regex(@"^w([0-9]*)b$"),
        },
        new RoomAttr{
            category = Category.WarRace,
            name = Localization.Localize("MAIN_CHAT_LABEL_FIELD") + ":" + Localization.Localize("MAIN_BUTTON_CHAT_RACE"),
            color = new Color(0.34f, 0.91f, 0.96f),
            regex = new Regex(@"^w([0-9]*)n([0-9]*)b([0-9]*)$"),
            warOnly = true,
            changeCatFunc = CheckWarEndRace
        },
        new RoomAttr{
            category = Category.WarAlliance,
            name = Localization.Localize("MAIN_CHAT_LABEL_FIELD") + ":" + Localization.Localize("MAIN_BUTTON_CHAT_ALLIANCE"),
            color = new Color(0.43f, 0.88f, 0.35f),
            regex = new Regex(@"^w([0-9]*)a([0-9]*)b([0-9]*)$"),
            warOnly = true,
            changeCatFunc = CheckWarEndAlliance,
        },
        new RoomAttr{
            category = Category.WarFront,
            name = Localization.Localize("MAIN_CHAT_LABEL_FIELD") + ":" + Localization.Localize("MAIN_BUTTON_CHAT_FRONT"),
            color = new Color(0.27f, 0.92f, 0.72f),
            regex = new Regex(@"^w([0-9]*)n([0-9]*)b([0-9]*)f([0-9]*)$"),
            warOnly = true,
            changeCatFunc = CheckWarEndRace,
        },
        new RoomAttr{
            category = Category.WarBack,
            name = Localization.Localize("MAIN_CHAT_LABEL_FIELD") + ":" + Localization.Localize("MAIN_BUTTON_CHAT_BACK"),
            color = new Color(0.49f, 0.69f, 1f),
            regex = new Regex(@"^w([0-9]*)n([0-9]*)b([0-9]*)r([0-9]*)$"),
            warOnly = true,
            changeCatFunc = CheckWarEndRace,
        },
        new RoomAttr{
            category = Category.WarAll,
            name = Localization.Localize("MAIN_CHAT_LABEL_BATTLE_QUICK") + ":" + Localization.Localize("MAIN_BUTTON_CHAT_ALL"),
            color = new Color(0.34f, 0.91f, 0.96f),
            regex = new Regex(@"^w([0-9]*)b([0-9]*)b([0-9]*)$"),
            warQuickOnly = true,
            changeCatFunc = CheckWarEndRace,
        },
        new RoomAttr{
            category = Category.WarSide,
            name = Localization.Localize("MAIN_CHAT_LABEL_BATTLE_QUICK") + ":" + Localization.Localize("MAIN_BUTTON_CHAT_SIDE"),
            color = new Color(0.43f, 0.88f, 0.35f),
            regex = new Regex(@"^w([0-9]*)s([0-9]*)b([0-9]*)$"),
            warQuickOnly = true,
            changeCatFunc = CheckWarEndRace,
        },
        new RoomAttr{
            category = Category.PrivateRoom,
            name = "PrivateRoom",
            color = new Color(0.69f, 0.47f, 0.97f),
            regex = new Regex(@"^wg$"),
        },
        new RoomAttr{
            category = Category.Wisper,
            name = "Wisper",
            color = new Color(0.9f, 0.51f, 0.89f),
            regex = new Regex(@"^(_wis_)?$"),
        },
        new RoomAttr{
            category = Category.System,
            name = "System",
            color = Color.black,
            regex = new Regex(@"^s$"),
        },
        new RoomAttr{
            category = Category.System,
            name = string.Empty,
            color = Color.black,
            regex = new Regex(@"^_error_$"),
        },
    };
    
    /// <summary>フィルターマスク</summary>
    enum FilterMask
    {
        /// <summary>
        /// One bit per filterable category. LoadFilterState and SaveFilterState convert between
        /// this mask and the view's filter flags.
        /// </summary>
        World           = 0x0001,
        Race            = 0x0002,
        Alliance        = 0x0004,
        Beginner        = 0x0008,
        WarRace         = 0x0010,
        WarAlliance     = 0x0020,
        WarFront        = 0x0040,
        WarBack         = 0x0080,
        WarAll          = 0x0100,
        WarSide         = 0x0200,
        /// <summary>
        /// Default for a missing saved value, so every filter starts on. SaveFilterState writes
        /// back only the defined bits; all filters on saves 0x03FF.
        /// </summary>
        AllMask         = 0xffff,
    }

    /// <summary>チャットビュー</summary>
    [SerializeField]
    ChatView view;
    /// <summary>ビューのモード</summary>
    ChatView.Mode nowMode;
    /// <summary>チャットモード</summary>
    ChatMode nowChatMode;
    /// <summary>現在のチャットカテゴリー</summary>
    string nowCategory = string.Empty;
    /// <summary>プライベートチャンネルパスワード</summary>
    string nowPrivatePassword = string.Empty;
    /// <summary>現在の表示チャンネル</summary>
    int nowChan;
    /// <summary>プライベートチャンネル</summary>
    int nowPrivateChan;
    /// <summary>現在のダイレクトモードのユーザーID</summary>
    int nowUserId;
    /// <summary>現在のダイレクトモードのワールドID</summary>
    int nowWorldId;
    /// <summary>ダイレクト会話管理キュー</summary>
    Queue<DirectInfo> directInfoQueue = new Queue<DirectInfo>(maxDirectInfoCache);
    /// <summary>チャット表示滑らかな更新の時間</summary>
    float scrollTime = 0.5f;
    /// <summary>誰もいない場合の遅延タイマー</summary>
    float delayedHideTime = 2.0f;
    /// <summary>ポップアップに追加された最後のメッセージのユニークID</summary>
    long lastPopUID;
    /// <summary>ポップアップに追加されたンメッセージのキュー</summary>
    Queue<SSvChatMessage> popMessageQueue = new Queue<SSvChatMessage>();
    /// <summary>戦闘クイックメニューが有効なフラグ</summary>
    bool isBattleQuickMenuEnable;
    /// <summary>初期化済みフラグ</summary>
    bool isInitialized;
    /// <summary>連続送信警告表示</summary>
    string warningMessage = Localization.Localize("MAIN_CHAT_WARNING");
    /// <summary>送信不可能時間</summary>
    float waitSubmitTime = 3.0f;
    /// <summary>送信可能フラグ</summary>
    bool isAllowSubmit = true;
    /// <summary>有効フラグ</summary>
    bool isEnable = true;
    /// <summary>進捗インジケータが表示中フラグ</summary>
    bool isShowIndicator = false;

    /// <summary>ビュー</summary>
    public ChatView View
    {
        // Public accessor to the controller's chat view.
        get { return view; }
        // Assigning a view runs the whole Setup, so handlers are rewired and initialization may
        // start.
        set { Setup(value); }
    }

    /// <summary>現在のモード</summary>
    public ChatView.Mode NowMode
    {
        get { return nowMode; }
    }

    /// <summary>チャットモード</summary>
    public ChatMode NowChatMode
    {
        get { return nowChatMode; }
    }

    /// <summary>有効フラグ</summary>
    public bool IsEnable
    {
        get { return isEnable; }
        set
        {
            // Stored even without a view, so Initialize's later path can still apply it.
            isEnable = value;
            if (view != null)
            {
                // The chat button appears only once both initialization and the enable flag hold.
                // LoadChatChannel reassigns IsEnable after its join attempt to reapply this.
                view.ChatButton.SetActive(isInitialized && isEnable);
            }
        }
    }

    /// <summary>
    /// Unity message with an empty body; all wiring happens in Setup.
    /// </summary>
    void Awake()
    {
    }

    void OnDestroy()
    {
        // Drops the manager's callback, which holds a closure over this component's view, so the
        // manager stops invoking it after destruction.
        if (SingletonBase<ChatManager>.Instance != null)
        {
            SingletonBase<ChatManager>.Instance.OnMessageUpdated = null;
        }
    }

    /// <summary>初期化</summary>
    /// <param name="view">ビュー</param>
    public void Setup(ChatView view)
    {
        // The view starts hidden with its button off until Initialize has run.
        view.ChatButton.SetActive(false);
        view.Hide();
        this.view = view;

        // Press-and-hold on a message: pressing starts a 0.3 s coroutine that opens the context
        // menu, and releasing stops it. If the menu was open on release, the highlighted entry
        // runs one of five actions. Indices 0–4 are profile, direct message, friend request, block
        // and report. Only the first three play the button sound.
        view.onPressChat = (TextItem item, bool status) =>
        {
            // Items without a message parameter, such as non-message rows, ignore presses.
            SSvChatMessage message = item.Parameter as SSvChatMessage;
            if(message != null)
            {
                if (status)
                {
                    StartCoroutine("OpenChatMenu");
                }
                else
                {
                    StopCoroutine("OpenChatMenu");
                    if (view.ChatMenu.IsOpen)
                    {
                        ContextMenuItem selected = view.ChatMenu.SelectedItem;
                        // Closed before the action runs, since OnUpdateMessage skips updates while
                        // the menu is open.
                        view.CloseChatMenu();

                        if(selected != null)
                        {
                            switch (selected.Index)
                            {
                                case 0:
                                    ShowProfile(message);
                                    SeManager.PlaySE(SeDefine.SE_ID.MENU_BUTTON);
                                    break;
                                case 1:
                                    SendDirectMessage(message);
                                    SeManager.PlaySE(SeDefine.SE_ID.MENU_BUTTON);
                                    break;
                                case 2:
                                    RequestFriend(message);
                                    SeManager.PlaySE(SeDefine.SE_ID.MENU_BUTTON);
                                    break;
                                case 3:
                                    AddBlackList(message);
                                    break;
                                case 4:
                                    ReportMessage(message);
                                    break;
                            }
                        }
                    }
                }
            }
        };
        view.CloseChatMenu();

        UIEventListener listener = UIEventListener.Get(view.SelectRoomMenu.gameObject);
        // Pressing opens the room list built by MakeSelectRoomList; releasing acts on the
        // highlighted entry. The entry's Parameter picks the action. An SSvChatRoom enters that
        // room, and a DirectInfo starts a direct chat. Anything else, which is the boxed channel
        // number of the private-room entry, re-enters the current private channel.
        listener.onPress += (GameObject _, bool state) =>
        {
            if (state)
            {
                view.OpenSelectRoomMenu(MakeSelectRoomList());
            }
            else
            {
                ContextMenuItem selected = view.SelectRoomMenu.SelectedItem;

                if (selected != null && selected.Parameter != null)
                {
                    SSvChatRoom room = selected.Parameter as SSvChatRoom;
                    if (room != null)
                    {
                        EnterRoom(room.chan, room.cat);
                        // Persisted so LoadChatChannel can restore the room next session. Direct
                        // chats are not saved.
                        SaveChatChannel();
                    }
                    else
                    {
                        DirectInfo target = selected.Parameter as DirectInfo;
                        if (target != null)
                        {
                            EnterDirect(target.userName, target.userId, target.worldId);
                        }
                        else
                        {
                            EnterPrivateRoom(nowPrivateChan, nowPrivatePassword);
                            SaveChatChannel();
                        }
                    }
                }
                view.CloseSelectRoomMenu();
            }
        };
        view.CloseSelectRoomMenu();

        ChatManager cm = SingletonBase<ChatManager>.Instance;
        // If the manager already has rooms, initialize now. Otherwise wait for its room list.
        // Initialize guards against running twice.
        if (cm.Enable || (cm.RoomList != null && cm.RoomList.Count > 0))
        {
            Initialize();
        }
        else
        {
            SingletonBase<ChatManager>.Instance.OnRoomListUpdated = Initialize;
        }
    }

    /// <summary>モードの切替え</summary>
    public void ToggleMode()
    {
        if (isInitialized)
        {
            // Battle types 3 or 0 with a nonzero castle field get the war side menu. Type 5 gets
            // the quick menu only if Initialize found a quick-only room.
            if ((PlayerContext.warInfo.battle_type == 3 || PlayerContext.warInfo.battle_type == 0) && PlayerContext.warInfo.castle_field_id != 0)
            {
                view.SideMenuType = ChatView.SIDE_MENU_TYPE.WAR;
            }
            else if(isBattleQuickMenuEnable && PlayerContext.warInfo.battle_type == 5 && PlayerContext.warInfo.castle_field_id != 0)
            {
                view.SideMenuType = ChatView.SIDE_MENU_TYPE.QUICK;
            }
            else
            {
                view.SideMenuType = ChatView.SIDE_MENU_TYPE.NONE;
            }

            ChatView.Mode mode = nowMode;
            // When hidden, the current mode is reapplied. When visible, the mode cycles: 0 becomes
            // 1, and any value of 1 or more becomes Single.
            if (!view.IsHide)
            {
                int tempMode = (int)nowMode;
                tempMode = (tempMode < 1) ? tempMode + 1 : (int)ChatView.Mode.Single;
                mode = (ChatView.Mode)tempMode;
            }
            
            if (view.SwitchMode(mode))
            {
                nowMode = mode;
            }
            // Refreshes the list under the new mode; this also restarts the auto-hide timer for
            // Single.
            OnUpdateMessage();
        }
    }

    /// <summary>初期化</summary>
    void Initialize()
    {
        if (view != null && !isInitialized)
        {
            // Loaded before the filter handlers are attached, so setting the view's flags here
            // cannot trigger a save.
            LoadFilterState();

            view.onSubmit = OnSubmitMessage;
            view.onPrivateRoom = OnPrivateRoom;
            view.onChangeFilter += OnUpdateMessage;
            view.onChangeFilter += SaveFilterState;

            ChatManager cm = SingletonBase<ChatManager>.Instance;
            SSvChatRoom firstRoom = null;
            // Each room's label comes from the server name, or from the table name when that is
            // empty. The Race room becomes the default room, so a later Race room in the list
            // replaces an earlier one.
            for (int i = 0; i < cm.RoomList.Count; ++i)
            {
                SSvChatRoom room = cm.RoomList[i];
                Category cat = DecodeCategory(room.cat);
                RoomAttr attr = GetRoomAttribute(cat);
                string label = string.IsNullOrEmpty(room.name) ? attr.name : room.name;
                switch (attr.category)
                {
                    case Category.World: view.LabelWorld = label; break;
                    case Category.Alliance: view.LabelAlliance = label; break;
                    case Category.Race:
                        view.LabelRace = label;
                        firstRoom = room;
                        break;
                    case Category.Beginner: view.LabelBeginner = label; break;
                    case Category.WarAlliance: view.LabelWarAlliance = label; break;
                    case Category.WarRace: view.LabelWarRace = label; break;
                    case Category.WarFront: view.LabelWarFront = label; break;
                    case Category.WarBack: view.LabelWarBack = label; break;
                    case Category.WarAll: view.LabelWarAll = label; break;
                    case Category.WarSide: view.LabelWarSide = label; break;
                }

                // Any quick-only room lets ToggleMode offer the quick side menu.
                if (attr.warQuickOnly)
                {
                    isBattleQuickMenuEnable = true;
                }
            }

            if (firstRoom != null)
            {
                nowChan = firstRoom.chan;
                nowCategory = firstRoom.cat;
            }

            // Replaces any earlier handler because this is a plain assignment. When the main menu
            // is absent or showing chat, a hidden panel pops open in Single mode if popups are
            // enabled outside the tutorial. The list refreshes only while visible, and popups are
            // always processed.
            cm.OnMessageUpdated = () =>
            {
                if (SingletonBase<SimMainMenu>.Instance == null
                    || SingletonBase<SimMainMenu>.Instance.ShowedChat)
                {
                    if (view.IsHide && !TutorialManager.IsTutorial && OptionContext.popupEnabled)
                    {
                        nowMode = ChatView.Mode.Single;
                        view.SwitchMode(nowMode);
                    }
                }

                if (!view.IsHide)
                {
                    OnUpdateMessage();
                }

                OnUpdatePopup();
            };

            // Set before LoadChatChannel so its IsEnable reassignment can show the chat button.
            isInitialized = true;

            StartCoroutine(LoadChatChannel());
        }
    }

    /// <summary>チャットメニュー開く待ち</summary>
    IEnumerator OpenChatMenu()
    {
        // Hold delay before the context menu opens. Releasing sooner stops this coroutine in
        // Setup's press handler.
        yield return new WaitForSeconds(0.3f);
        view.OpenChatMenu();
    }

    /// <summary>送信制限待ち</summary>
    IEnumerator WaitSubmit()
    {
        yield return new WaitForSeconds(waitSubmitTime);
        // Re-enables sending waitSubmitTime (3 s) after the last room message.
        isAllowSubmit = true;
    }

    /// <summary>送信</summary>
    void OnSubmitMessage(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        switch (nowChatMode)
        {
            case ChatMode.Room:
                RoomAttr attr = GetRoomAttribute(DecodeCategory(nowCategory));
                // Only rooms whose entry sets needWait are throttled. The flag is still cleared
                // after any room send, so a World message within 3 s of any room message shows the
                // warning.
                if (!attr.needWait || isAllowSubmit)
                {
                    SingletonBase<ChatManager>.Instance.SubmitMessage(nowCategory, nowChan, text, 0, 0);
                    isAllowSubmit = false;
                    StartCoroutine("WaitSubmit");
                }
                else
                {
                    SimpleDialog.Open(warningMessage, "overlay");
                }
                break;
            case ChatMode.PrivateRoom:
                // Private rooms send on the private channel with no throttle.
                SingletonBase<ChatManager>.Instance.SubmitMessage(nowCategory, nowPrivateChan, text, 0, 0);
                break;
            case ChatMode.Direct:
                // Reuses nowCategory from the last room or private room, since EnterDirect changes
                // only the user and world IDs.
                SingletonBase<ChatManager>.Instance.SubmitMessage(nowCategory, nowChan, text, nowWorldId, nowUserId);
                break;
        }
    }

    /// <summary>メッセージ更新</summary>
    void OnUpdateMessage()
    {
        if (view.ChatMenu.IsOpen)
        {
            // Rebuilding the list would move the item the open context menu refers to.
            return; // チャットメニューが出ているときは更新しない
        }

        // May move the player out of a war room before messages are filtered.
        ForceChangeCategoryIfNecessary();

        ChatManager cm = SingletonBase<ChatManager>.Instance;

        TextList textList = view.CurrentTextList;

        if (textList != null)
        {
            var list = cm.MessageList;
            if (list != null && list.Count > 0)
            {
                var removeList = new List<TextItem>();

                // Removals are collected first so the text list is not modified while it is
                // indexed. Items leave when filtering now hides them or when the manager no longer
                // holds their uid.
                for (int i = 0; i < textList.Count; ++i)
                {
                    var item = textList[i];
                    if (!IsMessageDisplayOK((SSvChatMessage)item.Parameter) || list.Find(t => t.uid == item.UID) == null)
                    {
                        removeList.Add(item);
                    }
                }

                foreach (var item in removeList)
                {
                    textList.Remove(item);
                }

                // In Chat style topIndex is one past the index of the last message shown, so each
                // call adds one more message and the tween continues the rest. Otherwise every
                // message can be added in one pass, so topIndex is the last index.
                int topIndex = (textList.style == TextList.Style.Chat) ? ((cm.PrevMessage != null) ? cm.GetIndex(cm.PrevMessage.uid) : -1) + 1 : list.Count - 1;

                // Walks the manager's list from the start. AddMessage skips uids already shown, so
                // only new ones are inserted, at their list index. In Chat style with PrevMessage
                // at index 4, topIndex is 5, so the loop stops after index 5.
                var count = 0;
                for (; (count < list.Count); count++)
                {
                    var message = list[count];
                    if (IsMessageDisplayOK(message))
                    {
                        AddMessage(textList, message, count);
                        // Records the newest displayed message, which the next Chat-style pass
                        // uses to find where to stop.
                        cm.PrevMessage = message;
                    }

                    if (count >= topIndex) break;
                }

                // count is below list.Count only when the loop broke early, which is when a
                // message may have just been added.
                if (count < list.Count)
                {
                    var container = textList.containerRoot;
                    var grid = container.gameObject.GetComponent<UIGrid>();
                    if(grid != null)
                    {
                        grid.Reposition();
                    }

                    if (textList.style == TextList.Style.Chat)
                    {
                        // Starts the container one item lower and tweens it to zero, so the new
                        // line slides in.
                        container.localPosition = new Vector3(0.0f, -textList.itemHeight, 0.0f);
                        TweenPosition.Begin(container.gameObject, scrollTime, Vector3.zero).onFinished = (tweener) =>
                        {
                            // count still holds the index where the loop stopped. If messages
                            // remain, another pass runs after scrollTime, adding one more each
                            // time.
                            if (count + 1 < list.Count)
                            {
                                Invoke("OnUpdateMessage", scrollTime);
                            }
                        };
                    }
                }
            }
            else
            {
                // An empty or null manager list clears the view.
                textList.Clear();
            }
        }

        // Restarts the auto-hide timer on every refresh.
        DelayedHide();
    }

    /// <summary>ポップアップの更新</summary>
    void OnUpdatePopup()
    {
        ChatManager cm = SingletonBase<ChatManager>.Instance;

        List<SSvChatMessage> oldList = cm.PopMessageList;

        List<SSvChatMessage> removeList = new List<SSvChatMessage>();

        foreach (SSvChatMessage message in oldList)
        {
            // Only uids above the last queued one are taken, so the list is expected in ascending
            // uid order. For uids 5 then 3, message 3 is discarded. A message already queued has
            // uid at most lastPopUID and falls to the removal branch on a later call.
            if (lastPopUID < message.uid && !popMessageQueue.Contains(message))
            {
                popMessageQueue.Enqueue(message);
                lastPopUID = message.uid;
            }
            else
            {
                removeList.Add(message);
            }
        }

        // Removed from the manager after iterating so oldList is not modified during the foreach.
        foreach (SSvChatMessage message in removeList)
        {
            cm.RemovePopupMessage(message);
        }

        if (popMessageQueue.Count > 0)
        {
            // Restarts the popup coroutine; pending messages survive because the queue is a field.
            StartPopup();
        }
    }

    /// <summary>カテゴリの強制チェンジ</summary>
    void ForceChangeCategoryIfNecessary()
    {
        RoomAttr attr = GetRoomAttribute(DecodeCategory(nowCategory));
        if (attr.changeCatFunc != null)
        {
            Category cat = attr.category;
            // The function receives the current category and may replace it. The war room
            // callbacks swap in Race or Alliance once the war has ended.
            if (attr.changeCatFunc(ref cat))
            {
                // Enters the first room whose decoded category matches the replacement. The switch
                // is not saved to local storage here.
                SSvChatRoom changedRoom = SingletonBase<ChatManager>.Instance.RoomList.Find(t => GetRoomAttribute(DecodeCategory(t.cat)).category == cat);
                if (changedRoom != null)
                {
                    EnterRoom(changedRoom.chan, changedRoom.cat);
                }
            }
        }
    }

    /// <summary>戦争終了判定</summary>
    static bool CheckWarEnd(ref Category outCat, Category newCat)
    {
        // No war info or a zero battle_id counts as the war being over.
        if (PlayerContext.warInfo == null || PlayerContext.warInfo.battle_id == 0)
        {
            outCat = newCat;
            return true;
        }

        return false;
    }

    /// <summary>戦争終了判定（部隊用）</summary>
    static bool CheckWarEndRace(ref Category outCat)
    {
        return CheckWarEnd(ref outCat, Category.Race);
    }

    /// <summary>戦争終了判定（同盟用）</summary>
    static bool CheckWarEndAlliance(ref Category outCat)
    {
        return CheckWarEnd(ref outCat, Category.Alliance);
    }

    /// <summary>プライベートルーム選択</summary>
    void OnPrivateRoom()
    {
        ChatManager cm = SingletonBase<ChatManager>.Instance;
        ChatPrivateRoomSelectDialog dialog = ChatPrivateRoomSelectDialog.Open("ui_fore");
        dialog.onSelect = (ChatPrivateRoomItemView itemView) =>
        {
            // The row index addresses the manager's list. A room with an empty title is a free
            // slot that must be created; one with a title is joined.
            if (cm.GroupRoomList != null && itemView.Index < cm.GroupRoomList.Count)
            {
                SSvChatGroupRoom room = cm.GroupRoomList[itemView.Index];
                if (string.IsNullOrEmpty(room.title))
                {
                    CreatePrivateRoom(room);
                }
                else
                {
                    JoinPrivateRoom(room);
                }
            }
            dialog.Close();
        };
        dialog.onClosed += () =>
        {
            // Closing the dialog stops the list-request retries and hides the indicator if it is
            // still showing.
            StopCoroutine("SelectPrivateRoom");
            if (isShowIndicator)
            {
                SystemFunction.ShowIndicator(false);
                isShowIndicator = false;
            }
        };
        // Started by name so onClosed can stop it with StopCoroutine.
        StartCoroutine("SelectPrivateRoom", dialog);
    }

    /// <summary>プライベートルーム選択</summary>
    IEnumerator SelectPrivateRoom(ChatPrivateRoomSelectDialog dialog)
    {
        ChatManager cm = SingletonBase<ChatManager>.Instance;
        SystemFunction.ShowIndicator(true);
        isShowIndicator = true;
        // The request returns false when not accepted, and it is retried once per second. The
        // callback hides the indicator and refills the dialog rows from roomList.
        while (!cm.RequestGroupRoomList((bool isSuccess, List<SSvChatGroupRoom> roomList) =>
        {
            if (isShowIndicator)
            {
                SystemFunction.ShowIndicator(false);
                isShowIndicator = false;
            }
            if (dialog != null && roomList != null)
            {
                string fmtStatusCreate = Localization.Localize("MAIN_CHAT_ROOM_STATUS_CREATE");
                string fmtStatusEnter = Localization.Localize("MAIN_CHAT_ROOM_STATUS_ENTER");
                string fmtJoinNum = Localization.Localize("MAIN_CHAT_LABEL_JOIN_NUM");
                dialog.Restart(roomList.Count, (ChatPrivateRoomItemView itemView) =>
                {
                    if (itemView.Index < roomList.Count)
                    {
                        SSvChatGroupRoom room = roomList[itemView.Index];
                        // Channel 5 is labelled "Ch05", and a room with 12 users shows "0012" in
                        // the join count text.
                        string label = string.Format("Ch{0:D2}", room.chan);
                        string title = room.title;
                        string status = string.IsNullOrEmpty(room.title) ? fmtStatusCreate : fmtStatusEnter;
                        string joinCount = (room.user_num > 0) ? fmtJoinNum.Replace("[VALUE_01]", room.user_num.ToString("D4")) : "ーーー";
                        ChatPrivateRoomItemView.Skin statusSkin = string.IsNullOrEmpty(title) ? ChatPrivateRoomItemView.Skin.Yellow : ChatPrivateRoomItemView.Skin.Standard;
                        // The player's current private channel shows no status and uses the purple
                        // skin.
                        if (room.chan == nowPrivateChan)
                        {
                            status = string.Empty;
                            statusSkin = ChatPrivateRoomItemView.Skin.Purple;
                        }
                        itemView.UpdateInfo(label, title, status, joinCount, room.password != 0, statusSkin);
                    }
                });
            }
        }))
        {
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>プライベートルーム作成</summary>
    void CreatePrivateRoom(SSvChatGroupRoom room)
    {
        ChatPrivateRoomCreateDialog dialog = ChatPrivateRoomCreateDialog.Open("ui_fore", string.Empty);
        dialog.okEvent.onClick = (GameObject go) =>
        {
            ChatManager cm = SingletonBase<ChatManager>.Instance;
            dialog.DisableEvents(true);
            // A false return means the request was not sent. It gets the same failure dialog as a
            // failed response.
            if (!cm.RequestGroupRoomCreate(room.chan, dialog.Title, dialog.Password, (bool isSuccess) =>
            {
                dialog.Close();
                if (isSuccess)
                {
                    // The password typed into the dialog is kept, so it is saved with the channel.
                    EnterPrivateRoom(room.chan, dialog.Password);
                    SaveChatChannel();

                    // An optional server message is shown once the view can take an info dialog.
                    string message = cm.ResponseMessage;
                    if(!string.IsNullOrEmpty(message))
                    {
                        CreateInfoDialog(message);
                    }
                }
                else
                {
                    SimpleDialog.Open(Localization.Localize("MAIN_CHAT_CREATE_FAILURE"), "ui_fore");
                }
            }))
            {
                dialog.Close();
                SimpleDialog.Open(Localization.Localize("MAIN_CHAT_CREATE_FAILURE"), "ui_fore");
            }
        };
    }

    /// <summary>プライベートルーム参加</summary>
    void JoinPrivateRoom(SSvChatGroupRoom room)
    {
        ChatPrivateRoomJoinDialog dialog = ChatPrivateRoomJoinDialog.Open("ui_fore", room.title, room.password != 0);
        dialog.okEvent.onClick = (GameObject go) =>
        {
            ChatManager cm = SingletonBase<ChatManager>.Instance;
            dialog.DisableEvents(true);
            // On success the typed password is stored with the channel. The second callback enters
            // the room id it reports with an empty password, and nothing is saved.
            if (cm.RequestGroupRoomJoin(room.chan, dialog.Password, (bool isSuccess) =>
            {
                dialog.Close();
                if (isSuccess)
                {
                    EnterPrivateRoom(room.chan, dialog.Password);
                    SaveChatChannel();
                }
            }, (int room_id) =>
            {
                EnterPrivateRoom(room_id);
            }))
            { }
            else
            {
                dialog.Close();
                SimpleDialog.Open(Localization.Localize("MAIN_CHAT_JOIN_FAILURE"), "ui_fore");
            }
        };
    }

    /// <summary>遅延非表示化呼び出し</summary>
    void DelayedHide()
    {
        // Any pending hide is cancelled first, so only the latest refresh counts.
        StopCoroutine("DelayedHideSub");
        // Only Single mode auto-hides, after delayedHideTime (2 s).
        if (NowMode == ChatView.Mode.Single)
        {
            StartCoroutine("DelayedHideSub", delayedHideTime);
        }
    }

    /// <summary>遅延非表示化用</summary>
    IEnumerator DelayedHideSub(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        view.Hide();
    }

    /// <summary>ポップアップ開始</summary>
    void StartPopup()
    {
        StopCoroutine("PopupSub");
        StartCoroutine("PopupSub");
    }

    /// <summary>ポップアップ用</summary>
    IEnumerator PopupSub()
    {
        while (popMessageQueue.Count > 0)
        {
            // Waits for the current popup window before showing the next queued message.
            while (view.IsPopupWindowBusy())
            {
                yield return null;
            }

            SSvChatMessage popMsg = popMessageQueue.Dequeue();

            // Retries each frame until the view accepts the window. The callback removes the
            // message from the manager's popup list.
            while (!view.CreatePopupWindow(popMsg, (SSvChatMessage msg) =>
            {
                SingletonBase<ChatManager>.Instance.RemovePopupMessage(msg);
            }))
            {
                yield return null;
            }

            yield return null;
        }
    }

    /// <summary>情報ダイアログ通知</summary>
    void CreateInfoDialog(string message)
    {
        StartCoroutine(CreateInfoDialogSub(message));
    }

    IEnumerator CreateInfoDialogSub(string message)
    {
        // Retries each frame until the view accepts the dialog.
        while(!view.CreateInfoDialog(message))
        {
            yield return null;
        }
    }

    /// <summary>カテゴリーのデコード</summary>
    Category DecodeCategory(string regex)
    {
        // First matching table entry wins; a string matching no pattern decodes to Error.
        for (int i = 0; i < roomAtttTable.Length; ++i)
        {
            var e = roomAtttTable[i];
            if (e.regex.IsMatch(regex))
            {
                return e.category;
            }
        }
        return Category.Error;
    }

    /// <summary>部屋属性情報の取得</summary>
    RoomAttr GetRoomAttribute( Category category )
    {
        int i = (int)category;
        // Indexes by enum value. Error (13) reaches the table's last entry, and any larger value
        // falls back to the World entry.
        return (i < roomAtttTable.Length) ? roomAtttTable[i] : roomAtttTable[0];
    }

    /// <summary>メッセージが表示可能なものか判定</summary>
    bool IsMessageDisplayOK(SSvChatMessage message)
    {
        HashSet<int> blackList = SingletonBase<ChatManager>.Instance.BlackList;
        // Messages from blocked user IDs are hidden in every category.
        if (blackList != null && blackList.Contains(message.user_id))
        {
            return false;
        }

        RoomAttr attr = GetRoomAttribute(DecodeCategory(message.cat));
        bool isEnableDisplay = true;
        switch (attr.category)
        {
            case Category.World: isEnableDisplay = view.FilterWorld; break;
            case Category.Alliance: isEnableDisplay = view.FilterAlliance; break;
            case Category.Race: isEnableDisplay = view.FilterRace; break;
            // War and quick-battle categories also require their side menu to be visible.
            // Categories with no case here, such as private rooms, whispers and system messages,
            // always display.
            case Category.WarAlliance: isEnableDisplay = view.SideMenu && view.FilterWarAlliance; break;
            case Category.WarRace: isEnableDisplay = view.SideMenu && view.FilterWarRace; break;
            case Category.WarFront: isEnableDisplay = view.SideMenu && view.FilterWarFront; break;
            case Category.WarBack: isEnableDisplay = view.SideMenu && view.FilterWarBack; break;
            case Category.WarAll: isEnableDisplay = view.SideMenuQuick && view.FilterWarAll; break;
            case Category.WarSide: isEnableDisplay = view.SideMenuQuick && view.FilterWarSide; break;
            case Category.Beginner: isEnableDisplay = view.FilterBeginner; break;
        }
        return isEnableDisplay;
    }

    /// <summary>メッセージの追加</summary>
    void AddMessage(TextList textList, SSvChatMessage message, int count)
    {
        // A message already in the list is left untouched, so repeated passes in OnUpdateMessage
        // do not duplicate it.
        ChatTextItem item = textList.Find(t => t.UID == message.uid) as ChatTextItem;
        
        if (item == null)
        {
            item = textList.Add(count) as ChatTextItem;

            if (item != null)
            {
                // Unanchored match, so any user name containing "SYSTEM" counts as a system sender
                // and cannot be selected.
                bool isAllowManager = Regex.IsMatch(message.user, @"[><]?SYSTEM");
                RoomAttr attr = GetRoomAttribute(DecodeCategory(message.cat));

                // Only messages from other, ordinary users in normal categories open the context
                // menu.
                bool isAvailableSelect =
                    attr.category != Category.Error && attr.category != Category.System && message.user_id != PlayerContext.userID &&
                    !isAllowManager;

                Color textColor = attr.color;

                item.UID = message.uid;
                item.UserName = message.user;
                item.Message = message.msg;
                item.TextColor = textColor;
                item.Outline = attr.category == Category.System;
                item.Parameter = message;
                item.IsSelectable = isAvailableSelect;

                if (item.collider != null)
                {
                    // Items take touches only in All mode.
                    item.IsEnableCollider = nowMode == ChatView.Mode.All;
                }
            }
        }
    }

    /// <summary>部屋入室</summary>
    void EnterRoom(int channel, string category)
    {
        nowChatMode = ChatMode.Room;
        nowChan = channel;
        nowCategory = category;
        // The manager is told the new target before the room name label changes.
        SingletonBase<ChatManager>.Instance.SetCategoryAndChannel(nowCategory, nowChan);
        RoomAttr attr = GetRoomAttribute(DecodeCategory(nowCategory));
        view.RoomName = attr.name;
    }

    /// <summary>プライベートルーム入室</summary>
    void EnterPrivateRoom(int channel, string password = "")
    {
        nowChatMode = ChatMode.PrivateRoom;
        nowPrivateChan = channel;
        nowPrivatePassword = password;
        // "wg" matches the private-room pattern, so DecodeCategory yields PrivateRoom for it.
        nowCategory = "wg";
        SingletonBase<ChatManager>.Instance.SetCategoryAndChannel(nowCategory, nowPrivateChan);
        // Channel 3 shows as "Ch03" both as the channel name and as the room name.
        view.ChannelName = string.Format("Ch{0:D2}", nowPrivateChan);
        view.RoomName = view.ChannelName;
    }

    /// <summary>ダイレクトモード入室</summary>
    void EnterDirect(string userName, int userId, int worldId)
    {
        nowChatMode = ChatMode.Direct;
        nowUserId = userId;
        nowWorldId = worldId;

        // A name such as "< Name" becomes "Name" for the label and the cache.
        Match match = Regex.Match(userName, @"^< (.*)");
        if (match.Success) userName = match.Groups[1].Value;

        view.RoomName = userName;

        // A cached user keeps the first name and world stored; nothing is re-queued.
        foreach (DirectInfo info in directInfoQueue)
        {
            if (info.userId == userId) return;
        }

        // Keeps at most maxDirectInfoCache (3) partners by evicting the oldest.
        if (directInfoQueue.Count >= maxDirectInfoCache)
        {
            directInfoQueue.Dequeue();
        }

        directInfoQueue.Enqueue(new DirectInfo { userName = userName, userId = userId, worldId = worldId });
    }

    /// <summary>部屋選択メニューアイテム作成</summary>
    IEnumerable<Tuple<string, Color, bool, object, bool>> MakeSelectRoomList()
    {
        ChatManager cm = SingletonBase<ChatManager>.Instance;
        if (cm.RoomList != null)
        {
            for (int i = 0; i < cm.RoomList.Count; i++)
            {
                SSvChatRoom room = cm.RoomList[i];
                // Only rooms with say equal to 1 are listed.
                if (room.say == 1)
                {
                    RoomAttr attr = GetRoomAttribute(DecodeCategory(room.cat));
                    switch (attr.category)
                    {
                        case Category.PrivateRoom: // プライベートルーム
                            // The private-room entry shows the current private channel. Its boxed
                            // long Parameter makes Setup's release handler fall through to
                            // EnterPrivateRoom.
                            yield return new Tuple<string, Color, bool, object, bool>(
                                string.Format("Ch{0:D2}", nowPrivateChan),
                                attr.color, true, (long)nowPrivateChan, false);
                        continue;
                    }

                    // The third tuple value is the enabled flag. It is false for war-only rooms
                    // without the war side menu and quick-only rooms without the quick menu.
                    yield return new Tuple<string, Color, bool, object, bool>(
                        string.IsNullOrEmpty(room.name) ? attr.name : room.name,
                        attr.color,
                        !((attr.warOnly && !view.SideMenu) || (attr.warQuickOnly && !view.SideMenuQuick)),
                        room, false);
                }
            }

            if (directInfoQueue.Count > 0)
            {
                RoomAttr attr = GetRoomAttribute(Category.Wisper);
                foreach (DirectInfo info in directInfoQueue)
                {
                    // Recent direct-chat partners come last, in the whisper color, oldest first.
                    yield return new Tuple<string, Color, bool, object, bool>(info.userName, attr.color, true, info, false);
                }
            }
        }
    }

    /// <summary>ダイレクトメッセージ送信</summary>
    void SendDirectMessage(SSvChatMessage message)
    {
        EnterDirect(message.user, message.user_id, message.world_id);
        // Focuses the input so the player can type the direct message straight away.
        view.ActivateInput();
    }

    /// <summary>フレンド交際メニュー移動</summary>
    void RequestFriend(SSvChatMessage message)
    {
        // Opens the friend scene on its apply tab for the message's sender, then closes the main
        // menu.
        SceneManager.ChangeScene("friend", SceneManager.Type.Object, true, new KeyValuePair<string, object>[] {
            new KeyValuePair<string, object>("friend_tab", FriendDef.FriendTab.Apply),
            new KeyValuePair<string, object>("apply_user_id", message.user_id),
        });

        if (SingletonBase<SimMainMenu>.Instance != null)
        {
            SingletonBase<SimMainMenu>.Instance.Close();
        }
    }

    /// <summary>ユーザープロフィールメニュー移動</summary>
    void ShowProfile(SSvChatMessage message)
    {
        // Opens the profile scene for the sender, then closes the main menu.
        SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>[] {
            new KeyValuePair<string, object>("user_id", message.user_id),
        });

        if (SingletonBase<SimMainMenu>.Instance != null)
        {
            SingletonBase<SimMainMenu>.Instance.Close();
        }
    }

    /// <summary>ブラックリスト登録実行</summary>
    void AddBlackList(SSvChatMessage message)
    {
        ChatBlackListConfirmDialog dialog = ChatBlackListConfirmDialog.Open("ui_fore", message.user, message.msg);
        // The dialog closes right after the request is issued, without waiting for the response.
        dialog.okEvent.onClick += (GameObject go) =>
        {
            ConnectBase connect = new ConnectBase();
            if(connect.Request(BlockuserRegistRequest.Create(message.user), (bool success, ServerWebResponse response) => 
            {
                if(success)
                {
                    HashSet<int> blackList = SingletonBase<ChatManager>.Instance.BlackList;
                    if (blackList != null)
                    {
                        // Blocking is recorded locally only after the server succeeds. The refresh
                        // then drops the user's lines through IsMessageDisplayOK.
                        blackList.Add(message.user_id);
                        OnUpdateMessage();
                    }
                }
            }))
            { }
            dialog.Close();
        };
    }

    /// <summary>不正報告実行</summary>
    void ReportMessage(SSvChatMessage message)
    {
        ChatReportConfirmDialog dialog = ChatReportConfirmDialog.Open("ui_fore", message.user, message.msg);
        dialog.okEvent.onClick += (GameObject go) =>
        {
            // Disabled so a second tap cannot send a duplicate report while waiting.
            dialog.DisableEvents(true);
            SingletonBase<ChatManager>.Instance.UnfairReport(message.uid, (long uid) =>
            {
                if (dialog != null)
                {
                    dialog.Close();
                }
                // The sender's name replaces "[USER_01]" in the localized success text.
                SimpleDialog.Open(Localization.Localize("MAIN_CHAT_REPORT_SUCCESS").Replace("[USER_01]", message.user), "ui_fore");
            });
        };
    }

    /// <summary>フィルター状態の復元</summary>
    void LoadFilterState()
    {
        // With no saved value every filter is on. A saved 0x0003 turns on World and Race only.
        FilterMask mask = (FilterMask)SystemFunction.LoadLocalInt(chatFilterMaskKey, (int)FilterMask.AllMask);
        view.FilterWorld = (mask & FilterMask.World) == FilterMask.World;
        view.FilterRace = (mask & FilterMask.Race) == FilterMask.Race;
        view.FilterAlliance = (mask & FilterMask.Alliance) == FilterMask.Alliance;
        view.FilterBeginner = (mask & FilterMask.Beginner) == FilterMask.Beginner;
        view.FilterWarRace = (mask & FilterMask.WarRace) == FilterMask.WarRace;
        view.FilterWarAlliance = (mask & FilterMask.WarAlliance) == FilterMask.WarAlliance;
        view.FilterWarFront = (mask & FilterMask.WarFront) == FilterMask.WarFront;
        view.FilterWarBack = (mask & FilterMask.WarBack) == FilterMask.WarBack;
        view.FilterWarAll = (mask & FilterMask.WarAll) == FilterMask.WarAll;
        view.FilterWarSide = (mask & FilterMask.WarSide) == FilterMask.WarSide;
    }

    /// <summary>フィルター状態の保存</summary>
    void SaveFilterState()
    {
        // Runs on each filter change, after OnUpdateMessage.
        FilterMask mask = 0;
        if (view.FilterWorld) mask |= FilterMask.World;
        if (view.FilterRace) mask |= FilterMask.Race;
        if (view.FilterAlliance) mask |= FilterMask.Alliance;
        if (view.FilterBeginner) mask |= FilterMask.Beginner;
        if (view.FilterWarRace) mask |= FilterMask.WarRace;
        if (view.FilterWarAlliance) mask |= FilterMask.WarAlliance;
        if (view.FilterWarFront) mask |= FilterMask.WarFront;
        if (view.FilterWarBack) mask |= FilterMask.WarBack;
        if (view.FilterWarAll) mask |= FilterMask.WarAll;
        if (view.FilterWarSide) mask |= FilterMask.WarSide;

        SystemFunction.SaveLocalInt(chatFilterMaskKey, (int)mask);
    }

    /// <summary>現在のチャンネルを読み込み</summary>
    IEnumerator LoadChatChannel()
    {
        // Saved values override the defaults Initialize set from the Race room.
        nowChan = SystemFunction.LoadLocalInt(chatChannelKey, nowChan);
        nowPrivateChan = SystemFunction.LoadLocalInt(chatPrivateChannelKey, nowPrivateChan);
        nowPrivatePassword = SystemFunction.LoadLocalString(chatPrivatePasswordKey, nowPrivatePassword);
        string category = SystemFunction.LoadLocalString(chatCategoryKey, nowCategory);
        // The private room is entered before its join is confirmed, so the view shows it at once.
        EnterPrivateRoom(nowPrivateChan, nowPrivatePassword);
        // Retried each frame until the manager accepts the request. A failed join resets to
        // channel 0 with no password and shows a failure dialog. Either outcome reapplies
        // IsEnable.
        while(!SingletonBase<ChatManager>.Instance.RequestGroupRoomJoin(nowPrivateChan, nowPrivatePassword, (bool isSuccess) =>
        {
            if (!isSuccess)
            {
                nowPrivateChan = 0;
                nowPrivatePassword = string.Empty;
                view.ChannelName = string.Format("Ch{0:D2}", nowPrivateChan);
                SimpleDialog.Open(Localization.Localize("MAIN_CHAT_JOIN_FAILURE"), "ui_fore");
            }
            IsEnable = isEnable;
        }, (int room_id) =>
        {
            EnterPrivateRoom(room_id);
        }))
        {
            yield return null;
        }
        // A saved category that is not the private room re-enters that room, leaving the private
        // room. A saved "wg" keeps the player in the private room.
        if (!string.IsNullOrEmpty(category))
        {
            RoomAttr attr = GetRoomAttribute(Category.PrivateRoom);
            if(attr != null && !attr.regex.IsMatch(category))
            {
                EnterRoom(nowChan, category);
            }
        }
    }

    /// <summary>現在のチャンネルを保存</summary>
    void SaveChatChannel()
    {
        // All four values are written together, so LoadChatChannel restores a matching channel,
        // password and category.
        SystemFunction.SaveLocalInt(chatChannelKey, nowChan);
        SystemFunction.SaveLocalInt(chatPrivateChannelKey, nowPrivateChan);
        SystemFunction.SaveLocalString(chatPrivatePasswordKey, nowPrivatePassword);
        SystemFunction.SaveLocalString(chatCategoryKey, nowCategory);
    }
}
