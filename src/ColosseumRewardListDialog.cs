/*
 * A modal reward list dialog with title, term and point labels over a scroll panel. Open creates
 * the dialog from its prefab inside a UIManager group, runs Setup, then opens the dialog under the
 * group's name before closing the group. Setup installs the panel's replace callback and starts
 * loading a fixed number of rows.
 */
using UnityEngine;

[RequireComponent(typeof(NGUIScrollPanel))]
public class ColosseumRewardListDialog : ModalDialog
{
    #region Serialize Members
    /// <summary>
    /// RequireComponent adds a panel to the GameObject, but this field still has to be assigned,
    /// since Setup uses it without a null check.
    /// </summary>
    [SerializeField]
    private NGUIScrollPanel scrollPanel;

    [SerializeField]
    private UILabel dispTitle;

    [SerializeField]
    private UILabel dispTerm;

    [SerializeField]
    private UILabel dispPoint;
    #endregion

    #region Property
    public string Title
    {
        get { return (dispTitle != null) ? dispTitle.text : null; }
        set
        {
            if (dispTitle != null)
                dispTitle.text = value;
        }
    }

    public string Term
    {
        get { return (dispTerm != null) ? dispTerm.text : null; }
        set
        {
            if (dispTerm != null)
                dispTerm.text = value;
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
    #endregion

    #region Method
    public static ColosseumRewardListDialog Open(string layer)
    {
        ColosseumRewardListDialog dialog = null;

        string groupName = GetGroupName();
        UIManager.BeginGroup(groupName);
        var prefab = UIManager.Instantiate("Assets/Resources/Prefabs/Colosseum/reward_list.prefab", layer);
        dialog = prefab.GetComponent<ColosseumRewardListDialog>();
        // Setup runs before OpenSelf, so the list has already started loading when the dialog
        // opens.
        dialog.Setup();
        dialog.OpenSelf(groupName);
        UIManager.EndGroup();

        return dialog;
    }

    private void Setup()
    {
        scrollPanel.ReplaceDelegate = (src, dst, go) =>
        {
            ColosseumRewardListItemView itemView = go.GetComponent<ColosseumRewardListItemView>();
            if (itemView != null)
            {
            }
        };
        // Loads ten rows whatever the data; each row passes through the replace callback above.
        scrollPanel.StartLoad(10);
    }
    #endregion
}
