/*
 * Shows a message with OK and Cancel buttons. Start subscribes to both click events, and either
 * click runs its optional callback and then disables both buttons, so the dialog answers only
 * once. Message reads and writes the label text directly.
 */
using UnityEngine;

/// <summary>
/// 汎用表示ダイアログ
/// </summary>
public class FieldmapDialogCaution : MonoBehaviour
{
	public WindowBase m_WindowBase = null;
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UILabel m_TextMessage = null;

	public string Message {
		get {
			return m_TextMessage.text;
		}
		set {
			m_TextMessage.text = value;
		}
	}
	public System.Action OKButtonCallback {
		get;
		set;
	}
	public System.Action CancelButtonCallback {
		get;
		set;
	}
	

	private void Awake() {
		
	}

	// Use this for initialization
	private void Start()
	{
		
		// The callback is optional; when it is null, the click still disables both buttons.
		m_EventListener_BtnOK.onClick += (GameObject go) => {
			if(this.OKButtonCallback != null) {
				this.OKButtonCallback();
			}
			this.DisableButtons();
		};
		
		m_EventListener_BtnCancel.onClick += (GameObject go) => {
			if(this.CancelButtonCallback != null) {
				this.CancelButtonCallback();
			}
			this.DisableButtons();
		};
	}

	// Update is called once per frame
	private void Update()
	{
		
	}

	private void OnDestroy()
	{

	}
	
	/// <summary>
	/// Uses the UIButton on each listener's object; setting isEnabled to false stops further
	/// clicks.
	/// </summary>
	private void DisableButtons() {
		m_EventListener_BtnOK.gameObject.GetComponent<UIButton>().isEnabled = false;
		m_EventListener_BtnCancel.gameObject.GetComponent<UIButton>().isEnabled = false;
	}
	
	private void EnableButtons() {
		m_EventListener_BtnOK.gameObject.GetComponent<UIButton>().isEnabled = true;
		m_EventListener_BtnCancel.gameObject.GetComponent<UIButton>().isEnabled = true;
	}
}
