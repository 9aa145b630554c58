/*
 * Builds and opens a modal confirmation dialog that offers two ways to pay, GP and CP, each with
 * its own success rate, price and the player's current balance. Open creates the prefab inside a
 * UI group and tags the two exec listeners with false and true, so one shared handler can tell
 * which currency was picked. It then fills the labels through Setup and opens the dialog. Setup
 * relies on Awake having already cached the two button switches that it turns on or off.
 */
using UnityEngine;

public class SkillAcquireConfirmDialog : ModalDialog
{
	private const string PREFAB_PATH = "Assets/Resources/Prefabs/Synthesis/SkillAcquire/skill_acquire_confirm.prefab";

	#region - InspectorObject -
	/// <summary>
	/// Setup passes baseRoot and addRoot to the caller's initFunc, but only when both are assigned.
	/// </summary>
	[SerializeField] private Transform baseRoot;
	[SerializeField] private Transform addRoot;
	[SerializeField] private UILabel dispMessage = null;
    [SerializeField] private UILabel dispRateGp = null;
    [SerializeField] private UILabel dispRateCp = null;
    [SerializeField] private UILabel dispPriceGp = null;
    [SerializeField] private UILabel dispPriceCp = null;
    [SerializeField] private UILabel dispHasGp   = null;
    [SerializeField] private UILabel dispHasCp   = null;
    #endregion

    #region - Event -
    public UIEventListener execGpEvent = null;
    public UIEventListener execCpEvent = null;
    public UIEventListener closeEvent = null;
    #endregion

    #region - Member -
    private NGUIWidgetSwitch gpBtn = null;
    private NGUIWidgetSwitch cpBtn = null;
    #endregion

    #region - Method -
    /// <summary>
    /// Gives callers the same addRoot that initFunc receives, so they can add content to it after
    /// the dialog is open.
    /// </summary>
    public Transform AddRoot { get{ return addRoot; } }

    // constructor / destructor
    void Awake()
    {
        // Setup uses these cached switches to disable a payment button the player cannot afford.
        gpBtn = execGpEvent.GetComponent<NGUIWidgetSwitch>();
        cpBtn = execCpEvent.GetComponent<NGUIWidgetSwitch>();
    }

    // 開く
    public static SkillAcquireConfirmDialog Open(string layer
        , string message
        , int gpRate, int gpPrice, int hasGp
        , int cpRate, int cpPrice, int hasCp
        , System.Action<Transform, Transform> initFunc)
	{
		SkillAcquireConfirmDialog self = null;
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		self = UIManager.Instantiate (PREFAB_PATH, layer
            , UIAnchor.Side.Center
		).GetComponent<SkillAcquireConfirmDialog>();
        // Tags each payment button: false for GP, true for CP, so a handler can branch on the
        // listener's parameter.
        self.execGpEvent.parameter = false;
        self.execCpEvent.parameter = true;
        self.Setup (message
            , gpRate, gpPrice, hasGp
            , cpRate, cpPrice, hasCp
            , initFunc);
		self.OpenSelf (groupName, null);
		UIManager.EndGroup();
		return self;
	}
    #endregion

    #region - Privete -
    void Setup(string message
        , int gpRate, int gpPrice, int hasGp
        , int cpRate, int cpPrice, int hasCp
        , System.Action<Transform, Transform> initFunc)
    {
        dispMessage.text = message;

        // Rates are shown as whole percentages, so 30 becomes "30%".
        dispRateGp.text  = string.Format ("{0}%", gpRate);
        dispRateCp.text  = string.Format ("{0}%", cpRate);

        dispPriceGp.text = gpPrice.ToString();
        dispPriceCp.text = cpPrice.ToString();

        // A button is disabled only when the balance is strictly below the price, so a balance
        // that exactly equals the price still allows payment. For example, hasGp 500 with gpPrice
        // 500 stays enabled, while 499 disables it and shows the balance in red with NGUI's
        // [FF0000]...[-] colour tag.
        if (hasGp < gpPrice) {
            gpBtn.SetActive(false);
            dispHasGp.text = string.Format("[FF0000]{0}[-]", hasGp);
        } else {
            dispHasGp.text = hasGp.ToString();
            gpBtn.SetActive(true);
        }
        if (hasCp < cpPrice) {
            cpBtn.SetActive(false);
            dispHasCp.text = string.Format ("[FF0000]{0}[-]", hasCp);
        } else {
            dispHasCp.text = hasCp.ToString();
            cpBtn.SetActive(true);
        }
	
        // If initFunc is null, or either root is unassigned, the call is skipped without any
        // error.
        if (initFunc != null) {
            if (baseRoot != null && addRoot != null) {
                initFunc(baseRoot, addRoot);
            }
        }
    }
    #endregion
}
