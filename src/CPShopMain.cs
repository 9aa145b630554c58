/*
 * Singleton controller for the CP shop scene. On awake it creates the background and main UI
 * inside the "cpshop" UI group, then instantiates the communication-data prefab and hands it to
 * the UI. When the connection completes, it stores the shop response and refreshes the catalog
 * items, passing a catalog id from the scene arguments if one is given. On destroy it clears the
 * UI group and destroys the communication object.
 */
using UnityEngine;

public class CPShopMain : SingletonBase<CPShopMain>
{
	private CPShopUIMainVer2 m_UIMain;
	private CPShopCommData m_CommData;
	
	void Start()
	{
	}
	
	void Update()
	{
	}

	protected override void OnSingletonAwake()
	{
		// Begin and EndGroup bracket the UI objects so that ClearGroup in OnSingletonDestroy
		// removes them.
		UIManager.BeginGroup("cpshop");
		
		BgCommon.Create("Assets/Resources/Prefabs/Common/bg_common_shop.prefab", BgCommon.ButtonNumDef.ONE, Localization.Localize("SHOP_SHOP"), false);
		m_UIMain = UIManager.Instantiate("Assets/Resources/Prefabs/CPShop/cpshop_ui_main_ver2.prefab", "ui").GetComponent<CPShopUIMainVer2>();
		
		UIManager.EndGroup();
		
		// The communication object is created outside the group, so OnSingletonDestroy destroys it
		// explicitly.
		var m_CommDataInstance = Instantiate(ResourceLoader.Load("Assets/Resources/Prefabs/CPShop/cpshop_comm_data.prefab")) as GameObject;
		m_CommData = m_CommDataInstance.GetComponent<CPShopCommData>();
		m_UIMain.m_CommData = m_CommData;
	}
	
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("cpshop");
		
		if (m_CommData != null) {
			Destroy(m_CommData.gameObject);
		}
	}
	
	void SendCompleteFadein()
	{
	}
	
	void SendCompleteConnect()
	{
		m_CommData.SetShopResponse(ConnectManager.Response<ShopSelectResponse>());
		
		// Stays 0 when there are no scene arguments or no catalog_id key. A value that is present
		// is unboxed directly to int, so it has to be stored as an int.
		int catalog_id = 0;
		object _id;
		if (SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.TryGetValue("catalog_id", out _id)) {
			catalog_id = (int)_id;
		}
		
		m_UIMain.UpdateCatalogItems(true, catalog_id);
	}
	
	void SendCompleteAssetBundle()
	{
	}
	
	void SendCompleteFadeout()
	{
	}
	
	void SendMessageBack()
	{
		// Returns to the previous scene.
		SceneManager.BackScene();
	}
}
