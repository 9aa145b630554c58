/*
 * Builds the colosseum portal screen. BuildScene waits for the scene manager, then creates the
 * background and the portal view inside a UI group. It then waits until SendCompleteConnect sets
 * isCompleteConnect, and only after that builds the data model from the arena list response and
 * attaches a controller that links model and view. SendCompleteFadeout stops that coroutine,
 * resets the flag and tears the screen down. Destroying the singleton aborts a request that is
 * still in flight.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public class ColosseumPortalMain : SingletonBase<ColosseumPortalMain>
{
	public static readonly string groupName = "colosseum_portal_main";


	private ColosseumPortalDataModel m_DataModel;
	private bool isCompleteConnect;


	/// <summary>
	/// The flag is reset before the coroutine starts, so BuildScene cannot pass its connect wait
	/// early.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;

		// The coroutine is started by name because SendCompleteFadeout stops it with the string
		// overload of StopCoroutine, which only affects coroutines started by name.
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
		// Clearing the flag here means a later BuildScene run waits for a fresh connect
		// completion.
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

		UIManager.BeginGroup(groupName);
		var background = BgCommon.Create(
			"Assets/Resources/Prefabs/Colosseum/portal_bg.prefab",
			BgCommon.ButtonNumDef.FOUR);

		var anchor_top_left = background.transform.FindChild("anc_top_left");
		if (anchor_top_left != null) {
			anchor_top_left.gameObject.SetActive(false);
		}

		var loader = UIManager.Instantiate(
			"Assets/Resources/Prefabs/Colosseum/portal.prefab",
			"ui", UIAnchor.Side.Center);
		var view = loader.GetComponent<ColosseumPortalView>();
		UIManager.EndGroup();

		// Poll once per frame until SendCompleteConnect runs; the view already exists by then, so
		// only the data binding waits.
		while (!isCompleteConnect) {
			yield return null;
		}

		var response = ConnectManager.Response<EventArenaListResponse>();
		// With no arena list response, no model or controller is created and the view keeps its
		// prefab contents.
		if (response != null) {
			m_DataModel = new ColosseumPortalDataModel(response);
			var controller = gameObject.AddComponent<ColosseumPortalController>();
			controller.Setup(m_DataModel, view);
		}
	}


}
