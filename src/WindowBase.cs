/*
 * Base for popup windows that open and close by playing one Animation clip forward or in reverse.
 * Open and Close start the clip and set Opening or Closing as m_Proc.Func, and Update runs
 * m_Proc.Execute each frame. Once the clip stops, that step raises the opened or closed delegate
 * and clears Func. Calls made while a transition runs are only recorded as flags and replayed when
 * it finishes, so a Close during opening runs after the open animation ends. Awake pushes the
 * object to StaticManager, and OnDestroy pops it.
 */
using System;
using UnityEngine;

[AddComponentMenu("Velrenia/Common/WindowBase")]
public class WindowBase : MonoBehaviour
{
    /// <summary>
    /// Used by Awake when m_AnimationName is null or empty.
    /// </summary>
    private const string DEFAULT_ANIMATION_NAME = "window_open";
    protected const float ANIM_SPEED = 1.0f;

    /// <summary>
    /// 閉じるボタン.
    /// </summary>
    [SerializeField]
    protected UIEventListener m_CloseButton;

    /// <summary>
    /// UIにくっ付くおまけのGameObject.
    /// </summary>
    [SerializeField]
    protected GameObject m_Decor;

    /// <summary>
    /// アニメーションの名前.
    /// </summary>
    [SerializeField]
    protected string m_AnimationName;

    /// <summary>
    /// アニメーションクラス.
    /// </summary>
    protected UnityEngine.Animation m_Anim;

    /// <summary>
    /// アニメーションステート.
    /// </summary>
    protected UnityEngine.AnimationState m_AnimState;

    /// <summary>
    /// オープン完了通知デリゲート.
    /// </summary>
    protected Action<WindowBase> m_OpenedDelegate;

    /// <summary>
    /// クローズ完了通知デリゲート.
    /// </summary>
    protected Action<WindowBase> m_ClosedDelegate;

    /// <summary>
    /// クローズボタン専用通知デリゲート.
    /// </summary>
    protected Action<GameObject> m_CloseButtonDelegate;

    /// <summary>
    /// クローズ要求.
    /// </summary>
    protected bool m_RequestClose;

    /// <summary>
    /// オープン要求.
    /// </summary>
    protected bool m_RequestOpen;
    /// <summary>
    /// Sound flags handed to the queued Close or Open when it is replayed.
    /// </summary>
    protected bool m_RequestCloseSe;
    protected bool m_RequestOpenSe;

    /// <summary>
    /// 操作をロックする.
    /// </summary>
    protected bool m_Locked;

    /// <summary>
    /// ウィンドウオープン時のSE再生有効無効.
    /// </summary>
    [SerializeField]
    protected bool m_PlayOpeningSe = true;

    /// <summary>
    /// A non-null Func means a transition is running, and new Open or Close calls are deferred.
    /// </summary>
    protected Procedure m_Proc = new Procedure();

    /// <summary>
    /// オープン完了通知デリゲート プロパティ.
    /// </summary>
    public Action<WindowBase> OpenedDelegate
    {
        get
        {
            return m_OpenedDelegate;
        }

        set
        {
            m_OpenedDelegate = value;
        }
    }

    /// <summary>
    /// クローズ完了通知デリゲート プロパティ.
    /// </summary>
    public Action<WindowBase> ClosedDelegate
    {
        get
        {
            return m_ClosedDelegate;
        }

        set
        {
            m_ClosedDelegate = value;
        }
    }

    /// <summary>
    /// クローズボタン専用通知デリゲート プロパティ.
    /// </summary>
    public Action<GameObject> CloseButtonDelegate
    {
        get
        {
            return m_CloseButtonDelegate;
        }

        set
        {
            m_CloseButtonDelegate = value;
        }
    }

    /// <summary>
    /// 開き中.
    /// </summary>
    public bool IsOpening
    {
        get
        {
            // True from Open, or from Awake with auto-play, until Opening sees the clip stop.
            return m_Proc.Func == Opening;
        }
    }

    /// <summary>
    /// 閉じ中.
    /// </summary>
    public bool IsClosing
    {
        get
        {
            return m_Proc.Func == Closing;
        }
    }

    /// <summary>
    /// ロック.
    /// </summary>
    public bool Locked
    {
        get
        {
            return m_Locked;
        }

        set
        {
            m_Locked = value;
        }
    }

    /// <summary>
    /// アニメーション再生フラグ。
    /// </summary>
    public bool PlayAnimAuto
    {
        get
        {
            // Reads m_Anim, so it is usable only after Awake has fetched the component.
            return m_Anim.playAutomatically;
        }

        set
        {
            m_Anim.playAutomatically = value;
        }
    }

    /// <summary>
    /// 背景に付く UISprite .
    /// </summary>
    public UISprite SpriteWall
    {
        get
        {
            return m_SpriteWall;
        }

        set
        {
            m_SpriteWall = value;
        }
    }

    /// <summary>
    /// 背景に付く UISprite .
    /// </summary>
    [SerializeField]
    protected UISprite m_SpriteWall;

