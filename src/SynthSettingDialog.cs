/*
 * Builds a dialog with a scroll list of synthesis types and a second list of modes that depends on
 * the centered type. Setup creates one item per type, scrolls to the initial type, and fills the
 * mode list from modeMap through a pooled rebuild closure. Each time the type list finishes
 * centering, the modes are rebuilt for that type. Open passes the cancel button to OpenSelf.
 */
using UnityEngine;

public class SynthSettingDialog : ModalDialog {
	public UIEventListener okEvent;				// 确定按钮
	public UIEventListener cancelEvent;			// 取消按钮
	public UICenterOnChild typeContainer;       // 合成类型
	public UICenterOnChild modeContainer;       // 合成方式
	public SynthSettingItem itemPrefab;         // 显示项目原型

	/** 打开 */
	public static SynthSettingDialog Open(string layer, string[] typeList, string[] modeList, int[][] modeMap, Tuple<int,int> mode) {
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		// 创建 UI
		var dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Synthesis/synth_setting_dialog.prefab", layer).GetComponent<SynthSettingDialog>();
		dialog.Setup(typeList, modeList, modeMap, mode);
		dialog.OpenSelf(groupName, dialog.cancelEvent);
		UIManager.EndGroup();

		return dialog;
	}

    /// <summary>
    /// 设置初始化参数
    /// </summary>
	private void Setup(string[] typeList, string[] modeList, int[][] modeMap, Tuple<int,int> mode) {
		// 生成合成类型
		for (var i=0; i<Mathf.Min(typeList.Length, modeMap.Length); ++i) {
			var select = Instantiate (itemPrefab) as SynthSettingItem;
			if (select != null) {
				select.name = "_item_" + i;
				select.gameObject.layer = typeContainer.gameObject.layer;
				var xform = select.transform;
				xform.parent = typeContainer.transform;
				xform.localScale = Vector3.one;
				select.label.text = typeList[i];
				select.index = i;
			}
		}
		if (typeContainer.transform.childCount > 0) {
			var bc = typeContainer.GetComponentInChildren<BoxCollider>();
			if (bc != null) {
				var panel = NGUITools.FindInParents<UIDraggablePanel>(typeContainer.gameObject);
				if (panel != null)
					panel.MoveRelative (new Vector3(0, bc.size.y, 0) * mode.Item1);
			}
		}
		ObjectPool<SynthSettingItem> itemPool = new ObjectPool<SynthSettingItem>(itemPrefab, transform);
		var modeGrid = modeContainer.GetComponent<UIGrid>();
		// Each mode entry's index is the mode id taken from modeMap, not its position in the list.
		// A negative modeId recenters the list instead of scrolling to a given mode.
		var updateModeContainer = new System.Action<int,int> ((int typeId, int modeId) => {
			var array = modeMap[typeId];
			itemPool.Release();
			for (var i=0; i<array.Length; ++i) {
				var select = itemPool.Get();
				var xform1 = select.transform;
				xform1.parent = modeContainer.transform;
				xform1.localScale = Vector3.one;
				var id = array[i];
				select.label.text = modeList[id];
				select.index = id;
			}
			itemPool.GarbageCollection(transform);
			modeGrid.Reposition();
			if (modeId < 0) {
				modeContainer.Recenter();
			} else {
				if (modeContainer.transform.childCount > 0) {
					var bc1 = modeContainer.GetComponentInChildren<BoxCollider>();
					if (bc1 != null) {
						var panel1 = NGUITools.FindInParents<UIDraggablePanel>(modeContainer.gameObject);
						if (panel1 != null)
							panel1.MoveRelative (new Vector3(0, bc1.size.y, 0) * modeId);
					}
				}
			}
		});
		// The index of the centered type item drives the rebuild, and -1 recenters the new mode
		// list.
		typeContainer.onFinished += (delegate {
			var state = typeContainer.centeredObject.GetComponent<SynthSettingItem>();
			if (state != null)
				updateModeContainer(state.index, -1);
		});
		updateModeContainer (mode.Item1, mode.Item2);
	}

}
