/*
 * Shows one chat line as the text of a scroll-list row.
 */
using UnityEngine;

public class ActionBriefingListItem : MonoBehaviour
{
    public UILabel m_Message;

    public void Initialize(string message)
    {
        m_Message.text = message;
    }
}
