using UnityEngine;

/// <summary>
/// 部隊の状態に応じて色を変える
/// </summary>
public class UnitStateColored : MonoBehaviour
{
    [SerializeField]
    Color m_Unused = Color.gray;
    [SerializeField]
    Color m_Wait = Color.gray;      // 出撃待機
    [SerializeField]
    Color m_Sortie = Color.gray;    // 出撃中
    [SerializeField]
    Color m_Return = Color.gray;    // 帰還中
    [SerializeField]
    Color m_Reinforce = Color.gray; // 補給中

    /// <summary>
    /// 指定された色を返す
    /// </summary>
    public Color GetColor(bool assign, int state)
    {
        if (assign)
        {
            switch (state)
            {
                // States 0–4 and 8 all show the waiting colour.
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 8:
                    return m_Wait;
                case 5:
                    return m_Sortie;
                case 6:
                    return m_Return;
                case 7:
                    return m_Reinforce;
            }
        }
        else
        {
            return m_Unused;
        }

        // Assigned units in any other state get a transparent colour.
        return Color.clear;
    }

    // 色を変更するときに便利なように保持
    bool m_Assign;
    int m_State = -1;

    /// <summary>
    /// マテリアルの色を変える
    /// </summary>
    public void SetColor(bool assign, int state)
    {
        // Repeated calls with the same state skip the widget lookup; m_State starts at -1, a state
        // no unit has, so the first call always sets the colour.
        if (assign == m_Assign && state == m_State)
            return;

        UIWidget widget = GetComponent<UIWidget>();
        if (widget == null)
            return;

        widget.color = GetColor(assign, state);

        // 色を変更するときに便利なように内部で状態を保持
        m_Assign = assign;
        m_State = state;
    }
}
