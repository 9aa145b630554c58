/*
 * Acts as one grid item that shows a single material card, using whichever of three card views
 * matches its data type. Each Setup overload activates one view, hides the other two and passes
 * the record to CardUtils.SetupCard. Reusing the item for a different data type therefore swaps
 * which view is visible.
 */
using UnityEngine;

public class SkillEnhanceAddCard : MonoBehaviour {
    #region - InspectorObject -
    [SerializeField] private MSSkillCardView    msCardView = null;
    [SerializeField] private PilotSkillCardView plCardView = null;
    [SerializeField] private SupportSkillCardView  spCardView = null;
    #endregion

    #region - Method -
    /// <summary>
    /// カード登録.
    /// </summary>
    public void Setup(SSvMobileSuit ms) {
        msCardView.gameObject.SetActive(true);
        plCardView.gameObject.SetActive(false);
        spCardView.gameObject.SetActive(false);

        // Only the view being shown is refreshed; the hidden views keep whatever they displayed
        // before.
        CardUtils.SetupCard(this.msCardView, ms);
    }

    /// <summary>
    /// カード登録.
    /// </summary>
    public void Setup(SSvPilot pl) {
        msCardView.gameObject.SetActive(false);
        plCardView.gameObject.SetActive(true);
        spCardView.gameObject.SetActive(false);

        CardUtils.SetupCard(this.plCardView, pl);
    }

    /// <summary>
    /// カード登録.
    /// </summary>
    public void Setup(SSvSupporter sp) {
        msCardView.gameObject.SetActive(false);
        plCardView.gameObject.SetActive(false);
        spCardView.gameObject.SetActive(true);

        CardUtils.SetupCard(this.spCardView, sp);
    }
    #endregion
}
