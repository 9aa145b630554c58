/*
 * Shows a reward message and sizes its tap collider to the widgets actually drawn.
 */
using UnityEngine;

public class ActionMissionRewardView : MonoBehaviour
{
    public UILabel m_Message;                       // メッセージ
    public BoxCollider m_BoxCollider;               // メッセージボタン

    public void Initialize(string message)
    {
        m_Message.text = message;

        var boxCollider = m_BoxCollider;
        // Dividing world bounds by the UIRoot scale gives local units. For example, 2.0 by 0.5 at
        // scale 0.0025 gives 800 by 200, centred at (400, -100), so the box runs right and down
        // from the origin.
        var bounds = NGUIMath.CalculateAbsoluteWidgetBounds(boxCollider.transform);
        var uiRoot = NGUITools.FindInParents<UIRoot>(boxCollider.gameObject);
        var scale = uiRoot.transform.localScale;
        var width = bounds.size.x / scale.x;
        var height = bounds.size.y / scale.y;
        var cx = width * 0.5f;
        var cy = -height * 0.5f;
        boxCollider.center = new Vector3(cx, cy, 0.0f);
        boxCollider.size = new Vector3(width, height, 0.0f);
    }
}
