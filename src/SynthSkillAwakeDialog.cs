/*
 * Shows the result of freeing a skill slot in a modal popup. Open creates the prefab centered on
 * the layer, Setup writes the message into the result label, and OpenSelf uses the OK button as
 * the closing event.
 */
using UnityEngine;

public class SynthSkillAwakeDialog : ModalDialog {
    public UIEventListener okEvent;             // OK 按钮.
    public UILabel dispResult;                  // 技能槽解放结果信息

	/** 打开 */
	public static SynthSkillAwakeDialog Open(string layer, string message) {
		SynthSkillAwakeDialog dialog = null;
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		// 创建 UI
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Synthesis/synth_skill_awake.prefab", layer, UIAnchor.Side.Center).GetComponent<SynthSkillAwakeDialog>();
        dialog.Setup(message);
		dialog.OpenSelf(groupName, dialog.okEvent);
		UIManager.EndGroup();

		return dialog;
	}

    /** 组件初始化 */
    private void Setup(string message) {
        dispResult.text = message;
    }
}
