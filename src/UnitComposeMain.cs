/*
 * Drives the unit composition scene as a singleton. On awake it starts the BuildScene coroutine,
 * which waits for the scene manager, creates every UI root and panel inside the
 * "unit_compose_main" UI group, and reads optional scene arguments. It then waits until
 * SendCompleteConnect sets isCompleteConnect. After that it builds the data model from the stored
 * UnitListViewResponse and attaches a controller. Fade-out stops the coroutine and clears the
 * group and any dialogs, and destroy aborts a request still in flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitComposeMain : SingletonBase<UnitComposeMain>
{
	private bool isCompleteConnect;

	private UnitComposeDataModel m_DataModel;

	private UnitComposeController m_Controller;

	public static readonly string groupName = "unit_compose_main";

	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;
		// Started by name so that StopCoroutine("BuildScene") in SendCompleteFadeout can stop it;
		// Unity stops string-started coroutines only by name.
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
		CardUtils.CloseDetailWindow();
	}

	/// <summary>
	/// The controller gets the first chance to handle back; only when Back() returns false does the
	/// whole scene go back.
	/// </summary>
	private void SendMessageBack()
	{
		if (m_Controller == null)
		{
			return;
		}
		if (!m_Controller.Back())
		{
			SceneManager.BackScene();
		}
	}

	private IEnumerator BuildScene()
	{
		while (SingletonBase<SceneManager>.Instance == null)
		{
			yield return null;
		}
		UnitComposeView view = null;
		UnitComposeDataModel.Type eventType = UnitComposeDataModel.Type.Normal;
		int eventGrade = 0;
		int eventId = 0;
		string stageName = string.Empty;
		string eventInfo = string.Empty;
		int practiceId = 0;
		long eventNpcUniqId = 0L;
		// Everything created until EndGroup is registered under groupName, which is why
		// ClearGroup(groupName) on fade-out removes it all.
		UIManager.BeginGroup(groupName);
		Transform transform = BgCommon.Create(BgCommon.ButtonNumDef.ONE).transform.FindChild("anc_top_left");
		if (transform != null)
		{
			((Component)transform).gameObject.SetActive(false);
		}
		AuxRoot2d aux0 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
		AuxRoot2d aux2 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux2_root_2d.prefab").GetComponent<AuxRoot2d>();
		GameObject indicatorCardT = UIManager.GetUIObject("aux2_root_2d/camera/indicator/arrow_card_t");
		GameObject indicatorCardB = UIManager.GetUIObject("aux2_root_2d/camera/indicator/arrow_card_b");
		GameObject indicatorUnitT = UIManager.GetUIObject("aux2_root_2d/camera/indicator/arrow_unit_t");
		GameObject indicatorUnitB = UIManager.GetUIObject("aux2_root_2d/camera/indicator/arrow_unit_b");
		AuxRoot2d aux1 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux1_root_2d.prefab").GetComponent<AuxRoot2d>();
		AuxRoot2d aux3 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux3_root_2d.prefab").GetComponent<AuxRoot2d>();
		AuxRoot2d aux4 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/unit_list_root_2d.prefab").GetComponent<AuxRoot2d>();
		DragDropView dragView = UIManager.InstantiatePanel("Assets/Resources/Prefabs/View/drag_drop.prefab", "ui").GetComponent<DragDropView>();
		((Component)dragView).transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		GameObject bonusEffect = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/Compose/bonus_effect.prefab", "ui");
		view = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Unit/Compose/unit_compose.prefab", "ui_back").GetComponent<UnitComposeView>();
		object value = null;
		// Each argument is optional, and the casts require exactly these boxed types:
		// event_npc_uniq_id must be stored as a long, not an int, or the cast throws.
		Dictionary<string, object> args = SceneManager.CurrentScene.args;
		if (args != null)
		{
			if (args.TryGetValue("start_tab", out value))
			{
				// Values other than 0 to 2 leave the tab selection as the prefab set it.
				switch ((int)value)
				{
				case 0:
					view.MSTab.isChecked = true;
					break;
				case 1:
					view.PilotTab.isChecked = true;
					break;
				case 2:
					view.SupportTab.isChecked = true;
					break;
				}
			}
			if (args.TryGetValue("type", out value))
			{
				eventType = (UnitComposeDataModel.Type)(int)value;
			}
			if (args.TryGetValue("grade", out value))
			{
				eventGrade = (int)value;
			}
			if (args.TryGetValue("event_id", out value))
			{
				eventId = (int)value;
			}
			if (args.TryGetValue("name", out value))
			{
				stageName = (string)value;
			}
			if (args.TryGetValue("event_info", out value))
			{
				eventInfo = (string)value;
			}
			if (args.TryGetValue("practice_id", out value))
			{
				practiceId = (int)value;
			}
			if (args.TryGetValue("event_npc_uniq_id", out value))
			{
				eventNpcUniqId = (long)value;
			}
		}
		view.Setup(aux0, aux1, aux2, aux3, aux4, dragView, indicatorCardT, indicatorCardB, indicatorUnitT, indicatorUnitB, bonusEffect);
		UIManager.EndGroup();
		// Blocks until SendCompleteConnect runs, so the response read below exists before the
		// model is built.
		while (!isCompleteConnect)
		{
			yield return null;
		}
		UnitListViewResponse response = ConnectManager.Response<UnitListViewResponse>();
		// When no response is stored, no model or controller is created and the screen stays
		// without data.
		if (response != null)
		{
			m_DataModel = new UnitComposeDataModel(response, eventType, eventId, eventGrade, stageName, eventInfo, practiceId, eventNpcUniqId);
			m_Controller = base.gameObject.AddComponent<UnitComposeController>();
			m_Controller.Setup(m_DataModel, view);
			for (int i = 0; i < m_DataModel.UnitCount; i++)
			{
				SSvUnit unit = m_DataModel.GetUnit(i);
				// Warns once, for the first unit over its cost limit. Example: cost 52 with
				// cost_max 45 and cost_max_extra 5 gives 52 > 50, so the dialog opens and the loop
				// stops.
				if (unit.cost > unit.cost_max + unit.cost_max_extra)
				{
					SimpleDialog.Open(Localization.Localize("UNIT_ERROR_COST_OVER"), "overlay", delegate
					{
					});
					break;
				}
			}
		}
	}
}
