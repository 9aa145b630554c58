/*
 * Spawns the character prefab at m_DisplayNumber, collects the names of its animation states and
 * plays the state at m_AnimationNumber every frame. FingerGestures events move a camera: a
 * one-finger drag pans it in the XZ plane from where the drag began, a pinch changes the field of
 * view of Camera.main, and a two-finger drag swings it around a circle. Handlers are added in
 * OnEnable and removed in OnDisable, so no handler stays registered after the component is
 * disabled.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// キャラアニメーション表示
/// </summary>
public class ActCharaAnimeViewer : MonoBehaviour
{
    public GameObject[] m_Character;
    public int m_DisplayNumber;
    public int m_AnimationNumber;
    public GameObject m_camera_obj;
    public Vector3 m_StartPos;
    public Vector3 m_Pos;
    public Vector3 m_OldPos;
    public float m_start_fov;
    public float m_Camera_rot;

    private GameObject m_DispChara;
    private ArrayList m_AnimationList;
    private Animation m_PlayAnimation;

    void Start()
    {
        // The Quaternion is built from raw x, y, z, w components, not from Euler angles.
        m_DispChara = Instantiate(m_Character[m_DisplayNumber], Vector3.zero, new Quaternion(0.0f, 180.0f, 0.0f, 0.0f)) as GameObject;
        m_PlayAnimation = m_DispChara.GetComponent<Animation>();

        // This must follow the GetComponent call because GetAnimationList enumerates
        // m_PlayAnimation.
        m_AnimationList = GetAnimationList();

        m_OldPos = m_camera_obj.transform.position;
        m_start_fov = 35;
        m_Camera_rot = 0;
    }

    void Update()
    {
        // m_AnimationNumber must be lower than the list count, or the ArrayList indexer throws
        // ArgumentOutOfRangeException.
        ActiveAnimation.Play(m_PlayAnimation, m_AnimationList[m_AnimationNumber].ToString(), AnimationOrTween.Direction.Forward);
    }

    void OnEnable()
    {
        FingerGestures.OnDragBegin += ExecDragStart;
        FingerGestures.OnDragMove += ExecDragMove;
        FingerGestures.OnDragEnd += ExecDragEnd;

        FingerGestures.OnPinchBegin += this.HandlerPinchBegin;
        FingerGestures.OnPinchMove += this.HandlerPinchMove;
        FingerGestures.OnPinchEnd += this.HandlerPinchEnd;

        FingerGestures.OnTwoFingerDragMove += this.ExecTwoDragMove;
    }

    void OnDisable()
    {
        FingerGestures.OnDragBegin -= ExecDragStart;
        FingerGestures.OnDragMove -= ExecDragMove;
        FingerGestures.OnDragEnd -= ExecDragEnd;

        FingerGestures.OnPinchBegin -= this.HandlerPinchBegin;
        FingerGestures.OnPinchMove -= this.HandlerPinchMove;
        FingerGestures.OnPinchEnd -= this.HandlerPinchEnd;

        FingerGestures.OnTwoFingerDragMove -= this.ExecTwoDragMove;
    }

    private ArrayList GetAnimationList()
    {
        ArrayList aList = new ArrayList();
        // The order in which the states are enumerated fixes the index that m_AnimationNumber
        // refers to.
        foreach (AnimationState sta in m_PlayAnimation.animation)
        {
            aList.Add(sta.name);
        }
        return aList;
    }

    private void ExecDragStart(Vector2 fingerPos, Vector2 startPos)
    {
        // The camera position is saved here so that each move offsets from the drag start and does
        // not add up across events.
        m_OldPos = m_camera_obj.transform.position;
        m_StartPos = startPos;
        m_Pos = startPos;
    }

    private void ExecDragMove(Vector2 pos, Vector2 delta)
    {
        m_Pos = pos;
        // For example, a start of (100,200) and a current point of (150,180) give (-0.5,0.2,0).
        // The next two lines turn that into (-0.5,0,0.2), so screen Y maps to world Z.
        Vector3 diff = (m_StartPos - m_Pos) * 0.01f;
        diff.z = diff.y;
        diff.y = 0;
        m_camera_obj.transform.position = m_OldPos + diff;
    }

    private void ExecDragEnd(Vector2 pos)
    {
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
        // A positive pinch delta lowers the field of view; a delta of 100 lowers it by 1.
        m_start_fov -= delta * 0.01f;
        Camera.main.fieldOfView = m_start_fov;
    }

    private void HandlerPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
    {

    }

    private void ExecTwoDragMove(Vector2 pos, Vector2 delta)
    {
        m_camera_obj.transform.eulerAngles = new Vector3(20.0f, m_Camera_rot,0.0f);
        // The position uses the angle before this event changes it, so each step shows up on the
        // next move.
        m_camera_obj.transform.position = new Vector3(-10.0f * Mathf.Sin(ActDef.DEGtoRAD(m_Camera_rot)), 5.0f, -10.0f * Mathf.Cos(ActDef.DEGtoRAD(m_Camera_rot)));

        // Only the sign of delta.x counts, and a delta.x of zero turns the camera like a negative
        // one. Each event turns it by one unit.
        if (delta.x > 0)
        {
            m_Camera_rot += 1;
        }
        else
        {
            m_Camera_rot -= 1;
        }
    }
}
