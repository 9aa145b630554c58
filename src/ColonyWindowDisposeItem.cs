/*
 * One row of the dispose list: it loads the battleship texture, shows name and owned count, and
 * forwards detail and dispose clicks to the callbacks given in Init. Set switches the plate
 * between clickable and greyed out by the owned count.
 */
using UnityEngine;
using System;

public class ColonyWindowDisposeItem : MonoBehaviour
{
    [SerializeField]
    private UIButton m_ButtonItem;
    [SerializeField]
    private UIButtonPlayAnimation m_ButtonPlayAnimItem;
    [SerializeField]
    private UISprite m_SpritePlate;
    [SerializeField]
    private UITexture m_TextureBattleship;
    [SerializeField]
    private UIEventListener m_EventPlate;
    [SerializeField]
    private UIEventListener m_EventDetail;
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelNum;

    [SerializeField]
    private GameObject m_LoadingObject;

    /// <summary>
    /// Both callbacks receive the clicked GameObject, whose name (or whose parent's name) the list
    /// parses into a row index.
    /// </summary>
    private Action<GameObject> m_OnClickDispose = null;
    private Action<GameObject> m_OnClickDetail = null;

    #region MonoBehaviour functions
    private void OnDestroy()
    {
        m_ButtonItem = null;
        m_ButtonPlayAnimItem = null;
        m_SpritePlate = null;
        m_TextureBattleship = null;
        m_EventPlate = null;
        m_EventDetail = null;
        m_LabelName = null;
        m_LabelNum = null;
        m_OnClickDispose = null;
        m_OnClickDetail = null;
    }
    #endregion

    /// <summary>
    /// Only the detail listener is bound here; the plate listener is bound or removed by Enable and
    /// Disable on every Set.
    /// </summary>
    public void Init(Action<GameObject> detail_dlgt, Action<GameObject> dispose_dlgt)
    {
        m_EventDetail.onClick = OnClickDetail;
        m_OnClickDispose = dispose_dlgt;
        m_OnClickDetail = detail_dlgt;
    }

    public void Set(int id, string name, int num)
    {
        // The loading object is hidden once the texture load reports done; id 12, for example,
        // loads "bs_12.png".
        System.Action loadfinishdlgt = () => { m_LoadingObject.SetActive(false); };
        TextureLoader.Set(m_TextureBattleship, TextureUtil.Path.BATTLESHIP, "bs_" + id + ".png", loadfinishdlgt);

        m_LabelName.text = name;
        m_LabelNum.text = num.ToString();
        // A count of zero or below greys the plate and stops dispose clicks; the detail button
        // still works.
        if (num <= 0)
        {
            Disable();
        }
        else
        {
            Enable();
        }
    }

    #region private functions
    private void Enable()
    {
        m_EventPlate.onClick = OnClickDispose;
        m_ButtonItem.enabled = true;
        m_ButtonPlayAnimItem.enabled = true;
        m_SpritePlate.color = Color.white;

    }

    private void Disable()
    {
        // Removing the listener is what blocks disposal; disabling the button components covers
        // its visual response.
        m_EventPlate.onClick = null;
        m_ButtonItem.enabled = false;
        m_ButtonPlayAnimItem.enabled = false;
        m_SpritePlate.color = Color.gray;
    }

    /// <summary>
    /// Forwards to the list's handler if Init has set one.
    /// </summary>
    private void OnClickDispose(GameObject go)
    {
        if (m_OnClickDispose != null)
        {
            m_OnClickDispose(go);
        }
    }

    /// <summary>
    /// Forwards to the list's detail handler if Init has set one.
    /// </summary>
    private void OnClickDetail(GameObject go)
    {
        if (m_OnClickDetail != null)
        {
            m_OnClickDetail(go);
        }
    }
    #endregion
}
