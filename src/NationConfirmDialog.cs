/*
 * Builds a confirmation dialog that shows an old and a new nation name. Open instantiates the
 * prefab on the given layer and, if that succeeds, Set fills both labels and wires the buttons. OK
 * runs the caller's action and Cancel does not; both then disable the buttons and close the
 * window. The window's closed callback runs the caller's close action and removes the dialog
 * object.
 */
using UnityEngine;

public class NationConfirmDialog : MonoBehaviour {

	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	public UILabel m_Text_OrgNation;
	public UILabel m_Text_NewNation;

	public WindowBase m_WindowBase;

	void Awake() {
	}

	void Start () {
	}
	
	void Update () {
	}
	
	void OnDestroy() {
	}

	/// <summary>
	/// ダイアログを生成します。
	/// </summary>
	/// <param name="oldNationName">移動前の国名.</param>
	/// <param name="newNationName">移動後の国名.</param>
	/// <param name="okDelegate">OKボタンを押したときの動作.</param>
	public static GameObject Open(string layer, string oldNationName, string newNationName, System.Action closedDelegate, System.Action okDelegate) {
		GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_nation_dialog_confirm.prefab", layer);
		if( ret != null ) {
			ret.GetComponent<NationConfirmDialog>().Set(oldNationName, newNationName, closedDelegate, okDelegate);
		}
		// Returns null when instantiation fails, so callers must check the result before using it.
		return ret;
	}

	private void Set(string oldNationName, string newNationName, System.Action closedDelegate, System.Action okDelegate) {

		m_Text_OrgNation.text = oldNationName;

		m_Text_NewNation.text = newNationName;

		// Handlers are added with +=, so any handler already on a listener stays attached
		// alongside these.
		m_EventListener_BtnOK.onClick += delegate(GameObject go) {

			if ( okDelegate != null ) {
				okDelegate();
			}

			DisableButtons();

			m_WindowBase.Close();

		};

		m_EventListener_BtnCancel.onClick += delegate(GameObject go) {
			DisableButtons();
			m_WindowBase.Close();
		};

		m_WindowBase.ClosedDelegate = delegate(WindowBase window) {
			if ( closedDelegate != null ) {
				closedDelegate();
			}
			
			UIManager.RemoveUIObject(gameObject);
		};
	}

	private void DisableButtons() {
		m_EventListener_BtnOK.gameObject.GetComponent<UIButton>().isEnabled = false;
		m_EventListener_BtnCancel.gameObject.GetComponent<UIButton>().isEnabled = false;
	}
	private void EnableButtons() {
		m_EventListener_BtnOK.gameObject.GetComponent<UIButton>().isEnabled = true;
		m_EventListener_BtnCancel.gameObject.GetComponent<UIButton>().isEnabled = true;
	}

}
