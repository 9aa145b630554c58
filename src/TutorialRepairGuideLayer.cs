/*
 * Holds the tutorial overlay panels and buttons and switches what is visible at each step. Start
 * hides the detail, edit, final and mask panels. ChangeMode records the mode, sets visibility,
 * puts the mask panel one depth below the active overlay and moves the mask collider's z. For
 * ShowDetail only, it returns an action that the caller runs later to reveal the detail panel.
 * ToFinish is a separate end state that places the mask below the final panel.
 */
using UnityEngine;

public class TutorialRepairGuideLayer : MonoBehaviour
{
    public enum Mode
    {
        None,
        UnitCompose,
        ShowDetail,
        ShowRepair,
        EditParam,
        Final,
    }

    [SerializeField]
    private UIPanel guideLayer;
    public UIPanel GuideLayer { get { return guideLayer; } }
    [SerializeField]
    private UIPanel maskLayer;
    public UIPanel MaskLayer { get { return maskLayer; } }
    [SerializeField]
    private UIPanel detailLayer;
    public UIPanel DetailLayer { get { return detailLayer; } }
    [SerializeField]
    private UIPanel editLayer;
    public UIPanel EditLayer { get { return editLayer; } }
    [SerializeField]
    private UIPanel finalLayer;
    public UIPanel FinalLayer { get { return finalLayer; } }

    [SerializeField]
    private UIButton repairButton;
    public UIButton RepairButton { get { return repairButton; } }
    [SerializeField]
    private UIButton okButton;
    public UIButton OkButton { get { return okButton; } }
    [SerializeField]
    private UIButton completeButton;
    public UIButton CompleteButton { get { return completeButton; } }

    private Mode mode;
    public Mode NowMode { get { return mode; } }

    void Start()
    {
        detailLayer.gameObject.SetActive(false);
        editLayer.gameObject.SetActive(false);
        finalLayer.gameObject.SetActive(false);
        maskLayer.gameObject.SetActive(false);
    }

    [SerializeField]
    private BoxCollider maskColi;
    /// <summary>
    /// None, and any mode without a case, only records the mode and returns null; only ShowDetail
    /// returns an action, so callers must check for null.
    /// </summary>
    public System.Action ChangeMode(Mode mode)
    {
        this.mode = mode;
        System.Action action = null;
        switch(mode)
        {
            case Mode.UnitCompose:
                detailLayer.gameObject.SetActive(false);
                editLayer.gameObject.SetActive(false);
                maskLayer.gameObject.SetActive(false);
                break;
            case Mode.ShowDetail:
                detailLayer.gameObject.SetActive(false);
                editLayer.gameObject.SetActive(false);
                maskLayer.gameObject.SetActive(true);
                // Keeping the mask one depth under the panel it backs keeps that panel above it;
                // for example, detail depth 10 gives the mask depth 9.
                maskLayer.depth = detailLayer.depth - 1;
                maskColi.center = new Vector3(0, 0, -10);
                action = () => 
                {
                    detailLayer.gameObject.SetActive(true);
                };
                break;
            // ShowRepair leaves the mask active or inactive as the previous mode set it, and only
            // moves its depth and collider.
            case Mode.ShowRepair:
                detailLayer.gameObject.SetActive(false);
                editLayer.gameObject.SetActive(false);
                maskLayer.depth = detailLayer.depth - 1;
                maskColi.center = new Vector3(0, 0, -10);
                break;
            case Mode.EditParam:
                editLayer.gameObject.SetActive(true);
                detailLayer.gameObject.SetActive(false);
                maskLayer.gameObject.SetActive(true);
                maskLayer.depth = editLayer.depth - 1;
                maskColi.center = new Vector3(0, 0, -20);
                break;
            // Final matches EditParam except that the edit panel is hidden.
            case Mode.Final:
                detailLayer.gameObject.SetActive(false);
                editLayer.gameObject.SetActive(false);
                maskLayer.gameObject.SetActive(true);
                maskLayer.depth = editLayer.depth - 1;
                maskColi.center = new Vector3(0, 0, -20);
                break;
        }
        return action;
    }

    public void ToFinish()
    {
        detailLayer.gameObject.SetActive(false);
        editLayer.gameObject.SetActive(false);
        maskLayer.gameObject.SetActive(true);
        // The final panel is not activated here; the controller activates FinalLayer after the
        // last skit.
        maskLayer.depth = finalLayer.depth - 1;
        maskColi.center = new Vector3(0, 0, -20);
        var mask = maskColi.GetComponent<UIWidget>();
        if (mask != null)
        {
            // Disabling the UIWidget on the collider object stops the mask from drawing, while
            // that object and its BoxCollider stay as they are.
            mask.enabled = false;
        }
    }
}
