/*
 * Entry point of the warehouse scene. On awake it starts BuildScene, which waits for SceneManager,
 * builds the background, warehouse view and indicator roots inside the "warehouse_main" group, and
 * picks the starting tab from the scene arguments. It then waits until SendCompleteConnect reports
 * the initial request finished. It wraps the connect response in a WarehouseDataModel for that tab
 * and hands model and view to a WarehouseController added to this object. Fade-out stops the
 * coroutine and clears the group and dialogs, while destruction aborts any request still in
 * flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarehouseMain : SingletonBase<WarehouseMain>
{
	public static readonly string groupName = "warehouse_main";
	
	/// <summary>
	/// Set by SendCompleteConnect; BuildScene polls it before reading the response.
	/// </summary>
	private bool isCompleteConnect = false;
	
	private WarehouseDataModel m_DataModel = null;

	// Awakeで初期化を行う場合
	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;
		// Started by name so that StopCoroutine("BuildScene") can stop it, since Unity's string
		// overload stops only coroutines started by string.
		base.StartCoroutine("BuildScene");
	}

	// シーンが破棄される直前に呼び出されます
	protected override void OnSingletonDestroy()
	{
		// 通信中だったら通信を破棄する
		if (m_DataModel != null && m_DataModel.IsConnecting)
			m_DataModel.Abort();
	}

	// フェードイン完了時のアニメーション中に呼び出されます
	private void SendCompleteFadein()
	{
	}

	// 通信完了時のアニメーション中に呼び出されます
	private void SendCompleteConnect()
	{
		isCompleteConnect = true;
	}

	// AssetBundle読み込み完了時のアニメーション中に呼び出されます
	private void SendCompleteAssetBundle()
	{
	}

	// フェードアウト完了時のアニメーション中に呼び出されます
	// このシーンのオブジェクトを削除します
	private void SendCompleteFadeout()
	{
		// コルーチンを止めてデータを解放
		base.StopCoroutine("BuildScene");
		// Reset so a later build waits for a new connect completion.
		isCompleteConnect = false;

		// このシーン内で追加したUIグループ＆ダイアログを全クリア
		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();
	}

	// シーン終了時に呼び出されます
	private void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	// 必要なオブジェクトをツリーに追加します
	private IEnumerator BuildScene()
	{
		// データの初期化に他モジュールの情報が必要な場合
		while (SingletonBase<SceneManager>.Instance == null)
		{
			yield return null;
		}

		// このシーンで使用するＵＩグループを作成
		UIManager.BeginGroup(groupName);
		
		// 配置するオブジェクトを追加する
		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		BgCommon.title.text = Localization.Localize("INVENTORY_WAREHOUSE");

		var aux = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Inventory/Warehouse/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
		var view = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Warehouse/warehouse.prefab", "ui", UIAnchor.Side.Center).GetComponent<WarehouseView>();
		UIManager.InstantiateRoot("Assets/Resources/Prefabs/Inventory/Warehouse/aux1_root_2d.prefab");
		var indicatorU = UIManager.GetUIObject("aux1_root_2d/camera/indicator/arrow_u");
		var indicatorD = UIManager.GetUIObject("aux1_root_2d/camera/indicator/arrow_d");

		var tab = WarehouseView.Tab.Item;
		// The item tab is used when no "tab" argument is present.
		if (SceneManager.CurrentScene.args != null)
		{
			object value;
			// The value is unboxed to int, so it must be stored as a boxed int before being cast
			// to the Tab enum.
			if (SceneManager.CurrentScene.args.TryGetValue("tab", out value))
				tab = (WarehouseView.Tab)((int)value);
		}
		
		view.Setup(aux, indicatorU, indicatorD, tab);

		UIManager.EndGroup();

		// Waits one frame after building the UI before polling.
		yield return null;

		// 通信完了を監視する
		while (!isCompleteConnect)
		{
			yield return null;
		}

		// The response type must match the tab, since each case casts it explicitly. A null
		// response creates neither a data model nor a controller.
		var response = ConnectManager.Response<ServerWebResponse>();
		if (response != null)
		{
			switch(tab)
			{
				case WarehouseView.Tab.Item:
					m_DataModel = new WarehouseDataModel((InventoryDepotUserItemViewResponse)response);
					break;
				case WarehouseView.Tab.Facility:
					m_DataModel = new WarehouseDataModel((InventoryDepotTownTileViewResponse)response);
					break;
				case WarehouseView.Tab.Card:
					m_DataModel = new WarehouseDataModel((InventoryDepotCardViewResponse)response);
					break;
			}

			// sceneツリーにスクリプトを追加して開始する
			WarehouseController controller = base.gameObject.AddComponent<WarehouseController>();
			// The controller receives the model built from the initial response together with the
			// view set up above.
			controller.Setup(m_DataModel, view);
		}
	}
}
