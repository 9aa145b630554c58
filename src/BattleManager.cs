/*
 * Singleton that holds the battle detail response and the action that returns to the previous
 * screen. The static properties read and write through Instance, so the singleton must exist.
 * OnSingletonDestroy runs the stored back action if one was set.
 */
using UnityEngine;

public class BattleManager : SingletonBase<BattleManager> {

	private ReportBattleDetailResponse m_Response;
	public static ReportBattleDetailResponse ReportBattleDetailResponse 
	{
		get { return Instance.m_Response; }
		set { Instance.m_Response = value; }
	}

	private System.Action m_BackSceneAction;
	public static System.Action BackSceneAction
	{
		get { return Instance.m_BackSceneAction;	}
		set	{ Instance.m_BackSceneAction = value; }
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// 最後に戻ってきた画面に返す処理
		if(m_BackSceneAction != null) 
		{
			m_BackSceneAction();
		}
	}
}
