/*
 * Asks whether to take a discovered container. discoveryInfo must be set before Start, which wires
 * the optional OK and Cancel callbacks and then chooses the sprite and two localization keys from
 * the container type.
 */
using UnityEngine;

/// <summary>
/// 汎用表示ダイアログ
/// </summary>
public class FieldmapDialogConfirmGetContainer : MonoBehaviour
{
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UILocalize m_LocalizeContainerName = null;
	public UILocalize m_LocalizeMessage = null;
	public UISprite m_SprContainer = null;

	public FieldDef.DiscoveryInfo discoveryInfo {
		get;
		set;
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

	private void Start()
	{
		m_EventListener_BtnOK.onClick += (GameObject go) => {
			if(this.OKButtonCallback != null) {
				this.OKButtonCallback();
			}
		};

		m_EventListener_BtnCancel.onClick += (GameObject go) => {
			if(this.CancelButtonCallback != null) {
				this.CancelButtonCallback();
			}
		};

		// Only GOLD gets the gold look. SILVER and any other or unknown type share the silver
		// sprite and texts, so a new type shows as silver until it is given its own case.
		switch(this.discoveryInfo.containerType) {
		case (int)FieldDef.CONTAINER_TYPE.GOLD:
			m_SprContainer.spriteName = "spr_container_gold";
			m_LocalizeContainerName.key = "BATTLEFIELD_LABEL_CONTAINER_GOLD";
			m_LocalizeMessage.key = "BATTLEFIELD_LABEL_CONTAINER_CONFIRM_GOLD";
			break;
		case (int)FieldDef.CONTAINER_TYPE.SILVER:
		default:
			m_SprContainer.spriteName = "spr_container_silver";
			m_LocalizeContainerName.key = "BATTLEFIELD_LABEL_CONTAINER_SILVER";
			m_LocalizeMessage.key = "BATTLEFIELD_LABEL_CONTAINER_CONFIRM_SILVER";
			break;
		}
	}

	private void Update()
	{

	}

	private void OnDestroy()
	{

	}
}
