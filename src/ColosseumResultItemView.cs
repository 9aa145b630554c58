/*
 * A row in the result list that shows a match label and a status label and reports clicks on its
 * detail button as an index. Awake subscribes once to the detail listener, and the index is read
 * from the GameObject's name, so rows must be named with plain integers.
 */
using System;
using UnityEngine;

public class ColosseumResultItemView : MonoBehaviour
{
    #region Members
    /// <summary>
    /// Checked at click time, so it may be assigned after Awake has run.
    /// </summary>
    public Action<int> onDetail;
    #endregion

    #region Serialize Members
    [SerializeField]
    private UIEventListener detailEvent;

    [SerializeField]
    private UILabel dispMatch;

    [SerializeField]
    private UILabel dispStatus;
    #endregion

    #region Properties
    public string Match
    {
        get { return (dispMatch != null) ? dispMatch.text : null; }
        set
        {
            if (dispMatch != null)
                dispMatch.text = value;
        }
    }

    public string Status
    {
        get { return (dispStatus != null) ? dispStatus.text : null; }
        set
        {
            if (dispStatus != null)
                dispStatus.text = value;
        }
    }
    #endregion

    #region MonoBehaviour Functions
    void Awake()
    {
        if (detailEvent != null)
        {
            detailEvent.onClick += (target) =>
                {
                    if (onDetail != null)
                    {
                        // A row named "3" reports 3; a name that is not an integer makes int.Parse
                        // throw FormatException.
                        int battleIndex = int.Parse(this.name);
                        onDetail(battleIndex);
                    }
                };
        }
    }
    #endregion
}
