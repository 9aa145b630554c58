/*
 * Opens a message dialog with an OK button and an optional cancel button. Open creates the dialog
 * and a translucent backdrop parented to it inside one UIManager group. It then sets the text and
 * button layout, opens the dialog with closeEvent as its close button, and gives cancel the same
 * click handler as close.
 */
using UnityEngine;

public class CommonConfirmDialog : ModalDialog
{
	public UIEventListener okEvent;
	public UIEventListener cancelEvent;
	public UIEventListener closeEvent;
	public UILabel dispMessage;

	public static CommonConfirmDialog Open(string layer, string message, bool isOnlyOk = true)
	{
		CommonConfirmDialog dialog = null;

		string group = GetGroupName();
		UIManager.BeginGroup(group);

		dialog =  UIManager.Instantiate("Assets/Resources/Prefabs/View/common_confirm.prefab", layer, UIAnchor.Side.Center).GetComponent<CommonConfirmDialog>();
		UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", layer, UIAnchor.Side.Center, dialog.transform);
		dialog.Setup(message, isOnlyOk);
		dialog.OpenSelf(group, dialog.closeEvent);
		// Cancel shares the close button's click handler as it stands after OpenSelf has run.
		dialog.cancelEvent.onClick = dialog.closeEvent.onClick;

		UIManager.EndGroup();

		return dialog;
	}

	private void Setup(string message, bool isOnlyOk)
	{
		if(this.dispMessage != null) {
			this.dispMessage.text = message;
		}

		// When there is no cancel button, neither layout branch runs and the OK button is left
		// where it is.
		if(this.cancelEvent != null) {
			// Cancel's placed position is the reference for OK in both layouts.
			Vector3 posDefault = this.cancelEvent.transform.localPosition;
			if(isOnlyOk) {
				// OKボタンのみの場合はキャンセルボタンを非表示
				this.cancelEvent.gameObject.SetActive(false);
				// OKボタンを中心へ移動
				if(this.okEvent != null) {
					this.okEvent.transform.localPosition = new Vector3(0.0f, posDefault.y, posDefault.z);
				}
			} else {
				// YESNOボタンの場合はキャンセルボタンを表示
				this.cancelEvent.gameObject.SetActive(true);
				// OKボタンを規定位置に配置
				if(this.okEvent != null) {
					// Mirrors cancel across the centre on the same row: cancel at x=120 puts OK at
					// x=-120.
					this.okEvent.transform.localPosition = new Vector3(-posDefault.x, posDefault.y, posDefault.z);
				}
			}
		}
	}
}
