/*
 * Each frame, resizes an NGUI panel's clip region to match the on-screen area of the widgets under
 * a reference Transform, inset by four margins. The widgets' world bounds are converted into the
 * panel's local space, the margins are applied, and the result is written to clipRange.
 */
using UnityEngine;

/// <summary>
/// UIPanelのクリッピング範囲を描画範囲に調整する
/// </summary>
public class PanelAdjuster : MonoBehaviour
{
    /// <summary>
    /// 調整するUIPanel
    /// </summary>
    public UIPanel m_Panel;

    /// <summary>
    /// 描画範囲の調整に使うTransform
    /// </summary>
    public Transform m_Reference;

    /// <summary>
    /// 調整に使うマージン
    /// </summary>
    public float m_MarginLeft;
    public float m_MarginRight;
    public float m_MarginTop;
    public float m_MarginBottom;

    private UIPanel m_ParentPanel;

    /// <summary>
    /// This runs every frame, so the clip follows the reference as it moves or resizes. m_Panel and
    /// m_Reference must be assigned.
    /// </summary>
    void Update()
    {
        // 参照Transformの描画範囲を取得
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(m_Reference);

        // 参照Transformのm_Panelからの相対位置を計算
        Vector3 center = m_Panel.transform.InverseTransformPoint(bounds.center);

        // 参照Transformのサイズ
        Vector3 scale = m_Panel.transform.lossyScale;
        // Dividing by lossyScale turns the world size into panel-local units. For example, a
        // 2-unit-wide bound under a scale of 0.0025 gives 800. A zero scale component gives
        // infinity.
        Vector3 size = new Vector3(
            bounds.size.x / scale.x,
            bounds.size.y / scale.y,
            bounds.size.z / scale.z);

        // マージンを考慮
        center.x += (m_MarginLeft - m_MarginRight) / 2.0f;
        center.y += (m_MarginBottom - m_MarginTop) / 2.0f;
        size.x -= m_MarginLeft + m_MarginRight;
        size.y -= m_MarginBottom + m_MarginTop;

        // UIPanelのクリッピング範囲を更新
        m_Panel.clipRange = new Vector4(center.x, center.y, size.x, size.y);
    }
}
