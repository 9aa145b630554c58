/*
 * Runs the colony scene's startup sequence and shared UI toggles as a singleton. A step machine in
 * m_Proc advances from Update. Init waits for the connection flag, sorts queued popups by enum
 * order, then hands off to Event or skips to End. Event plays one popup, and EventWait polls
 * m_PlayEvent until that popup's callback clears it, looping while the queue is non-empty. End
 * builds a building whose identifiers sit in temporary buffers, then marks the colony fixed. Hide
 * and Show helpers nest through a counter, and the info mode keeps one previous value so a change
 * can be undone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/** コロニーベース */
public class ColonyBase : SingletonBase<ColonyBase>
{
    /** 情報モード */
    public enum Info
    {
        None = 0,   // 情報なし
        Level,      // レベルのみ
        Balloon,    // 吹き出しのみ
        All,        // 全員

        /// <summary>
        /// Follows the last real mode, so its value equals the number of modes, 4.
        /// </summary>
        Max,
    }

    /** イベント */
    protected enum Popup
    {
        /// <summary>
        /// Declaration order is play order: Init sorts the queue by these values, so Epilogue plays
        /// first and Quest last. A popup can therefore remove a later one from the queue, as War
        /// does to QuestInfo and EventPassive does to LoginBonus.
        /// </summary>
        Epilogue = 0,   // エピローグ
        EventAce,       // エースイベント
        NewsDisp,       // ニュース表示イベント
        Notice,         // お知らせ
        Message, // メッセージ
        Shop,           // 上限越え警告
        War,            // タウン戦イベント
        QuestInfo,      // クエスト情報
        EventPassive, // パッシブ発生
        Call, // 通信要請
        LoginBonus, // ログインボーナス
        Quest, // 新クエスト
    }

    /// <summary>
    /// Passed as the timer argument when the finger pointing at the quest mark is created after
    /// quest info closes.
    /// </summary>
    private const float QUEST_INFO_FINGER_TIMER = 3.0f;

    protected ColonyConnector m_Connector = new ColonyConnector();
    /// <summary>
    /// m_InfoPrev holds only the value replaced by the latest ChangeInfo, so only one change can be
    /// undone.
    /// </summary>
    protected ColonyBase.Info m_Info = ColonyBase.Info.All;
    protected ColonyBase.Info m_InfoPrev = ColonyBase.Info.All;
    /// <summary>
    /// Popups queued for the startup sequence. Init sorts it, and Event consumes it from the front.
    /// </summary>
    protected List<Popup> m_PopupList = new List<Popup>();
    protected GameObject m_ColonyObject = null;
    protected UIEventListener m_BuildButtonEventListener = null;
    protected UIEventListener m_BuildCpButtonEventListener = null;
    protected UIEventListener m_BuildListButtonEventListener = null;
    protected UIEventListener m_HarvestButtonEventListener = null;
    protected UIEventListener m_AlertButtonEventListener = null;
    protected UILabel m_BuildListButtonLabel = null;
    /// <summary>
    /// Init returns at once every frame until this is true, so the popup sequence cannot start
    /// before it is set.
    /// </summary>
    protected bool m_ConnectComplete = false;
    /// <summary>
    /// False while the startup sequence runs; End sets it and Restart clears it.
    /// </summary>
    protected bool m_Fixed = false;
    protected bool m_Own = false;
    protected int m_VisitID = 0;
    /// <summary>
    /// Nesting depth of DisableEvents calls. Only the change between zero and one touches the
    /// menus.
    /// </summary>
    protected int m_DisableEvent = 0;
    /// <summary>
    /// Set when Event starts a popup and cleared by that popup's completion callback. EventWait
    /// does not move on while it is true.
    /// </summary>
    protected bool m_PlayEvent = false;

    protected Procedure m_Proc = null;

    //! コントローラ
    protected ColonyController Controller { get { return ColonyController.Instance; } }

    //! 確定しているかどうか
    public bool IsFixed { get { return m_Fixed; } }

    //! 通信
    public ColonyConnector Connector { get { return m_Connector; } }

    //! 情報モード
    public ColonyBase.Info InfoMode { get { return m_Info; } }

