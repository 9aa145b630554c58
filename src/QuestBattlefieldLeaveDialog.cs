/*
 * Shows a confirmation dialog for leaving a quest battlefield. The static Open overloads fill in
 * defaults, then the last one instantiates the prefab on the given UI layer and passes every
 * callback to Set. Set hands the shared values to the DialogBase Set overload, stores the OK and
 * cancel callbacks in fields, subscribes this instance's click handlers, and assigns every label
 * text and localization key. A click is ignored while IsPlaying is true. Otherwise the dialog is
 * closed first and the stored OK or cancel callback runs afterwards.
 */
using System;
using UnityEngine;

public class QuestBattlefieldLeaveDialog : DialogBase
{
    /// <summary>
    /// Open passes this path to UIManager.Instantiate. The prefab must carry a
    /// QuestBattlefieldLeaveDialog component, because Open calls Set on the result of GetComponent.
    /// </summary>
    private static readonly string PREFAB_PATH = "Assets/Resources/Prefabs/Quest/quest_battlefield_leave_dialog.prefab";

    /// <summary>
    /// Set subscribes OnClickOk and OnClickCancel to the onClick events of these two listeners.
    /// </summary>
    [SerializeField]
    private UIEventListener m_EventOk;
    [SerializeField]
    private UIEventListener m_EventCancel;
    [SerializeField]
    private UILabel m_LabelOk;
    [SerializeField]
    private UILabel m_LabelCancel;

    /// <summary>
    /// Set assigns a fixed key to each of these five components. This class itself never reads the
    /// message argument; only the base Set receives it.
    /// </summary>
    [SerializeField]
    private UILocalize m_LocalizeTitle;
    [SerializeField]
    private UILocalize m_LocalizeAbstract;
    [SerializeField]
    private UILocalize m_LocalizeAttention;
    [SerializeField]
    private UILocalize m_LocalizeMain;
    [SerializeField]
    private UILocalize m_LocalizeConfirmation;

    /// <summary>
    /// Set stores these, and the click handlers call them after Close. A null delegate means the
    /// click only closes the dialog.
    /// </summary>
    protected Action m_OkButtonDelegate = null;     //!< OK ボタンのデリゲード
    protected Action m_CancelButtonDelegate = null;     //!< cancel ボタンのデリゲード

