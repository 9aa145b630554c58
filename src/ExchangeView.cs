/*
 * Drives an exchange screen with two tabs, card and other, each backed by its own sub-view that is
 * activated or deactivated. Setup fills the count labels from the controller's data model, starts
 * on the card tab and then wires each checkbox's state change to ChangeTab. ChangeTab turns the
 * hidden sub-view off before turning the chosen one on, then plays a sound. The string accessors
 * read and write label texts, returning null and ignoring writes when a label is not assigned.
 */
using UnityEngine;

public class ExchangeView : MonoBehaviour {

	// Constant =====.
	public enum ExchangeTabType { // exchange type.
		Card = 0,
		Other,
        }

	[SerializeField]
	private GameObject m_RootCheck = null;
	[SerializeField]
	private UICheckbox m_CkbCard = null;
	[SerializeField]
	private UICheckbox m_CkbOther = null;
	[SerializeField]
	private UILabel m_Lbl_HasMS = null;
	[SerializeField]
	private UILabel m_Lbl_HasPilot = null;
	[SerializeField]
	private UILabel m_Lbl_HasSupport = null;
	[SerializeField]
	private UILabel m_Lbl_HasItem = null;
	[SerializeField]
	private UILabel m_Lbl_HasRareItem = null;
	[SerializeField]
	private UILabel m_Lbl_Title = null;
	[SerializeField]
        private GameObject m_DispArrowUp = null;
        [SerializeField]
        private GameObject m_DispArrowDown = null;
	[SerializeField]
	private UIEventListener m_Event_TabCardChange = null;
	[SerializeField]
	private UIEventListener m_Event_TabOtherChange = null;
	[SerializeField]
	private UILabel m_Lbl_TabCardOn = null;
	[SerializeField]
	private UILabel m_Lbl_TabOtherOn = null;
	[SerializeField]
	private ExchangeCardView m_ExchangeCardView = null;
	[SerializeField]
	private ExchangeOtherView m_ExchangeOtherView = null;

	// Accessor =====.
	public string HasMS {
		// Returns null rather than throwing when the label is not wired in the inspector, and the
		// setter drops the value in that case; the other label accessors follow the same pattern.
		get {
			return((m_Lbl_HasMS != null)? m_Lbl_HasMS.text : null);
		}
		set {
			if (m_Lbl_HasMS != null) {
				m_Lbl_HasMS.text = value;
			}
		}
	}
	public string HasPilot {
		get {
			return((m_Lbl_HasPilot != null)? m_Lbl_HasPilot.text : null);
		}
		set {
			if (m_Lbl_HasPilot != null) {
				m_Lbl_HasPilot.text = value;
			}
		}
	}
	public string HasSupport {
		get {
			return((m_Lbl_HasSupport != null)? m_Lbl_HasSupport.text : null);
		}
		set {
			if (m_Lbl_HasSupport != null) {
				m_Lbl_HasSupport.text = value;
			}
		}
	}
	public string HasItem {
		get {
			return((m_Lbl_HasItem != null)? m_Lbl_HasItem.text : null);
		}
		set {
			if (m_Lbl_HasItem != null) {
				m_Lbl_HasItem.text = value;
			}
		}
	}
	public string HasRareItem {
		get {
			return((m_Lbl_HasRareItem != null)? m_Lbl_HasRareItem.text : null);
		}
		set {
			if (m_Lbl_HasRareItem != null) {
				m_Lbl_HasRareItem.text = value;
			}
		}
	}
	public string Title {
		get {
			return((m_Lbl_Title != null)? m_Lbl_Title.text : null);
		}
		set {
			if (m_Lbl_Title != null) {
				m_Lbl_Title.text = value;
			}
		}
	}
	public ExchangeCardView CardView {
		get {
			return((m_ExchangeCardView != null)? m_ExchangeCardView : null);
		}
		set {
			if (m_ExchangeCardView != null) {
				m_ExchangeCardView = value;
			}
		}
	}
	public ExchangeOtherView OtherView {
		get {
			return((m_ExchangeOtherView != null)? m_ExchangeOtherView : null);
		}
		set {
			if (m_ExchangeOtherView != null) {
				m_ExchangeOtherView = value;
			}
		}
	}

	// API methods =====.
	/// <summary>
	/// Setup.
	/// </summary>
	public void Setup(ExchangeController controller) {
		// Capped counts show as held/max, e.g. HasMSNum 12 and MaxMSNum 50 give "12/50", while the
		// two item counts show the bare number. Unlike the accessors, these writes assume every
		// label is assigned.
		m_Lbl_HasMS.text = controller.DataModel.HasMSNum.ToString()+"/"+controller.DataModel.MaxMSNum.ToString();
		m_Lbl_HasPilot.text = controller.DataModel.HasPilotNum.ToString()+"/"+controller.DataModel.MaxPilotNum.ToString();
		m_Lbl_HasSupport.text = controller.DataModel.HasSupportNum.ToString()+"/"+controller.DataModel.MaxSupportNum.ToString();
		m_Lbl_HasItem.text = controller.DataModel.ExchangeItemNum.ToString();
		m_Lbl_HasRareItem.text = controller.DataModel.ExchangeRareItemNum.ToString();

		// Both checkboxes are made clickable before the initial state is set.
		m_CkbCard.collider.enabled = true;
		m_CkbOther.collider.enabled = true;
		// The card tab is the starting state: its box is checked and its sub-view active, with the
		// other tab off.
		m_CkbCard.isChecked = true;
		m_CkbOther.isChecked = false;
		m_ExchangeOtherView.Deactivate();
		m_ExchangeCardView.Activate();

		// An event is set.
		m_CkbCard.onStateChange = (t) => {
			if (m_CkbCard.isChecked) {
				this.ChangeTab(ExchangeTabType.Card);
			}
		};
		m_CkbOther.onStateChange = (t) => {
			if (m_CkbOther.isChecked) {
				this.ChangeTab(ExchangeTabType.Other);
			}
		};
	}

	/// <summary>
	/// ページ変更時
	/// </summary>
	public void ChangeTab(ExchangeTabType tabType) {

		// The sub-view being hidden is deactivated before the chosen one is activated. Setting
		// isChecked here keeps the checkbox in step when ChangeTab is called directly rather than
		// from a click. A value outside the two cases changes nothing but still plays the sound.
		switch (tabType) {
		case ExchangeTabType.Card:
			m_ExchangeOtherView.Deactivate();
			m_CkbCard.isChecked = true;
			m_ExchangeCardView.Activate();
			break;
		case ExchangeTabType.Other:
			m_ExchangeCardView.Deactivate();
			m_CkbOther.isChecked = true;
			m_ExchangeOtherView.Activate();
			break;
		}
		// The sound plays on every call, including when the current tab is selected again.
		SeManager.PlaySE(89);
	}

}