    //! レベル表示ON/OFF
    public bool IsLevel { get { return m_Info == ColonyBase.Info.Level || m_Info == ColonyBase.Info.All; } }

    //! 吹き出し表示ON/OFF
    public bool IsBalloon { get { return m_Info == ColonyBase.Info.Balloon || m_Info == ColonyBase.Info.All; } }

    //! 自分のかどうか
    public bool IsOwn { get { return m_Own; } }

    //! 訪問ID
    public int VisitID { get { return m_VisitID; } }

    //! 開始（継承して使用する）
    protected virtual void Start()
    {
        // Each step method switches the sequence by assigning m_Proc.Func, and End sets it to null
        // once the sequence is over.
        m_Proc = new Procedure(Init);
    }

    //! 更新（継承して使用する）
    protected virtual void Update()
    {
        m_Proc.Execute();
    }

    //! イベント許可
    public void EnableEvents()
    {
        // Calls with no matching DisableEvents are ignored, so the counter never goes negative.
        if( m_DisableEvent <= 0 )
        {
            return;
        }

        // Example: after two DisableEvents the count is 2. The first EnableEvents drops it to 1
        // and returns, and the second reaches 0 and re-enables both menus.
        m_DisableEvent--;

        if( m_DisableEvent > 0 )
        {
            return;
        }

        if( SingletonBase<SimMainUI>.Instance != null )
        {
            SingletonBase<SimMainUI>.Instance.EnableEvents();
        }

        if( SingletonBase<SimMainMenu>.Instance != null )
        {
            SingletonBase<SimMainMenu>.Instance.EnableEvents();
        }
    }

    //! イベント不許可
    public void DisableEvents()
    {
        // Only the first of nested calls disables the menus; later ones just deepen the count.
        m_DisableEvent++;

        if( m_DisableEvent > 1 )
        {
            return;
        }

        if( SingletonBase<SimMainUI>.Instance != null )
        {
            SingletonBase<SimMainUI>.Instance.DisableEvents();
        }

        if( SingletonBase<SimMainMenu>.Instance != null )
        {
            SingletonBase<SimMainMenu>.Instance.DisableEvents();
        }
    }

    //! MainUI隠し
    public void HideMainUI()
    {
        // Raises the disable counter, so every HideMainUI needs a matching ShowMainUI or another
        // EnableEvents before events come back.
        DisableEvents();

        if( SingletonBase<SimMainUI>.Instance != null )
        {
            SingletonBase<SimMainUI>.Instance.HideAll();
        }

        if( SingletonBase<SimMainMenu>.Instance != null )
        {
            SingletonBase<SimMainMenu>.Instance.HideAll();
        }

        if( SingletonBase<VisitMainUI>.Instance != null )
        {
            SingletonBase<VisitMainUI>.Instance.HideAll();
        }
    }

    //! MainUI表示
    public void ShowMainUI()
    {
        EnableEvents();

        if( SingletonBase<SimMainUI>.Instance != null )
        {
            SingletonBase<SimMainUI>.Instance.ShowAll();
        }

        if( SingletonBase<SimMainMenu>.Instance != null )
        {
            SingletonBase<SimMainMenu>.Instance.ShowAll();
        }

        if( SingletonBase<VisitMainUI>.Instance != null )
        {
            SingletonBase<VisitMainUI>.Instance.ShowAll();
        }
    }

    //! 下UI隠し
    public void HideDownUI()
    {
        DisableEvents();

        // Unlike the other helpers, this pair does not check the singletons for null before
        // calling them.
        SingletonBase<SimMainUI>.Instance.HideSide();
        SingletonBase<SimMainMenu>.Instance.HideDown();
        SingletonBase<SimMainUI>.Instance.HideNews();
    }

    //! 下UI表示
    public void ShowDownUI()
    {
        EnableEvents();

        SingletonBase<SimMainUI>.Instance.ShowSide();
        SingletonBase<SimMainMenu>.Instance.ShowDown();
        SingletonBase<SimMainUI>.Instance.ShowNews();
    }

