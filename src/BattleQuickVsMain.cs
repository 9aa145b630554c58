/*
 * Singleton that builds the VS scene. On awake a coroutine creates the panel inside the
 * "battle_quick_vs" UI group, then waits each frame until SendCompleteConnect sets the flag. It
 * then passes the BattleQuickBeginResponse from ConnectManager to BattleQuickVs.Init. Destroying
 * the singleton clears that UI group.
 */
using System.Collections;
using UnityEngine;

public class BattleQuickVsMain : SingletonBase<BattleQuickVsMain>
{
	// 通信完了フラグ
	private bool m_CompletedConnect = false;

	protected override void OnSingletonAwake()
	{
		StartCoroutine(buildScene());
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("battle_quick_vs");
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{

	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{

	}

	/// <summary>
	/// シーン生成処理.
	/// </summary>
	/// <returns>IEnumerator.</returns>
	private IEnumerator buildScene()
	{
		Debug.Log("battle quick vs -step 1-");

		GameObject go = null;

		//パネル生成
		UIManager.BeginGroup("battle_quick_vs");
		go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/BattleQuick/battle_quick_vs.prefab", "ui");
		UIManager.EndGroup();

		// BattleQuickVs.Init runs only after the flag is set, so the panel shows no data until
		// then.
		while (!m_CompletedConnect)
		{
			yield return null;
		}

		BattleQuickBeginResponse response = ConnectManager.Response<BattleQuickBeginResponse>();

		go.GetComponent<BattleQuickVs>().Init(response);

		Debug.Log("battle quick vs -build finish-");
	}

	/// <summary>
	/// 通信完了通知
	/// </summary>
	private void SendCompleteConnect()
	{
		m_CompletedConnect = true;
	}

	private void SendMessageBack()
	{
	}
}