    /// <summary>
    /// The Awake, Start, Update and OnDestroy overrides only forward to DialogBase and add no work.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// ダイアログクリエイト
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="layer">レイヤー</param>
    /// <param name="openedDelegate">開け終わったときのデリゲード関数</param>
    /// <param name="closedDelegate">閉じ終わったときのデリゲード関数</param>
    /// <param name="okButtonDelegate">OK ボタンを押したときのデリゲード関数</param>
    /// <param name="cancelButtonDelegate">cancel ボタンを押したときのデリゲード関数</param>
    /// <returns></returns>
    public static GameObject Open(
            string message,
            string layer,
            Action openedDelegate,
            Action closedDelegate,
            Action closeButtonDelegate,
            Action okButtonDelegate,
            Action cancelButtonDelegate)
    {
        // Passes a null okText, so Set falls back to the localized OK label.
        return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, null);
    }
    /// <summary>
    /// ダイアログクリエイト
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="layer">レイヤー</param>
    /// <param name="openedDelegate">開け終わったときのデリゲード関数</param>
    /// <param name="closedDelegate">閉じ終わったときのデリゲード関数</param>
    /// <param name="okButtonDelegate">OK ボタンを押したときのデリゲード関数</param>
    /// <param name="cancelButtonDelegate">cancel ボタンを押したときのデリゲード関数</param>
    /// <param name="okText">OKボタンのテキスト</param>
    /// <returns></returns>
    public static GameObject Open(
            string message,
            string layer,
            Action openedDelegate,
            Action closedDelegate,
            Action closeButtonDelegate,
            Action okButtonDelegate,
            Action cancelButtonDelegate,
            string okText)
    {
        // Uses DialogBase.Option.None as the option.
        return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, DialogBase.Option.None);
    }

    /// <summary>
    /// ダイアログクリエイト
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="layer">レイヤー</param>
    /// <param name="openedDelegate">開け終わったときのデリゲード関数</param>
    /// <param name="closedDelegate">閉じ終わったときのデリゲード関数</param>
    /// <param name="okButtonDelegate">OK ボタンを押したときのデリゲード関数</param>
    /// <param name="cancelButtonDelegate">cancel ボタンを押したときのデリゲード関数</param>
    /// <param name="okText">OKボタンのテキスト</param>
    /// <param name="opt">オプション</param>
    /// <returns></returns>
    public static GameObject Open(
            string message,
            string layer,
            Action openedDelegate,
            Action closedDelegate,
            Action closeButtonDelegate,
            Action okButtonDelegate,
            Action cancelButtonDelegate,
            string okText,
            DialogBase.Option opt)
    {
        // The layer's current depth from DialogBase is passed to Instantiate, so the dialog is
        // created at that depth.
        int depth = DialogBase.CurrentDepth(layer);
        GameObject go = UIManager.Instantiate(PREFAB_PATH, layer, UIAnchor.Side.Center, null, null, depth);
        // If instantiation returns null, nothing is set up and null goes back to the caller.
        if (go != null)
        {
            QuestBattlefieldLeaveDialog dlg = go.GetComponent<QuestBattlefieldLeaveDialog>();
            Action closeAct = closeButtonDelegate;
            // closeButtonDelegate goes to the base Set and is kept separate from the cancel
            // callback.
            dlg.Set(message, openedDelegate, closedDelegate, closeAct, okButtonDelegate, cancelButtonDelegate, okText, opt, layer);
        }

        return go;
    }

    /// <summary>
    /// 設定
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="openedDelegate">開け終わったときのデリゲード関数</param>
    /// <param name="closedDelegate">閉じ終わったときのデリゲード関数</param>
    /// <param name="okButtonDelegate">OK ボタンを押したときのデリゲード関数</param>
    /// <param name="okText">OKボタンのテキスト</param>
    /// <param name="opt">オプション</param>
    /// <param name="layer">レイヤー</param>
    protected void Set(string message, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, Action cancelButtonDelegate, string okText, Option opt, string layer)
    {
        // The base overload takes the message, the open, close and close-button callbacks, the
        // option and the layer. The rest of this method covers only the OK and cancel buttons and
        // the fixed texts.
        Set(message, openedDelegate, closedDelegate, closeButtonDelegate, opt, layer);
        // Subscriptions use +=, so each call to Set on the same instance adds one more handler to
        // each button.
        m_EventOk.onClick += this.OnClickOk;
        m_OkButtonDelegate = okButtonDelegate;

        m_EventCancel.onClick += this.OnClickCancel;
        m_CancelButtonDelegate = cancelButtonDelegate;

        // Only null falls back to the default, so an empty okText still replaces the OK label.
        if (okText != null)
        {
            m_LabelOk.text = okText;
        }
        else
        {
            m_LabelOk.text = Localization.instance.Get("OTHER_BUTTON_OK");
        }
        this.m_LabelCancel.text = Localization.instance.Get("QUEST_EMERGENCY_DIALOG_BTN_CANCELL");

        // Local helper that assigns a localization key to one UILocalize component.
        Action<UILocalize, string> SetText = (loc, key) =>
        {
            loc.key = key;
        };

        SetText(this.m_LocalizeTitle, "QUEST_EMERGENCY_DIALOG_LABEL_TITLE");
        SetText(this.m_LocalizeAbstract, "QUEST_EMERGENCY_DIALOG_LABEL_ABSTRACT");
        SetText(this.m_LocalizeAttention, "QUEST_EMERGENCY_DIALOG_LABEL_ATTENTION");
        SetText(this.m_LocalizeMain, "QUEST_EMERGENCY_DIALOG_LABEL_MAIN");
        SetText(this.m_LocalizeConfirmation, "QUEST_EMERGENCY_DIALOG_LABEL_CONFIRMAITON");
    }

    /// <summary>
    /// OKボタン クリックイベント
    /// </summary>
    /// <param name="go">GameObject</param>
    protected void OnClickOk(GameObject go)
    {
        // While IsPlaying is true the click is dropped entirely: the dialog stays open and the
        // callback does not run.
        if (this.IsPlaying)
        {
            return;
        }

        // Close is requested before the callback runs, so the callback always runs after closing
        // has started.
        Close(); // ダイアログを閉じる

        if (m_OkButtonDelegate != null)
        {
            m_OkButtonDelegate();
        }
    }

    /// <summary>
    /// cancel ボタン クリックイベント
    /// </summary>
    /// <param name="go">GameObject</param>
    protected void OnClickCancel(GameObject go)
    {
        // Follows the same gate and order as OnClickOk, but runs the cancel callback.
        if (this.IsPlaying)
        {
            return;
        }

        Close(); // ダイアログを閉じる

        if (m_CancelButtonDelegate != null)
        {
            m_CancelButtonDelegate();
        }
    }
}
