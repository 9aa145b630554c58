using UnityEngine;

/// <summary>
/// Places something under one camera at the screen spot where m_Target appears under another
/// camera. Subclasses call Set before use.
/// </summary>
public class TransformPosition : MonoBehaviour
{

    protected Transform m_Target = null;
    protected Camera m_SrcCamera = null;
    protected Camera m_DstCamera = null;
    protected Vector3 m_Offset = Vector3.zero;

    /// <summary>
    /// Set transform default.
    /// </summary>
    /// <param name="target">Target.</param>
    protected void Set(Transform target)
    {
        m_Target = target;
    }

    /// <summary>
    /// set parameter.
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="src">Source.</param>
    /// <param name="dst">Destination.</param>
    /// <param name="offset">offset.</param>
    protected void Set(Transform target, Camera src, Camera dst, Vector3 offset)
    {
        m_Target = target;
        m_SrcCamera = src;
        m_DstCamera = dst;
        m_Offset = offset;
    }

    /// <summary>
    /// Gets the screen position.
    /// </summary>
    /// <returns>The screen position.</returns>
    protected Vector3 GetScreenPosition()
    {
        if (null == m_SrcCamera)
        {
            return Vector3.zero;
        }
        if (null == m_Target)
        {
            return Vector3.zero;
        }
        // m_Offset is added in world space before projection. The returned z is the depth in front
        // of m_SrcCamera.
        return m_SrcCamera.WorldToScreenPoint(m_Target.position + m_Offset);
    }

    /// <summary>
    /// Gets the screen to world position.
    /// </summary>
    /// <returns>The screen to world position.</returns>
    /// <param name="pos">Position.</param>
    protected Vector3 GetScreenToWorldPosition(Vector3 pos)
    {
        if (null == m_DstCamera)
        {
            return Vector3.zero;
        }
        // pos.z is read as the distance in front of m_DstCamera, so a z of 0 puts the point on the
        // camera itself.
        return m_DstCamera.ScreenToWorldPoint(pos);
    }

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <returns>The position.</returns>
    protected Vector3 GetPosition()
    {
        // Any unset camera or target gives Vector3.zero instead of throwing, so callers cannot
        // tell that result from a real origin.
        if (null == m_DstCamera) {
            return Vector3.zero;
        }
        if (null == m_SrcCamera) {
            return Vector3.zero;
        }
        if (null == m_Target) {
            return Vector3.zero;
        }
        // The depth from m_SrcCamera is carried over as the depth for m_DstCamera. For example, a
        // target 10 units in front of the source camera comes out 10 units in front of the
        // destination camera.
        return m_DstCamera.ScreenToWorldPoint(m_SrcCamera.WorldToScreenPoint(m_Target.position + m_Offset));
    }
}
