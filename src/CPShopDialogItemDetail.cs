/*
 * Item detail dialog. Start fills the name, description, icon sprite and icon texture from
 * Catalog, so Catalog has to be set before Start. The OK button closes the window, and closing the
 * window invokes ClosedCallback.
 */
using UnityEngine;
using System;

public class CPShopDialogItemDetail : MonoBehaviour {

	public SSvCpShopCatalog Catalog {get;set;}
	public Action ClosedCallback {get;set;}
	
	public UIEventListener m_EventListener_BtnOK;
	public UILabel m_Text_ItemName;
	public UILabel m_Text_Description;
	public UISprite m_Spr_ItemIcon;
	public UITexture m_Tex_ItemIcon;
	public WindowBase m_WindowBase;
	
	void Start()
	{
		m_EventListener_BtnOK.onClick += delegate {
			m_WindowBase.Close();
		};
		
		// Adding with += keeps any other handlers already on the window.
		m_WindowBase.ClosedDelegate += delegate(WindowBase wb) {
			if (ClosedCallback != null) {
				ClosedCallback();
			}
		};
		
		m_Text_ItemName.text = Catalog.name;
		m_Text_Description.text = Catalog.msg;
		
		m_Spr_ItemIcon.spriteName = CPShopResources.SpriteName_CatalogItem(Catalog.catalog_id);
		
		TextureLoader.SetFullPath(m_Tex_ItemIcon, CPShopResources.TexturePath_CatalogItem(Catalog.catalog_id));
	}
	
	void Update() {}
}