    /// <summary>
    /// Hides everything except the top-left of SimMainUI and the top-left area's counterpart
    /// resource display; SimMainUI keeps its other parts hidden individually rather than through
    /// HideAll.
    /// </summary>
    public void HideExceptResource()
    {
        DisableEvents();

        if( SingletonBase<SimMainUI>.Instance != null )
        {
            SingletonBase<SimMainUI>.Instance.HideSide();
            SingletonBase<SimMainUI>.Instance.HideTopLeft();
            SingletonBase<SimMainUI>.Instance.HideNews();
        }

        if( SingletonBase<SimMainMenu>.Instance != null )
        {
            SingletonBase<SimMainMenu>.Instance.HideAll();
        }

        if( SingletonBase<VisitMainUI>.Instance != null )
        {
            SingletonBase<VisitMainUI>.Instance.HideAll();
        }
    }

    public void ShowExceptResource()
    {
        EnableEvents();

        if( SingletonBase<SimMainUI>.Instance != null )
        {
            SingletonBase<SimMainUI>.Instance.ShowSide();
            SingletonBase<SimMainUI>.Instance.ShowTopLeft();
            SingletonBase<SimMainUI>.Instance.ShowNews();
        }

        if( SingletonBase<SimMainMenu>.Instance != null )
        {
            SingletonBase<SimMainMenu>.Instance.ShowAll();
        }

        if( SingletonBase<VisitMainUI>.Instance != null )
        {
            SingletonBase<VisitMainUI>.Instance.ShowAll();
        }
    }

    //! 情報モードを取得（レベル）
    public bool IsInfoLevel(ColonyBase.Info info)
    {
        // True for Level and All, false for None and Balloon. It tests the given value, not the
        // current mode.
        return info == ColonyBase.Info.Level || info == ColonyBase.Info.All;
    }

    //! 情報モードを取得（バルーン）
    public bool IsInfoBalloon(ColonyBase.Info info)
    {
        return info == ColonyBase.Info.Balloon || info == ColonyBase.Info.All;
    }

    //! 情報モードを変更
    public void ChangeInfo(ColonyBase.Info info)
    {
        // Example: changing None to Level and then to Balloon leaves Level as the previous mode.
        // ReturnInfo then restores Level, and a second ReturnInfo keeps Level.
        m_InfoPrev = m_Info;
        m_Info = info;

        Controller.ChangeInfo();
    }

    //! 情報モードを戻す
    public void ReturnInfo()
    {
        m_Info = m_InfoPrev;

        Controller.ChangeInfo();
    }

    //! ユーザーコロニー再初期化
    public void Restart()
    {
        // Sends the step machine back to Init on the next update and clears m_Fixed until End runs
        // again.
        m_Proc.Func = Init;
        m_Fixed = false;
    }

    //! 開始
    protected override void OnSingletonAwake()
    {
        // Loads the shared colony prefab and parents the instance under this object. The "(Clone)"
        // suffix Unity adds to instance names is stripped so the object keeps the prefab's name.
        m_ColonyObject = Instantiate(ResourceLoader.Load(ColonyDef.GetPath(ColonyDef.Path.None) + "colony_object.prefab")) as GameObject;
        if (m_ColonyObject != null)
        {
            m_ColonyObject.name = m_ColonyObject.name.Replace("(Clone)", string.Empty);
            m_ColonyObject.transform.parent = transform;
        }
    }

    //! 終了
    protected override void OnSingletonDestroy()
    {
        m_ColonyObject = null;
        m_BuildButtonEventListener = null;
        m_BuildListButtonEventListener = null;
        m_HarvestButtonEventListener = null;
        m_AlertButtonEventListener = null;
        m_BuildListButtonLabel = null;

        // A request still in progress is aborted before the connector reference is dropped.
        if (m_Connector != null && m_Connector.IsConnecting)
        {
            m_Connector.Abort();
        }

        m_Connector = null;
        m_Proc = null;
        m_PopupList.Clear();
        m_PopupList = null;
    }

    private void RemoveAceEvent()
    {
        UIManager.ClearGroup("ace_event");
    }

