/*
 * Lists the residents of one grid in a scrolling panel, and passes the attack, range and entries
 * callbacks through to each row item. Setting npcInfoList raises a flag that Update picks up to
 * reload the panel, which then fills each row through LoadItem. m_Proc starts with Init, which
 * swaps its function to Process. Window open and close events track readiness, which gates the
 * tutorial pointer on the first row's attack button. During the tutorial, Close is disabled and
 * the window locked while any resident is listed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 指定グリッド上の住民一覧を表示するダイアログ
/// </summary>
public class FieldmapDialogDiscoveryNPCList : MonoBehaviour
{
	public WindowBase m_WindowBase = null;
	public UIGrid m_ListGrid = null;
	public UIButton m_ButtonClose = null;
	public UILabel m_Text_Grid = null;
	public NGUIScrollPanel m_ScrollPanel = null;
	

	public FieldmapUI UI {
		get;
		set;
	}

	public FieldDef.Grid grid {
		get;
		set;
	}

	private List<FieldDef.NPCDetail> m_npcInfoList = null;
	
	private bool m_npcInfoListUpdated = false;
	
	public List<FieldDef.NPCDetail> npcInfoList {
		get {
			return m_npcInfoList;
		}
		set {
			// The reload is deferred to Update. Assigning a list, even the same one, triggers a
			// reload, but changing the contents of the current list does not.
			m_npcInfoListUpdated = true;
			m_npcInfoList = value;
		}
	}
	
	public bool forTutorial {
		get {
			return TutorialManager.IsTutorial;
		}
	}
	
	public System.Action<FieldDef.NPCDetail> AttackCallback;
	public System.Action<FieldDef.NPCDetail> RangeCallback;
	public System.Action<FieldDef.NPCDetail> EntriesCallback;
	public System.Action CloseButtonCallback {
		get;
		set;
	}
	
	private Procedure m_Proc = null;
	private GameObject m_FingerObject = null;
	private bool m_WindowReady = false;
	
	private void Awake() {
		m_WindowReady = false;
		// CloseButtonDelegate is replaced, while the opened and closed handlers are added to any
		// existing ones.
		m_WindowBase.CloseButtonDelegate = this.OnClickClose;
		m_WindowBase.OpenedDelegate += this.OpenedWindow;
		m_WindowBase.ClosedDelegate += this.ClosedWindow;
	}
	
    private void Start()
    {
		m_Proc = new Procedure(this.Init);
		this.SetTutorialInfo();
		this.SetButtonStatus();
    }
	
    private void Update()
	{
		m_Proc.Execute();
		
		// m_Proc runs first, so on the first frame Init has already set the panel's
		// ReplaceDelegate before any list is loaded.
		if(m_npcInfoListUpdated) {
			this.UpdateListItem();
			m_npcInfoListUpdated = false;
		}
	}
	
	private void OnDestroy()
	{
		// Removes a pointer that is still shown, e.g. when the dialog goes away before the attack
		// button is tapped.
		if(m_FingerObject != null) {
			TutorialManager.RemoveFinger();
			m_FingerObject = null;
		}
	}
	
	private void UpdateListItem() {
		m_ScrollPanel.ClearItem();
		// Only the count is passed, and rows are filled back through LoadItem. The list must be
		// non-null here.
		m_ScrollPanel.StartLoad(npcInfoList.Count);
		
		this.SetTutorialInfo();
		this.SetButtonStatus();
	}
	
	private void LoadItem(int src, int dst, GameObject go) {
		FieldmapDialogDiscoveryNPCListItem npcListItem = go.GetComponent<FieldmapDialogDiscoveryNPCListItem>();
		
		// dst is the list index for this row object, so each row shows npcInfoList[dst].
		npcListItem.npcInfo = this.npcInfoList[dst];
		npcListItem.AttackCallback = this.AttackCallback;
		npcListItem.RangeCallback = this.RangeCallback;
		npcListItem.EntriesCallback = this.EntriesCallback;
		npcListItem.IsTutorial = TutorialManager.IsTutorial;
	}

	private void Init() {
		m_ScrollPanel.ReplaceDelegate = this.LoadItem;
		m_Text_Grid.text = this.grid.ToString();
		
		m_Proc.Func = this.Process;
	}
	
	private void Process() {
		this.SetTutorialInfo();
	}
	
	private void OnClickClose(GameObject go) {
		m_WindowReady = false;
		if(this.CloseButtonCallback != null) {
			this.CloseButtonCallback();
		}
	}
	
	private void OpenedWindow(WindowBase win) {
		m_WindowReady = true;
	}
	
	private void ClosedWindow(WindowBase win) {
		m_WindowReady = false;
	}
	
	private void SetTutorialInfo() {
		// Requires a ready, fully opened window with at least one row. The pointer always targets
		// the first row's attack button.
		if(TutorialManager.IsTutorial && m_WindowReady && !m_WindowBase.IsOpening && m_ListGrid.transform.childCount > 0) {
			Transform child = m_ListGrid.transform.GetChild(0);
			
			// A set m_FingerObject stops a second pointer, guide and click handler from being
			// added on later frames.
			if(this.UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE && m_FingerObject == null) {
				UIEventListener applyEL = child.GetComponent<FieldmapDialogDiscoveryNPCListItem>().m_EventListener_ButtonAttack;
				
				m_FingerObject = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.Down, new Vector2(0, 60), applyEL.transform);
				TutorialManager.CreateGuide("ui_fore", UIAnchor.Side.Bottom, Localization.instance.Get("TUTORIAL_GUIDE_MSG_NPC_ATTACK"));
				applyEL.onClick += (GameObject go) => {
					TutorialManager.RemoveFinger();
					TutorialManager.RemoveGuide();
					m_FingerObject = null;
					this.UI.V2OnNPCInfoSortieSelected();
				};
			}
		}
	}
	
	private void SetButtonStatus() {
		bool hasNPC = (this.npcInfoList != null && this.npcInfoList.Count > 0);
		// Close is disabled only during the tutorial while at least one resident is listed. A null
		// or empty list, for example, leaves Close usable and the window unlocked.
		bool isCloseEnable = !this.forTutorial || !hasNPC;
		
		if(isCloseEnable) {
			SystemFunction.EnableButton(m_ButtonClose.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_ButtonClose.gameObject);
		}
		
		m_WindowBase.Locked = !isCloseEnable;
	}
}
