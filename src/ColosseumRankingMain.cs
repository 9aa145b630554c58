/*
 * Builds the colosseum ranking screen. BuildScene waits for the scene manager, then creates a
 * two-button background with a localized title and the ranking view inside a UI group. It waits
 * until SendCompleteConnect sets the flag, then builds the ranking data model from the response
 * and attaches a controller that links it to the view. SendCompleteFadeout stops the coroutine,
 * resets the flag and clears the screen. Destroying the singleton aborts a request still in
 * flight.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;



public class ColosseumRankingMain : SingletonBase<ColosseumRankingMain>
{
    public static readonly string groupName = "colosseum_ranking_main";


	private ColosseumRankingDataModel m_DataModel;
	private bool isCompleteConnect;


	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;

		// The coroutine is started by name so that the string StopCoroutine call in
		// SendCompleteFadeout can stop it.
		StartCoroutine("BuildScene");
	}

	protected override void OnSingletonDestroy()
	{
		if (m_DataModel != null && m_DataModel.IsConnecting) {
			m_DataModel.Abort();
		}
	}

	void SendCompleteFadein()
	{

	}

	void SendCompleteConnect()
	{
		isCompleteConnect = true;
	}

	void SendCompleteAssetBundle()
	{

	}

	void SendCompleteFadeout()
	{
		StopCoroutine ("BuildScene");
		isCompleteConnect = false;

		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();
		CardUtils.CloseDetailWindow();
	}

	void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	IEnumerator BuildScene()
	{
		while (SceneManager.Instance == null) {
			yield return null;
		}

		// ロード開始
		UIManager.BeginGroup(groupName);
		// 画面生成
		var background = BgCommon.Create(
			BgCommon.ButtonNumDef.TWO,
			Localization.Localize("COLOSSEUM_RANKING_TITLE"));

		background.transform.FindChild("anc_top_left");

		var loader = UIManager.Instantiate(
			"Assets/Resources/Prefabs/Colosseum/ranking.prefab",
			"ui", UIAnchor.Side.Center);
		var view = loader.GetComponent<ColosseumRankingView>();
		UIManager.EndGroup();

		// Poll once per frame until SendCompleteConnect runs; the view is already built by then.
		while (!isCompleteConnect) {
			yield return null;
		}

		var response = ConnectManager.Response<EventArenaRankingViewResponse>();
		// With no ranking response, no model or controller is created and the view stays unbound.
		if (response != null) {
			m_DataModel = new ColosseumRankingDataModel(response);

			var controller = gameObject.AddComponent<ColosseumRankingController>();
			controller.Setup(m_DataModel, view);
		}
	}


}