    protected virtual void Awake()
    {
        StaticManager.Push(gameObject);
        
        // Below high quality, the background sprite is switched off.
        if (!OptionContext.IsQualityHigh && m_SpriteWall != null)
        {
            m_SpriteWall.enabled = false;
        }

        if (string.IsNullOrEmpty(m_AnimationName) == true)
        {
            m_AnimationName = DEFAULT_ANIMATION_NAME;
        }

        // Used without a check, so the object needs an Animation component that holds a clip named
        // m_AnimationName; otherwise the state lookup below comes back empty and the next line
        // fails.
        m_Anim = GetComponent<UnityEngine.Animation>();
        // An auto-playing clip starts by itself, so only the Opening step and sound are set here.
        if (m_Anim.playAutomatically == true)
        {
            m_Proc.Func = Opening;
            if (m_PlayOpeningSe == true)
            {
                SeManager.PlaySE(88);
            }
        }

        m_AnimState = m_Anim[m_AnimationName];
        m_AnimState.speed = ANIM_SPEED;
        // Starting at time 0 with positive speed plays the clip forward from its start.
        m_AnimState.time = 0.0f;

        if (m_CloseButton != null)
        {
            m_CloseButton.onClick = OnClickClose;
        }

        // The decor stays hidden until an open finishes.
        if (m_Decor != null)
        {
            m_Decor.SetActive(false);
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        m_Proc.Execute();
    }

    protected virtual void OnDestroy()
    {
        // Pops the StaticManager entry pushed in Awake, then drops the references this component
        // holds.
        StaticManager.Pop(gameObject);
        m_CloseButton = null;
        m_Decor = null;
        m_AnimationName = null;
        m_Anim = null;
        m_AnimState = null;
        m_OpenedDelegate = null;
        m_ClosedDelegate = null;
        m_CloseButtonDelegate = null;
        m_Proc = null;
    }

    public virtual void Open()
    {
        Open(true);
    }

    /// <summary>
    /// 開く.
    /// </summary>
    public virtual void Open(bool se)
    {
        // While a transition runs, the request is only recorded. Closing replays it after the
        // close animation. If the window is already opening, Opening clears the flag when it
        // finishes, without opening a second time.
        if (m_Proc.Func != null)
        {
            m_RequestOpen = true;
            m_RequestOpenSe = se;
            return;
        }

        m_AnimState.speed = ANIM_SPEED;
        m_AnimState.time = 0.0f;
        m_Anim.Play(m_AnimationName);
        if (se == true)
        {
            SeManager.PlaySE(88);
        }

        m_Proc.Func = Opening;
    }

    /// <summary>
    /// 閉じる.
    /// </summary>
    public virtual void Close()
    {
        Close(true);
    }

    /// <summary>
    /// 閉じる.
    /// </summary>
    public virtual void Close(bool se)
    {
        // A Close during opening is replayed by Opening once the open ends, and the opened
        // delegate is then skipped. A Close during closing just has its flag cleared by Closing.
        if (m_Proc.Func != null)
        {
            m_RequestClose = true;
            m_RequestCloseSe = se;
            return;
        }

        // Negative speed from the clip's end plays the open clip backwards, e.g. a 0.5 second clip
        // runs from 0.5 back to 0.
        m_AnimState.speed = -ANIM_SPEED;
        m_AnimState.time = m_AnimState.length;
        m_Anim.Play(m_AnimationName);
        if (se == true)
        {
            SeManager.PlaySE(81);
        }

        // The decor is hidden as soon as closing starts and shown again only after a completed
        // open.
        if (m_Decor != null)
        {
            m_Decor.SetActive(false);
        }

        m_Proc.Func = Closing;
    }

    /// <summary>
    /// オープン処理.
    /// </summary>
    private void Opening()
    {
        // Runs each frame until the clip stops.
        if (m_Anim.IsPlaying(m_AnimationName) == true)
        {
            return;
        }

        if (m_RequestClose == true)
        {
            // Func is cleared first so that Close starts right away instead of being queued again.
            m_Proc.Func = null;
            m_RequestClose = false;
            Close(m_RequestCloseSe);
        }
        else
        {
            if (m_OpenedDelegate != null)
            {
                m_OpenedDelegate(this);
            }

            if (m_Decor != null)
            {
                m_Decor.SetActive(true);
            }

            m_RequestOpen = false;
            m_Proc.Func = null;
        }
    }

    /// <summary>
    /// クローズ処理.
    /// </summary>
    private void Closing()
    {
        if (m_Anim.IsPlaying(m_AnimationName) == true)
        {
            return;
        }

        if (m_RequestOpen == true)
        {
            // Func is cleared first so that Open starts right away instead of being queued again.
            m_Proc.Func = null;
            m_RequestOpen = false;
            Open(m_RequestOpenSe);
        }
        else
        {
            if (m_ClosedDelegate != null)
            {
                m_ClosedDelegate(this);
            }

            m_RequestClose = false;
            m_Proc.Func = null;
        }
    }

    /// <summary>
    /// クローズボタンタップ.
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        // Clicks made while the clip plays are ignored. Otherwise Close runs first, so the
        // close-button delegate sees a window that is already closing.
        if (m_Anim.IsPlaying(m_AnimationName) == true)
        {
            return;
        }

        Close();

        if (m_CloseButtonDelegate != null)
        {
            m_CloseButtonDelegate(go);
        }
    }

    /// <summary>
    /// Backキー送信.
    /// </summary>
    private void SendMessageBack()
    {
        // A locked window ignores it. Otherwise it acts like a close-button click and passes null
        // when there is no close button.
        if (m_Locked == true)
        {
            return;
        }

        if (m_CloseButton != null)
        {
            OnClickClose(m_CloseButton.gameObject);
        }
        else
        {
            OnClickClose(null);
        }
    }
}
