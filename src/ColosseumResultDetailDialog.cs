/*
 * A modal dialog that shows arena totals, this session's counts, the win streak, points and
 * ranking as label text. Each string property reads or writes one serialized label and quietly
 * does nothing, returning null on read, when that label is not assigned. WinningUpdate works on
 * the label's enabled flag instead of its text. Open creates the dialog from its prefab inside a
 * UIManager group and opens it under that group's name.
 */
using UnityEngine;

public class ColosseumResultDetailDialog : ModalDialog
{
    #region Serialize Members
    [SerializeField]
    private UILabel dispTerm;

    [SerializeField]
    private UILabel dispTotalMatch;

    [SerializeField]
    private UILabel dispTotalWin;

    [SerializeField]
    private UILabel dispTotalLose;

    [SerializeField]
    private UILabel dispMatch;

    [SerializeField]
    private UILabel dispWin;

    [SerializeField]
    private UILabel dispLose;

    [SerializeField]
    private UILabel dispWinning;

    [SerializeField]
    private UILabel dispWinningMax;

    /// <summary>
    /// Only this label's visibility is driven, through WinningUpdate; its text is never set here.
    /// </summary>
    [SerializeField]
    private UILabel dispWinningUpdate;

    [SerializeField]
    private UILabel dispPoint;

    [SerializeField]
    private UILabel dispRanking;
    #endregion

    #region Property
    /// <summary>
    /// Backed by the dispTerm label, so the schedule text is what the dialog shows as its term.
    /// </summary>
    public string Schedule
    {
        get { return (dispTerm != null) ? dispTerm.text : null; }
        set
        {
            if (dispTerm != null)
                dispTerm.text = value;
        }
    }

    public string TotalMatch
    {
        get { return (dispTotalMatch != null) ? dispTotalMatch.text : null; }
        set
        {
            if (dispTotalMatch != null)
                dispTotalMatch.text = value;
        }
    }

    public string TotalWin
    {
        get { return (dispTotalWin != null) ? dispTotalWin.text : null; }
        set
        {
            if (dispTotalWin != null)
                dispTotalWin.text = value;
        }
    }

    public string TotalLose
    {
        get { return (dispTotalLose != null) ? dispTotalLose.text : null; }
        set
        {
            if (dispTotalLose != null)
                dispTotalLose.text = value;
        }
    }

    public string Match
    {
        get { return (dispMatch != null) ? dispMatch.text : null; }
        set
        {
            if (dispMatch != null)
                dispMatch.text = value;
        }
    }

    public string Win
    {
        get { return (dispWin != null) ? dispWin.text : null; }
        set
        {
            if (dispWin != null)
                dispWin.text = value;
        }
    }

    public string Lose
    {
        get { return (dispLose != null) ? dispLose.text : null; }
        set
        {
            if (dispLose != null)
                dispLose.text = value;
        }
    }

    public string Winning
    {
        get { return (dispWinning != null) ? dispWinning.text : null; }
        set
        {
            if (dispWinning != null)
                dispWinning.text = value;
        }
    }

    public string WinningMax
    {
        get { return (dispWinningMax != null) ? dispWinningMax.text : null; }
        set
        {
            if (dispWinningMax != null)
                dispWinningMax.text = value;
        }
    }

    public string Point
    {
        get { return (dispPoint != null) ? dispPoint.text : null; }
        set
        {
            if (dispPoint != null)
                dispPoint.text = value;
        }
    }

    public string Ranking
    {
        get { return (dispRanking != null) ? dispRanking.text : null; }
        set
        {
            if (dispRanking != null)
                dispRanking.text = value;
        }
    }

    /// <summary>
    /// Reads false both when the label is hidden and when it is not assigned, so the two cases
    /// cannot be told apart from here.
    /// </summary>
    public bool WinningUpdate
    {
        get { return (dispWinningUpdate != null) ? dispWinningUpdate.enabled : false; }
        set
        {
            if (dispWinningUpdate != null)
                dispWinningUpdate.enabled = value;
        }
    }
    #endregion

    #region Method
    /// <summary>
    /// The prefab is created between BeginGroup and EndGroup under the name from GetGroupName, and
    /// the same name is passed to OpenSelf. The prefab must carry this component, or dialog is null
    /// and the OpenSelf call throws.
    /// </summary>
    public static ColosseumResultDetailDialog Open(string layer)
    {
        ColosseumResultDetailDialog dialog = null;

        string groupName = GetGroupName();
        UIManager.BeginGroup(groupName);
        var prefab = UIManager.Instantiate("Assets/Resources/Prefabs/Colosseum/result_detail.prefab", layer);
        dialog = prefab.GetComponent<ColosseumResultDetailDialog>();
        dialog.OpenSelf(groupName);
        UIManager.EndGroup();

        return dialog;
    }
    #endregion
}
