/*
 * One row of the reward list, showing a prize view, the needed-amount and count labels, and either
 * a blue or a yellow plate. IsHighLight keeps the two plates exclusive: true shows yellow and
 * hides blue, and false does the reverse.
 */
using UnityEngine;

public class ColosseumRewardListItemView : MonoBehaviour
{
    #region Serialize Members
    [SerializeField]
    private GameObject bluePlate;

    [SerializeField]
    private GameObject yellowPlate;

    [SerializeField]
    private GameObject star;

    [SerializeField]
    private PrizeView prizeView;

    [SerializeField]
    private UILabel dispNeed;

    [SerializeField]
    private UILabel dispCount;
    #endregion

    #region Properties
    /// <summary>
    /// Handed out directly so the caller fills the prize itself.
    /// </summary>
    public PrizeView PrizeView
    {
        get { return prizeView; }
    }

    public string Need
    {
        get { return (dispNeed != null) ? dispNeed.text : null; }
        set
        {
            if (dispNeed != null)
                dispNeed.text = value;
        }
    }

    public string Count
    {
        get { return (dispCount != null) ? dispCount.text : null; }
        set
        {
            if (dispCount != null)
                dispCount.text = value;
        }
    }

    public bool IsHighLight
    {
        // Only the yellow plate is read, so an unassigned yellow plate reads false even after a
        // true was set.
        get { return (yellowPlate != null && yellowPlate.activeSelf); }
        set
        {
            if (yellowPlate != null)
                yellowPlate.SetActive(value);
            if (bluePlate != null)
                bluePlate.SetActive(!value);
        }
    }
    #endregion
}