    private void Init()
    {
        if (!m_ConnectComplete)
        {
            return;
        }

        // Sorts by enum value, e.g. [Quest, Notice, Epilogue] becomes [Epilogue, Notice, Quest].
        m_PopupList.Sort((Popup l, Popup r) => { return (int)l - (int)r; });

        // During a tutorial the queued popups are not played and the sequence goes straight to
        // End.
        if( m_PopupList.Count > 0 && !TutorialManager.IsTutorial )
        {
            SingletonBase<SimMain>.Instance.HideAll();
            m_Proc.Func = Event;

            // With both queued, only the Quest popup plays.
            if (m_PopupList.Contains(Popup.Quest) && m_PopupList.Contains(Popup.QuestInfo))
            {
                m_PopupList.Remove(Popup.QuestInfo);
            }
        }
        else
        {
            m_Proc.Func = End;
        }
    }

    private void Event()
    {
        // The front entry is removed before it is handled, so each queued popup plays once.
        Popup popup = m_PopupList[0];
        m_PopupList.RemoveAt(0);
        m_PlayEvent = true;

        switch (popup)
        {
        case Popup.Epilogue:
            {
                // m_PlayEvent stays set here, so EventWait keeps waiting while the scene changes.
                SceneManager.ChangeScene("epilogue", SceneManager.Type.Object, false, 0.5f, false);
                break;
            }

        case Popup.EventAce:
            {
                // イベント生成
                UIManager.BeginGroup("ace_event");
                AceEventController controller = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Event/Ace/ace_anim.prefab", "ui_fore").GetComponent<AceEventController>();
                controller.FinishedDelegate += () =>
                {
                    m_PlayEvent = false;

                    // The flag is cleared when the animation reports it has finished, and its UI
                    // group is removed after a 0.1 second delay.
                    Invoke("RemoveAceEvent", 0.1f);
                };
                UIManager.EndGroup();

                break;
            }

        case Popup.NewsDisp:
            {
                // ニュース表示イベント生成
                EventWebView.Create(WebViewURLDef.GetNewsDispUrl(), "overlay", PlayerContext.newsDisp.disable_msec * 0.001f, () =>
                {
                    m_PlayEvent = false;
                });
                break;
            }

        case Popup.Notice:
            {
                NoticeWindow window = NoticeWindow.Create(PlayerContext.notice);

                if( window != null )
                {
                    Action<NoticeWindow> finished = null;
                    // The handler removes itself so one window firing twice cannot clear the flag
                    // for a later popup. When Create returns null, the flag is cleared at once.
                    finished = ( NoticeWindow win ) =>
                    {
                        m_PlayEvent = false;

                        win.FinishedDelegate -= finished;
                    };

                    window.FinishedDelegate += finished;                    
                }
                else
                {
                    m_PlayEvent = false;
                }
                break;
            }

        case Popup.Message:
            {
                // Declared before assignment so the lambda can call itself. Each dialog's callback
                // shows the next message, and the flag clears after the last one; an empty message
                // list clears it at once.
                Action<IEnumerator<string>> disp = null;

                disp = ( IEnumerator<string> e ) =>
                {
                    if ( e.MoveNext() )
                    {
                        SimpleDialog.Open( e.Current, "overlay", null, () => disp( e ), null, null );
                    }
                    else
                    {                        
                        m_PlayEvent = false;
                    }
                };

                disp( PlayerContext.popupMessage.GetEnumerator() );
            }
            break;

        case Popup.Shop:
            {
                // CPショップ警告
                NotificationDialogShopLimit dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Notification/notification_shop_limit.prefab", "overlay").GetComponent<NotificationDialogShopLimit>();
                // The flag is cleared only when the dialog closes without going to the shop; going
                // to the shop leaves it set while the scene changes.
                dialog.Setup(PlayerContext.notificationShopItemList, () =>
                {
                    // CPショップへ遷移する
                    SceneManager.ChangeScene( "cpshop", SceneManager.Type.Object, true );
                }, ( bool toShopFlag ) =>
                {
                    if ( !toShopFlag )
                    {
                        m_PlayEvent = false;
                    }
                });
                break;
            }

        case Popup.War:
            {
                // スキット再生
                SkitPlayer player = SkitPlayer.Open("overlay");
                player.DataModel = new SkitDataModel(PlayerContext.townWarInfo.skit);
                player.PlaySceneAt(0, () =>
                {
                    player.Close();
                    m_PlayEvent = false;
                    // QuestInfo sorts after War, so removing it here stops it from playing next.
                    if (m_PopupList.Contains(Popup.QuestInfo))
                    {
                        m_PopupList.Remove(Popup.QuestInfo);
                    }
                });
                break;
            }

        case Popup.QuestInfo:
            {
                // With no quest icon the popup is skipped and the flag cleared immediately.
                if (PlayerContext.IsQuestIcon)
                {
                    // クエスト情報表示
                    ColonyQuestInfoMain infoMain = SceneManager.LoadAdditive("quest_info").GetComponent<ColonyQuestInfoMain>();
                    infoMain.FinishedDelegate += () =>
                    {
                        m_PlayEvent = false;

                        Action createFinger = () => { TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Right, Vector2.zero, SimMainUI.Instance.TransformQuestMark, 0, true, QUEST_INFO_FINGER_TIMER); };

                        // The finger needs the quest mark on screen. If it has not slid in yet, a
                        // one-shot handler unsubscribes itself and creates the finger on the first
                        // slide-in.
                        if( SimMainUI.Instance.ShowedQuest )
                        {
                            createFinger();
                        }
                        else
                        {
                            Action slideinDelegate = null;
                            slideinDelegate = () =>
                            {
                                SimMainUI.Instance.SlideinQuestDelegate -= slideinDelegate;
                                createFinger();
                            };

                            SimMainUI.Instance.SlideinQuestDelegate += slideinDelegate;
                        }
                    };
                }
                else
                {
                    m_PlayEvent = false;
                }
                break;
            }

        case Popup.EventPassive:
            {
                // The flag is cleared to consume the event and stays set for this popup, and the
                // passive event scene loads when the caution effect is destroyed.
                if( PlayerContext.isPassiveEvent )
                {
                    PlayerContext.isPassiveEvent = false;
                    BgmManager.ChangeBGM( BgmManager.BGM_INDEX.None );

                    FieldmapEffectSignCaution caution = FieldmapEffectSignCaution.CreateNormal( "overlay", ( PlayerContext.passiveEventSkit == null ) );

                    caution.onDestroyDelegate = () =>
                    {
                        // パッシブイベントシーン生成
                        SceneManager.ChangeScene( "event_passive_anim", SceneManager.Type.Object, false );
                    };

                    // ログインボーナスを再生しないように修正
                    if( m_PopupList.Contains( Popup.LoginBonus ) )
                    {
                        m_PopupList.Remove( Popup.LoginBonus );
                    }
                }
                else
                {
                    m_PlayEvent = false;
                }

                break;
            }

        case Popup.Call:
            {
                // 通信要請
                if( PlayerContext.call.chara_id != 0 )
                {
                    ColonyCallingMain main = ColonyCallingMain.Create( PlayerContext.call, "ui_fore" );
                    main.onCancel = () =>
                    {
                        m_PlayEvent = false;
                    };
                }
                else
                {
                    m_PlayEvent = false;
                }
                break;
            }

        case Popup.LoginBonus:
            {
                // ログインボーナスと日付が変わった
                if ( PlayerContext.isLoginBonus )
                {
                    // The same delegate is passed for both dialog callbacks, so either one
                    // consumes the bonus and changes scene while the flag stays set.
                    Action okDelegate = () =>
                    {
                        PlayerContext.isLoginBonus = false;
                        SceneManager.ChangeScene( "login_bonus", SceneManager.Type.Object, false, 0.5f, false );
                    };
                    SimpleDialog.Open( Localization.Localize( "OTHER_DATE_CHANGED_MESSAGE" ), "overlay", null, null, okDelegate, okDelegate );
                }
                else
                {
                    m_PlayEvent = false;
                }
                break;
            }

        case Popup.Quest:
            {
                if (SimMainUI.Instance != null)
                {
                    SSvQuest quest = PlayerContext.getQuestTab(6);
                    // The skit plays only when the quest is both new and has a start skit;
                    // otherwise the popup is skipped.
                    if (quest.new_flg != 0 && quest.skit_start_id != 0)
                    {
                        // クエストに「New!!」表記をつける
                        QuestConnector.Instance.CheckNewQuest(quest, true, null);

                        // スキット再生
                        SkitPlayer player = SkitPlayer.PlayScene("overlay", quest.skit_start_id);
                        player.onFinish = () =>
                        {
                            // The flag clears only after the skit finishes and the quest detail
                            // window's callback fires.
                            SimMainUI.Instance.OpenQuestDetailWindow(quest, null, (QuestDetailDialog dialog) =>
                            {
                                m_PlayEvent = false;
                            });
                        };

                        SimQuestIcon questIcon = SimMainUI.Instance.GetQuestIcon(quest);
                        if (questIcon != null)
                        {
                            questIcon.UpdateQuest();
                        }
                    }
                    else
                    {
                        m_PlayEvent = false;
                    }
                }
                else
                {
                    m_PlayEvent = false;
                }
                break;
            }
        }

