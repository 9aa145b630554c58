/*
 * Shows a particle effect under each finger touch, taken from a fixed pool of six TouchEffect
 * instances on the system camera's layer. FingerGestures events drive the manager. Finger down
 * takes an inactive effect, places and plays it, and records it under the finger index; dragging
 * moves it and lifting stops its looping emitters. Each TouchEffect polls its particles and, once
 * none is alive, reports through DoneDelegate, so the manager drops its entries and deactivates it
 * for reuse. The pool, dictionary, camera, hidden flag and timer are static and shared.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 画面タッチエフェクト
/// </summary>
public class TouchEffect : MonoBehaviour
{
    /// <summary>
    /// Init emitters are started by Play but never halted by Stop, so they run out on their own;
    /// loop emitters are the ones Stop halts.
    /// </summary>
    [SerializeField]
    private ParticleSystem[] m_ParticleInit = null;
    [SerializeField]
    private ParticleSystem[] m_ParticleLoop = null;

    /// <summary>
    /// Set by Play and cleared right after DoneDelegate fires, so the callback runs once per Play.
    /// </summary>
    private bool m_Playing = false;

    public System.Action<TouchEffect> DoneDelegate { get; set; }

    /// <summary>
    /// True while any particle system in either array still has live particles; the effect counts
    /// as finished only when every one of them is dead.
    /// </summary>
    public bool IsAlive
    {
        get
        {
            for (int i = 0; i < m_ParticleInit.Length; i++)
            {
                if (m_ParticleInit[i].IsAlive())
                {
                    return true;
                }
            }
            for (int i = 0; i < m_ParticleLoop.Length; i++)
            {
                if (m_ParticleLoop[i].IsAlive())
                {
                    return true;
                }
            }
            return false;
        }
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (m_Playing)
        {
            if (!IsAlive)
            {
                if (null != DoneDelegate)
                {
                    DoneDelegate(this);
                }
                m_Playing = false;
            }
        }
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// パーティクルを再生する.
    /// </summary>
    public void Play()
    {
        for (int i = 0; i < m_ParticleInit.Length; i++)
        {
            m_ParticleInit[i].Play();
        }
        for (int i = 0; i < m_ParticleLoop.Length; i++)
        {
            m_ParticleLoop[i].Play();
        }
        m_Playing = true;
    }

    /// <summary>
    /// パーティクルを停止する.
    /// </summary>
    public void Stop()
    {
        // Only the loop emitters are stopped; particles already emitted fade out, and the effect
        // ends later when Update sees IsAlive turn false.
        for (int i = 0; i < m_ParticleLoop.Length; i++)
        {
            m_ParticleLoop[i].Stop();
        }
    }
}

/// <summary>
/// 画面タッチエフェクト管理
/// </summary>
public class TouchEffectManager : SingletonBase<TouchEffectManager>
{
    private const int TOUCH_EFFECT_MAX = 6;
    private const float TOUCH_EFFECT_TIMER = 1.0f;

    /// <summary>
    /// Filled in Start; an element whose GameObject is inactive is free, and an active one is in
    /// use.
    /// </summary>
    private static readonly TouchEffect[] m_TouchEffects = new TouchEffect[TOUCH_EFFECT_MAX];
    /// <summary>
    /// Maps a finger index to the effect it started; an entry lasts until the effect finishes, the
    /// hidden flag is set, or the idle timer runs out.
    /// </summary>
    private static readonly Dictionary<int, TouchEffect> m_TouchEffectDictionary = new Dictionary<int, TouchEffect>();
    private static Camera m_SystemCamera = null;

    private static bool s_Hidden = false;
    private static float m_Timer = 0.0f;

    /// <summary>
    /// 表示しない.
    /// </summary>
    public static bool Hidden
    {
        get
        {
            return s_Hidden;
        }
        set
        {
            if (value != s_Hidden)
            {
                s_Hidden = value;
                if (s_Hidden)
                {
                    // Clearing first detaches every finger, so later up and drag events are
                    // ignored while the stopped effects fade and finish.
                    m_TouchEffectDictionary.Clear();
                    StopAll();
                }
            }
        }
    }

    private void Start()
    {
        m_SystemCamera = UIManager.GetCamera("system");
        for (int i = 0; i < TOUCH_EFFECT_MAX; i++)
        {
            // Creates the six pool entries as children of the manager, moves them to the system
            // layer, and has each report completion to FinishedTouchEffect.
            m_TouchEffects[i] = SystemFunction.Instantiate("Assets/Resources/Prefabs/Common/Effects/ef_touch.prefab", transform).GetComponent<TouchEffect>();
            NGUITools.SetLayer(m_TouchEffects[i].gameObject, LayerMask.NameToLayer("system"));
            m_TouchEffects[i].DoneDelegate = FinishedTouchEffect;
        }
    }

    private void Update()
    {
        // 入力受付されているかの確認
        if (!SystemFunction.IsTouch())
        {
            // With no touch input, leftover tracked or active effects are forced to stop after
            // TOUCH_EFFECT_TIMER seconds in total; at 60 frames per second that is about 60 idle
            // frames, and a frame with touch input restarts the count.
            if (m_TouchEffectDictionary.Count > 0 || IsTouchEffectActive())
            {
                m_Timer += Time.deltaTime;
                if (m_Timer >= TOUCH_EFFECT_TIMER)
                {
                    m_Timer = 0.0f;
                    m_TouchEffectDictionary.Clear();
                    StopAll();
                }
            }
        }
        else
        {
            m_Timer = 0.0f;
        }
    }
    
    private void OnEnable()
    {
        // These subscriptions are paired with the removals in OnDisable, so a disabled manager
        // receives no finger events.
        FingerGestures.OnFingerDown += HandlerFingerDown;
        FingerGestures.OnFingerUp += HandlerFingerUp;
        FingerGestures.OnFingerDragMove += HandlerFingerDragMove;

        // Refetches the system camera whenever UIManager signals initialization, since every
        // handler does nothing while it is null.
        UIManager.InitializedDelegate += SetCamera;
    }
    
    private void OnDisable()
    {
        FingerGestures.OnFingerDown -= HandlerFingerDown;
        FingerGestures.OnFingerUp -= HandlerFingerUp;
        FingerGestures.OnFingerDragMove -= HandlerFingerDragMove;

        UIManager.InitializedDelegate -= SetCamera;
    }

    /// <summary>
    /// システムカメラを設定する.
    /// </summary>
    public static void SetCamera()
    {
        m_SystemCamera = UIManager.GetCamera("system");
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
    }

    /// <summary>
    /// タッチエフェクトの稼働確認.
    /// </summary>
    static bool IsTouchEffectActive()
    {
        for (int i = 0; i < m_TouchEffects.Length; i++)
        {
            if (!m_TouchEffects[i].gameObject.activeSelf)
            {
                continue;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 空いているタッチエフェクトを取得する.
    /// </summary>
    /// <returns>The touch effect.</returns>
    static TouchEffect GetTouchEffect()
    {
        for(int i = 0; i < m_TouchEffects.Length; i++)
        {
            if (m_TouchEffects[i].gameObject.activeSelf)
            {
                continue;
            }
            return m_TouchEffects[i];
        }
        // Null when all six are active, so a seventh simultaneous touch shows no effect.
        return null;
    }

    /// <summary>
    /// 全てのエフェクトを停止する
    /// </summary>
    static void StopAll()
    {
        for (int i = 0; i < m_TouchEffects.Length; i++)
        {
            if (!m_TouchEffects[i].gameObject.activeSelf)
            {
                continue;
            }
            m_TouchEffects[i].Stop();
        }
    }

    /// <summary>
    /// 指タッチ.
    /// </summary>
    /// <remarks>FingerGeaturesに登録しているメソッド</remarks>
    /// <param name="fingerIndex">タッチした指のインデックス</param>
    /// <param name="fingerPos">タッチした位置</param>
    void HandlerFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        // Only finger down checks the low quality option, so no new effects start there, while
        // ones already running still follow up and drag events.
        if (OptionContext.IsQualityLow)
        {
            return;
        }

        // 表示しない.
        if (s_Hidden)
        {
            return;
        }

        if (null == m_SystemCamera)
        {
            return;
        }

        TouchEffect effect = GetTouchEffect();
        if (null != effect)
        {
            // Converts the screen position through the system camera and sets z to 0 so the effect
            // is placed at depth zero.
            Vector3 position = m_SystemCamera.ScreenToWorldPoint(fingerPos);
            position.z = 0.0f;
            effect.transform.position = position;
            effect.gameObject.SetActive(true);
            effect.Play();
            // 登録
            m_TouchEffectDictionary[fingerIndex] = effect;
        }
    }

    /// <summary>
    /// 指タッチを離した.
    /// </summary>
    /// <remarks>FingerGeaturesに登録しているメソッド</remarks>
    /// <param name="fingerIndex">タッチした指のインデックス</param>
    /// <param name="fingerPos">タッチした位置</param>
    /// <param name="timeHeldDown">タッチ時間</param>
    void HandlerFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        // 表示しない.
        if (s_Hidden)
        {
            return;
        }

        if (null == m_SystemCamera)
        {
            return;
        }

        if (!m_TouchEffectDictionary.ContainsKey(fingerIndex))
        {
            return;
        }
        // The entry is kept, so the effect can still be dragged while it fades;
        // FinishedTouchEffect removes it once the particles are gone.
        m_TouchEffectDictionary[fingerIndex].Stop();
    }

    /// <summary>
    /// ドラッグ中.
    /// </summary>
    /// <remarks>FingerGeaturesに登録しているメソッド</remarks>
    /// <param name="fingerIndex">タッチした指のインデックス</param>
    /// <param name="fingerPos">タッチした位置</param>
    /// <param name="delta">移動量</param>
    void HandlerFingerDragMove(int fingerIndex, Vector2 fingerPos , Vector2 delta)
    {
        // 表示しない.
        if (s_Hidden)
        {
            return;
        }

        if (null == m_SystemCamera)
        {
            return;
        }

        if (!m_TouchEffectDictionary.ContainsKey(fingerIndex))
        {
            return;
        }
        Vector3 position = m_SystemCamera.ScreenToWorldPoint(fingerPos);
        position.z = 0.0f;
        m_TouchEffectDictionary[fingerIndex].transform.position = position;
    }

    /// <summary>
    /// 終了したタッチエフェクト.
    /// </summary>
    /// <param name="anim">Anim.</param>
    private void FinishedTouchEffect(TouchEffect anim)
    {
        // Keys are gathered first and removed afterwards because a Dictionary cannot be changed
        // while it is being enumerated.
        List<int> fingerIndices = new List<int>();
        foreach (var dt in m_TouchEffectDictionary){
            if (dt.Value != anim)
            {
                continue;
            }
            fingerIndices.Add(dt.Key);
        }

        foreach (var fingerIndex in fingerIndices)
        {
            m_TouchEffectDictionary.Remove(fingerIndex); 
        }
        fingerIndices.Clear();

        anim.gameObject.SetActive(false);
    }

}
