/*
 * Builds the gacha scene in a coroutine started on singleton awake. It waits for the scene
 * manager, then instantiates the background, roots and view inside the gacha UI group and applies
 * the tutorial steps. Next it waits until SendCompleteConnect sets the connect flag, then reads
 * the server response; in the tutorial it copies that response from the tutorial response type
 * instead. It stores the resource on PlayerContext and hands a data model and the view to a
 * GachaController added to this object. Fade-out stops the coroutine and clears the group and
 * dialogs, and destroy aborts a pending request.
 */
using System.Collections;
using System.Collections.Generic;
using Tutorial;
using UnityEngine;

public class GachaMain : SingletonBase<GachaMain>
{
	public static readonly string groupName = "gacha_main";

	private bool isCompleteConnect;

	private GachaDataModel m_DataModel;

	private GachaController controller;

	public UnityEngine.Transform playGachaBtnTransform;

	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;
		// Started by name so that SendCompleteFadeout can stop it with StopCoroutine using the
		// same string.
		StartCoroutine("BuildScene");
	}

	protected override void OnSingletonDestroy()
	{
		if (TutorialManager.IsTutorial)
		{
			TutorialManager.RemoveFinger();
		}
		// A data model request still in flight is aborted so it is not left running once the scene
		// is destroyed.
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
		// Clearing isCompleteConnect means a later run of BuildScene waits again for a new connect
		// signal.
		StopCoroutine("BuildScene");
		isCompleteConnect = false;
		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();
	}

	private void SendMessageBack()
	{
		// Back navigation is blocked only while a controller exists and reports LockBack; before
		// the controller is created, back always works.
		if (controller == null || !controller.LockBack)
		{
			SceneManager.BackScene();
		}
	}

	private IEnumerator BuildScene()
	{
		if (TutorialManager.IsTutorial)
		{
			if (SceneManager.CurrentScene.args == null)
			{
				SceneManager.CurrentScene.args = new Dictionary<string, object>();
			}
			// In the tutorial the starting tab is forced to 2 through the scene args, which are
			// created first if absent.
			SceneManager.CurrentScene.args["start_tab"] = 2;
		}
		while (SingletonBase<SceneManager>.Instance == null)
		{
			yield return null;
		}
		UIManager.BeginGroup(groupName);
		BgCommon.Create("Assets/Resources/Prefabs/Common/bg_common_shop.prefab", BgCommon.ButtonNumDef.THREE, Localization.Localize("GASHA_TITLE"), false);
		AuxRoot2d aux0 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Gacha/gasha_root_2d.prefab").GetComponent<AuxRoot2d>();
		UIManager.InstantiateRoot("Assets/Resources/Prefabs/Gacha/gasha_root2_2d.prefab");
		GameObject indicatorT = UIManager.GetUIObject("gasha_root2_2d/camera/indicator/arrow_t");
		GameObject indicatorB = UIManager.GetUIObject("gasha_root2_2d/camera/indicator/arrow_b");
		GachaView view = UIManager.Instantiate("Assets/Resources/Prefabs/Gacha/gacha.prefab", "ui", UIAnchor.Side.Center).GetComponent<GachaView>();
		view.Setup(aux0, indicatorT, indicatorB);
		if (TutorialManager.IsTutorial)
		{
			if (TutorialManager.IsGashaStart)
			{
				TutorialManager.PlaySkit(TutorialRoot.Skit.gacha_start, delegate
				{
					TutorialManager.CreateFinger(TutorialManager.AnchorPath.overlay, TutorialManager.FingerDir.DownLeft, new UnityEngine.Vector2(-94f, 0f), playGachaBtnTransform);
					SingletonBase<SimMain>.Instance.SetMask(-1L);
				});
				view.SetTurtialGashaStart();
			}
			else if (TutorialManager.IsGashaEnd)
			{
				GachaController.DoAfterPlayGachaOfTutorial(view, isOnLogin: true);
			}
		}
		UIManager.EndGroup();
		// Second wait: the view is already built, but the response is read only after
		// SendCompleteConnect sets the flag.
		while (!isCompleteConnect)
		{
			yield return null;
		}
		GachaResponse response = null;
		if (TutorialManager.IsTutorial)
		{
			// The tutorial response is turned into a GachaResponse by copying each field, so the
			// code below handles one type.
			response = new GachaResponse();
			Tutorial2GachaResponse tutorial2GachaResponse = ConnectManager.Response<Tutorial2GachaResponse>();
			response.monster_now = tutorial2GachaResponse.monster_now;
			response.monster_max = tutorial2GachaResponse.monster_max;
			response.supporter_now = tutorial2GachaResponse.supporter_now;
			response.supporter_max = tutorial2GachaResponse.supporter_max;
			response.pilot_now = tutorial2GachaResponse.pilot_now;
			response.pilot_max = tutorial2GachaResponse.pilot_max;
			response.packs = tutorial2GachaResponse.packs;
			response.resource = tutorial2GachaResponse.resource;
			response.recommend_monster_list = tutorial2GachaResponse.recommend_monster_list;
			response.recommend_pilot_list = tutorial2GachaResponse.recommend_pilot_list;
			response.recommend_supporter_list = tutorial2GachaResponse.recommend_supporter_list;
		}
		else
		{
			response = ConnectManager.Response<GachaResponse>();
		}
		// Without a response, no data model or controller is created and the view stays as built.
		if (response != null)
		{
			PlayerContext.resource = response.resource;
			m_DataModel = new GachaDataModel(response);
			controller = base.gameObject.AddComponent<GachaController>();
			if (TutorialManager.IsTutorial)
			{
				// Set before Setup, so the lock is already in place when the controller is set up.
				controller.LockTapAndScroll = true;
			}
			controller.Setup(m_DataModel, view);
		}
	}
}
