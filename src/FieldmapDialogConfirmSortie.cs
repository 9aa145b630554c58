/*
 * Asks the player to confirm a sortie from a movement prediction, and can offer a move-fleet
 * attack type through a checkbox. Clicking OK or Cancel first disables the buttons through
 * ButtonsEnabled, whose setter reapplies the button and window-lock state, and ResumeButtons turns
 * them back on. OK reports NORMAL unless the checkbox is visible and checked, in which case
 * EnabledAttackType is passed. During the tutorial, Cancel and Close stay disabled and the window
 * stays locked, and once the window has opened at the matching tutorial step a pointer is placed
 * on OK.
 */
using UnityEngine;

/// <summary>
/// 汎用表示ダイアログ
/// </summary>
public class FieldmapDialogConfirmSortie : MonoBehaviour
{
	public FieldmapUI m_UI;
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UIButton m_ButtonOK = null;
	public UIButton m_ButtonCancel = null;
	public UIButton m_ButtonClose = null;
	public UILabel m_Text_Message = null;
	public UILabel m_Text_DeployTimespan = null;
	public UILabel m_Text_DeployTimespanBonus = null;
	public UILabel m_Text_DeployTime = null;
	public GameObject m_ObjMoveFleetCheck = null;
	public UICheckbox m_ChkboxMoveFleet = null;
	
	private GameObject m_FingerObject = null;

	public FieldDef.UnitMovePrediction UnitPredict {
		get;
		set;
	}

	public System.Action<FieldmapCommData.ATTACK_TYPE> OKButtonCallback {
		get;
		set;
	}
	public System.Action CancelButtonCallback {
		get;
		set;
	}
	
	public bool forTutorial {
		get {
			return TutorialManager.IsTutorial;
		}
	}
	
	public FieldmapCommData.ATTACK_TYPE EnabledAttackType {
		get;
		set;
	}
	
	public bool IsMoveFleetAttack {
		get {
			// activeInHierarchy matters here: when EnabledAttackType is NORMAL, Start hides the
			// checkbox, so a leftover checked state cannot change the attack type.
			return m_ChkboxMoveFleet.gameObject.activeInHierarchy && m_ChkboxMoveFleet.isChecked;
		}
		set {
			m_ChkboxMoveFleet.isChecked = value;
		}
	}
	
	private bool ButtonsEnabled {
		get {
			return m_ButtonsEnabled;
		}
		
		set {
			// Every write reapplies the button states, even when the value is unchanged.
			m_ButtonsEnabled = value;
			this.SetButtonState();
		}
	}
	
	private bool m_ButtonsEnabled = true;

	// Use this for initialization
	private void Start()
	{
		m_EventListener_BtnOK.onClick += (GameObject go) => {
		 	// Disabling the buttons before the callback blocks a second click. They stay off until
		 	// ResumeButtons is called.
		 	this.ButtonsEnabled = false;
			if(this.OKButtonCallback != null) {
				FieldmapCommData.ATTACK_TYPE aType = FieldmapCommData.ATTACK_TYPE.NORMAL;
				if(this.IsMoveFleetAttack) {
					aType = this.EnabledAttackType;
				}
				
				this.OKButtonCallback(aType);
			}
		};

		m_EventListener_BtnCancel.onClick += (GameObject go) => {
		 	this.ButtonsEnabled = false;
			if(this.CancelButtonCallback != null) {
				this.CancelButtonCallback();
			}
		};

		m_Text_DeployTimespan.text = TimeUtil.Time2String(this.UnitPredict.needTm, TimeUtil.TIME_TYPE.HHMMSS);
		
		float speedUpPercent = FieldUtil.GetFleetMoveSpeedUpPercent();
		
		m_Text_DeployTimespanBonus.gameObject.SetActive(false);

		if(this.UnitPredict.penaltyRate > 0) {
			m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_SORTIE_PENALTY")
										.Replace("[VALUE_01]", this.UnitPredict.penaltyRate.ToString());
		}
		else {
			m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_SORTIE");
		}
		
		m_ObjMoveFleetCheck.SetActive(this.EnabledAttackType != FieldmapCommData.ATTACK_TYPE.NORMAL);

		this.UpdateTimeText();
		this.SetButtonState();
		this.SetTutorialInfo();
	}

	// Update is called once per frame
	private void Update()
	{
		this.UpdateTimeText();
		this.SetTutorialInfo();
	}
	
	public void ResumeButtons() {
		this.ButtonsEnabled = true;
	}

	private void UpdateTimeText() {
		m_Text_DeployTime.text = TimeUtil.Date2String(this.UnitPredict.arriveDate, TimeUtil.DATE_TYPE.DATETIME_S);
	}
	
	private void SetButtonState() {
		bool isOKEnable = this.ButtonsEnabled;
		// OK depends only on ButtonsEnabled, so it stays available in the tutorial, while Cancel
		// and Close are also off for the whole tutorial.
		bool isCancelEnable = this.ButtonsEnabled && !this.forTutorial;
		bool isCloseEnable = this.ButtonsEnabled && !this.forTutorial;
		
		if(isOKEnable) {
			SystemFunction.EnableButton(m_ButtonOK.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_ButtonOK.gameObject);
		}
		
		if(isCancelEnable) {
			SystemFunction.EnableButton(m_ButtonCancel.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_ButtonCancel.gameObject);
		}
		
		if(isCloseEnable) {
			SystemFunction.EnableButton(m_ButtonClose.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_ButtonClose.gameObject);
		}
		
		// The window lock follows the Cancel and Close state. During the tutorial, for example,
		// the window stays locked even with ButtonsEnabled true.
		this.gameObject.GetComponentInChildren<WindowBase>().Locked = !(this.ButtonsEnabled && !this.forTutorial);
	}

	private void SetTutorialInfo() {
		WindowBase wb = this.gameObject.GetComponentInChildren<WindowBase>();
		
		// This runs every frame, but a set m_FingerObject stops repeats, and the pointer is placed
		// only after the window has finished opening. The handler added below runs alongside the
		// one from Start: it removes the pointer and reports the OK selection to the UI.
		if(!wb.IsOpening && m_FingerObject == null && m_UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_CONFIRM_SORTIE) {
			m_FingerObject = TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.DownLeft, new Vector2(100, 50), m_ButtonOK.transform, 500);
			
			m_EventListener_BtnOK.onClick += (GameObject go) => {
				TutorialManager.RemoveFinger();
				m_FingerObject = null;
				m_UI.V2OnConfirmSortieOKSelected();
			};
		}
	}
}