        // Set after the switch, so even popups that cleared the flag synchronously pass through
        // one EventWait step.
        m_Proc.Func = EventWait;
    }

    private void EventWait()
    {
        if( m_PlayEvent )
        {
            return;
        }

        // The main UI hidden in Init is shown again only once the queue is empty.
        if( m_PopupList.Count > 0 )
        {
            m_Proc.Func = Event;
        }
        else
        {
            SingletonBase<SimMain>.Instance.ShowAll();

            m_Proc.Func = End;
        }
    }

    private void End()
    {
        string inventryBldgId = StaticManager.GetTemporaryBuffer("inventory-bldg-id", null);
        string inventryBldgUid = StaticManager.GetTemporaryBuffer("inventory-bldg-uid", null);
        string inventryBldgLevel = StaticManager.GetTemporaryBuffer("inventory-bldg-level", null);

        // All three buffer values must be present and parse as short, long and int. For example
        // "12", "34567" and "2" call Build(12, 34567, 2), and any failure builds nothing.
        if( !string.IsNullOrEmpty(inventryBldgId) && !string.IsNullOrEmpty(inventryBldgUid) && !string.IsNullOrEmpty(inventryBldgLevel) )
        {
            short buildId;
            long buildUid;
            int buildLevel;

            if (Int16.TryParse(inventryBldgId, out buildId) && Int64.TryParse(inventryBldgUid, out buildUid) && Int32.TryParse(inventryBldgLevel, out buildLevel))
            {
                // インベントリから受取建物を建築する
                ColonyController.Instance.Build(buildId, buildUid, buildLevel);
            }
        }
        // Marks the colony fixed and stops the step machine whether or not a building was placed.
        m_Fixed = true;
        m_Proc.Func = null;
    }

    protected void OnClickBuild(GameObject go)
    {
        // Ignored while a building is held or a tile is selected.
        if (Controller.BldgData != null || Controller.SelectBldgTile != null)
        {
            return;
        }

        // Each plain build starts with UseCp off, and OnClickBuildCp turns it back on afterward.
        Controller.UseCp = false;

        SceneManager.LoadAdditive("colony_build");
        // Hiding raises the event disable counter, which a matching show must undo.
        ColonyBase.Instance.HideMainUI();
    }

    protected void OnClickBuildCp(GameObject go)
    {
        if (Controller.BldgData != null || Controller.SelectBldgTile != null)
        {
            return;
        }

        OnClickBuild(null);
        SSvCpShopItemBaseData cpItemData = DataContext.GetCpShopItemBaseData(10000001);
        // The reminder shows the price of shop item 10000001. UseCp is set after OnClickBuild,
        // which resets it to false.
        SimpleDialog.Open(Localization.Localize("COLONY_BUILD_RESERVE_CP_REMINDER").Replace("[CP_01]", cpItemData.price.ToString()), "overlay", null, null, null, null, null, DialogBase.Option.NoSoundOpen);
        Controller.UseCp = true;
    }

    protected void OnClickBuildList(GameObject go)
    {
        // Uses the same guard as OnClickBuild, but this path changes neither UseCp nor the main
        // UI.
        if (Controller.BldgData != null || Controller.SelectBldgTile != null)
        {
            return;
        }

        SceneManager.LoadAdditive("colony_build_list");
    }
}
