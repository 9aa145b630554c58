/*
 * On singleton awake, this opens the repair window centred in the `repair_window` UI group at the
 * serialized panel depth. Its finish callback removes the `colony_repair` scene, and destroy
 * clears the group and drops the window reference. Start and Update do nothing.
 */
using UnityEngine;

public class ColonyRepairMain : SingletonBase<ColonyRepairMain>
{
	#region SerializeField
	
	//
	// SerializeField
	//
	[SerializeField]
	private int m_PanelDepth;

	#endregion
	
	#region Field
	
	ColonyWindowRepair m_Window;
	
	#endregion

	#region MonoBehaviour
	
	//
	// MonoBehaviour
	//
	// <summary>
	/// 開始
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// 毎フレーム更新
	/// </summary>
	private void Update()
	{
	}
	#endregion
	
	#region SingletonBase
	
	/// <summary>
	/// 生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("repair_window");
		
		// m_PanelDepth is set per instance, so the window can be layered against whatever UI is
		// already open; the two nulls leave those optional arguments unset.
		m_Window = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqRep) + "main.prefab", "ui", UIAnchor.Side.Center, null, null, m_PanelDepth).GetComponent<ColonyWindowRepair>();
		m_Window.FinishedDelegate = Finished;
		
		UIManager.EndGroup();
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Clearing the group created in OnSingletonAwake removes the window along with this scene.
		UIManager.ClearGroup("repair_window");
		
		m_Window = null;
	}
	
	/// <summary>
	/// 終了
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene("colony_repair");
	}
	#endregion
}
