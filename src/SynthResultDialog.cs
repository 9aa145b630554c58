/*
 * Shows the synthesis outcome in a modal popup. Open creates the result prefab centered on the
 * given layer inside a UI group, fills it through Setup, and then opens it with the OK button as
 * its closing event.
 */
using UnityEngine;

public class SynthResultDialog : ModalDialog {
    public UIEventListener okEvent;             // OK 按钮.
    public GameObject dispSuccess;              // 合成成功图样
    public GameObject dispFailure;              // 合成失败图样
    public UILabel dispResult;                  // 合成结果信息

	/** 打开合成结果界面 */
	public static SynthResultDialog Open(string layer, bool result, string strResult) {
		SynthResultDialog dialog = null;
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		// 创建 UI
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Synthesis/synth_result.prefab", layer, UIAnchor.Side.Center).GetComponent<SynthResultDialog>();
        // Setup turns on only one of the success or failure images, chosen by result, and shows
        // strResult as given.
        dialog.Setup(result, strResult);
		dialog.OpenSelf(groupName, dialog.okEvent);
		UIManager.EndGroup();

		return dialog;
	}

	/** 组件初始化  */
	private void Setup(bool result, string strResult) {
        //合成成功图样
        dispSuccess.SetActive(result);

        //合成失败图样
        dispFailure.SetActive(!result);

        //合成结果信息
        dispResult.text = strResult;
	}
}
