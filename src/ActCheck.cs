/*
 * Drives the camera of a performance check screen. Start resets the counters, allocates 30
 * character slots and 100 particle slots and starts a coroutine that yields once. The drag
 * handlers only record the start and current touch points. Update turns those points into a pan on
 * every frame, and a pinch changes the field of view of Camera.main. OnDestroy destroys every
 * object still held in a slot, plus the stage object, and then clears the arrays and counters.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// パフォーマンスチェック画面
/// </summary>
public class ActCheck : MonoBehaviour
{
    /// <summary>
    /// Start sets m_state to NONE; no other line in this class reads or changes it.
    /// </summary>
    public enum ACT_PF_STATE
    {
        NONE = 0,
        START,
        TABLE,
        EFFECT,
        STAGE,
        PLAYER,
        BOSS,
        END,
        MAX
    }

    public string[] m_perf_text;
    /// <summary>
    /// This initializer is replaced by NONE as soon as Start runs.
    /// </summary>
    public ACT_PF_STATE m_state = ACT_PF_STATE.START;	// ステータス
    public ACT_STAGE m_tower;
    public int m_floor;
    public int m_chara_count;
    public GameObject[] m_chara_obj;
    /// <summary>
    /// OnDestroy loops up to this value and to PTC_OBJ_MAX, so each must still match its array
    /// length when the object is destroyed.
    /// </summary>
    public static int CHARA_OBJ_MAX = 30;
    public GameObject m_stage_obj;
    public GameObject m_camera_obj;
    private ACT_PTC m_ptc_id;
    public GameObject[] m_ptc_obj;
    public Vector3 m_StartPos;
    public Vector3 m_Pos;
    public Vector3 m_OldPos;
    public int m_ptc_count;
    public int m_ptc_create_count;
    public float m_start_fov;

    public static int PTC_OBJ_MAX = 100;
    // Use this for initialization
    void Start()
    {
        m_state = ACT_PF_STATE.NONE;
        m_chara_count = 0;
        m_ptc_count = 0;
        m_ptc_create_count = 1;
        m_chara_obj = new GameObject[CHARA_OBJ_MAX];
        m_ptc_obj = new GameObject[PTC_OBJ_MAX];

        // Until a drag begins, Update offsets from this position using the values of m_StartPos
        // and m_Pos set on the component.
        m_OldPos = m_camera_obj.transform.position;
        m_start_fov = 35;

        StartCoroutine(LoadTableCoroutine());
    }

    void Update()
    {
        // Unlike the character viewer, the pan is applied every frame here. After a drag ends,
        // both points are zero, so the difference is zero and the camera stays at m_OldPos.
        Vector3 diff = (m_StartPos - m_Pos) * 0.01f;
        diff.z = diff.y;
        diff.y = 0;
        m_camera_obj.transform.position = m_OldPos + diff;
    }

    private IEnumerator LoadTableCoroutine()
    {
        yield return null;
    }

    void OnDestroy()
    {
        // Each slot is checked for null because slots may never have been filled.
        for (int i = 0; i < CHARA_OBJ_MAX; i++)
        {
            if (m_chara_obj[i] != null)
            {
                Destroy(m_chara_obj[i]);
                m_chara_obj[i] = null;
            }
        }
        for (int i = 0; i < PTC_OBJ_MAX; i++)
        {
            if (m_ptc_obj[i] != null)
            {
                Destroy(m_ptc_obj[i]);
                m_ptc_obj[i] = null;
            }
        }
        m_chara_obj = null;
        m_ptc_obj = null;
        m_chara_count = 0;
        m_ptc_count = 0;

        // The stage object is destroyed separately because it is not held in either array.
        if (m_stage_obj != null)
        {
            Destroy(m_stage_obj);
            m_stage_obj = null;
        }
    }

    void OnEnable()
    {
        FingerGestures.OnDragBegin += ExecDragStart;
        FingerGestures.OnDragMove += ExecDragMove;
        FingerGestures.OnDragEnd += ExecDragEnd;

        FingerGestures.OnPinchBegin += this.HandlerPinchBegin;
        FingerGestures.OnPinchMove += this.HandlerPinchMove;
        FingerGestures.OnPinchEnd += this.HandlerPinchEnd;
    }

    void OnDisable()
    {
        FingerGestures.OnDragBegin -= ExecDragStart;
        FingerGestures.OnDragMove -= ExecDragMove;
        FingerGestures.OnDragEnd -= ExecDragEnd;

        FingerGestures.OnPinchBegin -= this.HandlerPinchBegin;
        FingerGestures.OnPinchMove -= this.HandlerPinchMove;
        FingerGestures.OnPinchEnd -= this.HandlerPinchEnd;
    }

    public void EnabledButtons()
    {
    }

    public void DisabledButtons()
    {
    }

    private void SendCompleteFadein()
    {
    }

    private void SendCompleteConnect()
    {
    }

    private void SendCompleteAssetBundle()
    {
    }

    private void SendCompleteFadeout()
    {
    }

    private void Init()
    {
    }

    private void Wait()
    {
    }

    private void Process()
    {
    }

    private void ExecDragStart(Vector2 fingerPos, Vector2 startPos)
    {
        m_OldPos = m_camera_obj.transform.position;
        m_StartPos = startPos;
        m_Pos = startPos;
    }

    private void ExecDragMove(Vector2 pos, Vector2 delta)
    {
        // Only the point is stored; Update moves the camera on the next frame.
        m_Pos = pos;
    }

    private void ExecDragEnd(Vector2 pos)
    {
        // The final camera position becomes the new base, and zeroing both points keeps the camera
        // where the drag left it.
        m_OldPos = m_camera_obj.transform.position;
        m_StartPos = Vector2.zero;
        m_Pos = Vector2.zero;
    }

    private void HandlerPinchBegin(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        m_start_fov = Camera.main.fieldOfView;
    }

    void HandlerPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        // For example, a pinch delta of 50 lowers the field of view by 0.5.
        m_start_fov -= delta * 0.01f;
        Camera.main.fieldOfView = m_start_fov;
    }

    private void HandlerPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
    {
    }
}
