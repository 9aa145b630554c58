/*
 * Builds the tutorial unit-compose screen. When the singleton wakes, it passes -1L to SimMain's
 * SetMask, clears the connect flag and starts the BuildScene coroutine. BuildScene waits for
 * SceneManager, creates every UI object inside one UIManager group and sets up the view. It then
 * polls isCompleteConnect, which only SendCompleteConnect sets. After that it reads the connect
 * response, builds the data model, attaches a controller and fills in the sort labels.
 * SendCompleteFadeout tears down the group, guide, finger and dialogs, and destroying the
 * singleton aborts a request that is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialUnitComposeMain : SingletonBase<TutorialUnitComposeMain> {
	/** グループ名. */
	public static readonly string groupName = "tutorial_unit_compose_main";
	
	//! コネクト終了フラグ
	private bool isCompleteConnect = false;
	//! データ
	private TutorialUnitComposeDataModel m_DataModel;

	//! Awake処理(シングルトン).
	protected override void OnSingletonAwake(){
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		// Reset here so that BuildScene's wait loop only ends after SendCompleteConnect is called
		// for this scene.
		isCompleteConnect = false;
		this.StartCoroutine(BuildScene());
	}

	//! Destroy処理(シングルトン).
	protected override void OnSingletonDestroy() {
		// m_DataModel stays null until BuildScene receives a response, so Abort is only reached
		// once the model exists and reports a connection still in progress.
		if( m_DataModel != null && m_DataModel.IsConnecting) {
			m_DataModel.Abort();
		}
	}

	private void SendCompleteFadein() {
	}

	private void SendCompleteConnect() {
		// This is the only line that sets the flag, so it is what lets BuildScene go past its
		// connect wait.
		isCompleteConnect = true;
	}

	private void SendCompleteAssetBundle() {
	}

	private void SendCompleteFadeout() {
		// Clearing the flag means a later BuildScene run would wait again for a new connect
		// notification.
		isCompleteConnect = false;
		TutorialManager.RemoveGuide();
		TutorialManager.RemoveFinger();
		// Removes everything created between BeginGroup and EndGroup in BuildScene, because those
		// objects were registered under groupName.
		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();
	}

	//! シーンを構築する
	private IEnumerator BuildScene() {

		// シーンのロードが完了するまで待つ.
		while (SceneManager.Instance == null) {
			// Yields one frame per check, so the UI is not created before SceneManager.Instance
			// exists.
			yield return null;
		}

		// 生成オブジェクト受け取り用の変数宣言(Viewクラス、Auxクラスなど).
		UnitComposeView view = null;
		AuxRoot2d aux0 = null;
		AuxRoot2d aux1 = null;
		AuxRoot2d aux2 = null;
		AuxRoot2d aux3 = null;
		AuxRoot2d aux4 = null;
		DragDropView dragView = null;
		UIWidget guideMask = null;

		// UIの登録を開始する.
		UIManager.BeginGroup(groupName);

		// タイトルバーの左上部分を非表示にする
		GameObject view2 = BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		// Hides the top-left anchor of the background bar when that child exists; if it is
		// missing, nothing else is changed.
		Transform title = view2.transform.FindChild("anc_top_left");
		if(title!=null){
			title.gameObject.SetActive(false);
		}

		aux0 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
		aux1 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux1_root_2d.prefab").GetComponent<AuxRoot2d>();
		aux3 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/aux3_root_2d.prefab").GetComponent<AuxRoot2d>();
		aux4 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Unit/Compose/unit_list_root_2d.prefab").GetComponent<AuxRoot2d>();
		dragView = UIManager.InstantiatePanel("Assets/Resources/Prefabs/View/drag_drop.prefab", "ui").GetComponent<DragDropView>();
		dragView.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);

		// The compose view and the guide mask go on the "ui_back" layer, centre-anchored, while
		// the drag view is a panel on "ui".
		view = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/Compose/unit_compose.prefab", "ui_back", UIAnchor.Side.Center).GetComponent<UnitComposeView>();

		guideMask = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/Tutorial/guide_mask.prefab", "ui_back", UIAnchor.Side.Center).GetComponent<UIWidget>();

		// UIの登録を終了する.
		UIManager.EndGroup();

		// 後の処理をやる前にUIのセットアップを完了させる
		view.Setup(aux0, aux1, aux2, aux3, aux4, dragView, null, null, null, null, null);

		// コネクトの終了を待つ.
		while (!isCompleteConnect) {
			// Polls once per frame; if SendCompleteConnect is never called, the coroutine stays
			// here and no data model or controller is created.
			yield return null;
		}

		Tutorial2UnitListViewResponse response = ConnectManager.Response<Tutorial2UnitListViewResponse>();
		// When the response is null, the screen keeps only the UI built above: no model, no
		// controller and no sort labels.
		if(response != null) {
			m_DataModel = new TutorialUnitComposeDataModel(response);

			// コントローラ生成
			TutorialUnitComposeController controller = this.gameObject.AddComponent<TutorialUnitComposeController>();

			// コントローラセットアップ
			controller.Setup(m_DataModel, view, guideMask);

			// ソートの設定を表示.
			Transform rootNode = view.transform;
			Transform sortItem   = rootNode.FindChild("sort_select/txt_rarity");
			if(sortItem != null) {
				UILabel sortItemName = sortItem.GetComponent<UILabel>();
				sortItemName.text = m_DataModel.MSSortItemLabel[ m_DataModel.MSSortList[0].Item1 ];
			}
			Transform sortOrder  = rootNode.FindChild("sort_select/txt_order");
			if(sortOrder != null) {
				UILabel sortOrderName = sortOrder.GetComponent<UILabel>();
				sortOrderName.text = m_DataModel.SortOrderLabel[ m_DataModel.MSSortList[0].Item2 ];
			}
		}
	}
}
