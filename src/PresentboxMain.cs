/*
 * Drives the present box scene. Awake starts BuildScene, which waits for the scene manager, builds
 * the background and main view in the presentbox_main group, then waits until SendCompleteConnect
 * sets isCompleteConnect. It then reads the world view response and, when one exists, attaches a
 * controller bound to a new data model and the view. Fading out stops the coroutine and clears the
 * group and all dialogs; destroying the singleton aborts a request still in progress.
 */
using System.Collections;
using UnityEngine;

public class PresentboxMain : SingletonBase<PresentboxMain>
{
	public static readonly string groupName = "presentbox_main";

	private bool isCompleteConnect;

	private PresentboxDataModel m_DataModel;

	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;
		// Started by name so that StopCoroutine("BuildScene") in SendCompleteFadeout can stop it.
		StartCoroutine("BuildScene");
	}

	protected override void OnSingletonDestroy()
	{
		if (m_DataModel != null && m_DataModel.IsConnecting)
		{
			m_DataModel.Abort();
		}
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		isCompleteConnect = true;
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
		StopCoroutine("BuildScene");
		isCompleteConnect = false;
		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();
	}

	private void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	private IEnumerator BuildScene()
	{
		while (SingletonBase<SceneManager>.Instance == null)
		{
			yield return null;
		}
		UIManager.BeginGroup(groupName);
		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		BgCommon.title.text = Localization.Localize("INVENTORY_PRESENT_BOX");
		PresentboxView view = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Presentbox/presentbox.prefab", "ui", UIAnchor.Side.Center).GetComponent<PresentboxView>();
		view.Setup();
		UIManager.EndGroup();
		// One frame passes after the view is built before the connection flag is polled.
		yield return null;
		while (!isCompleteConnect)
		{
			yield return null;
		}
		InventoryPresentBoxWorldViewResponse response = ConnectManager.Response<InventoryPresentBoxWorldViewResponse>();
		if (response != null)
		{
			m_DataModel = new PresentboxDataModel(response);
			base.gameObject.AddComponent<PresentboxController>().Setup(m_DataModel, view);
		}
	}
}
