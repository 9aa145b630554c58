/*
 * Holds the shop catalog and sends purchase requests through RequestComm. On a successful purchase
 * it replaces the catalog and the player's resources with those from the response, then passes the
 * result to a callback that runs once.
 */
using UnityEngine;

public class CPShopCommData : SimServerComm {

	public delegate void CommCallbackDelegate(bool success);
	
	private CommCallbackDelegate m_PurchaseDelegate;
	
	private SSvCpShopCatalog[] m_ShopCatalog;
	public SSvCpShopCatalog[] ShopCatalog {
		get {
			return m_ShopCatalog;
		}
		private set {
			m_ShopCatalog = value;
		}
	}
	
	/// <summary>
	/// Reset by each accepted request; set to true only when the error handler sees response code
	/// 10104.
	/// </summary>
	public bool NeedCP {
		get; private set;
	}
	
	public void SetShopResponse(ShopSelectResponse resp)
	{
		ShopCatalog = resp.catalogs;
		PlayerContext.resource = resp.resource;
	}
	
	public bool RequestPurchase(int item_id, CommCallbackDelegate delg)
	{
		bool request = RequestComm(
			ShopPurchaseRequest.Create(item_id),
			callback_ShopPurchase,
			errHandler_ShopPurchase,
			null
		);
	
		// NeedCP is reset and the callback stored only when the request is accepted; otherwise the
		// previous state stays.
		if (request) {
			NeedCP = false;
			m_PurchaseDelegate = delg;
		}
		
		return request;
	}
	
	private bool errHandler_ShopPurchase(ServerWebResponse response)
	{
		if (response.res_code == 10104) {
			NeedCP = true;
			return true;
		}
		return false;
	}

	private void callback_ShopPurchase(bool success, ServerWebResponse response)
	{
		if (success) {
			var data = response as ShopPurchaseResponse;
			
			ShopCatalog = data.catalogs;
			PlayerContext.resource = data.resource;
		}
		
		if (m_PurchaseDelegate != null) {
			m_PurchaseDelegate(success);
		}
		// Cleared after the call so each stored callback runs at most once.
		m_PurchaseDelegate = null;
	}
}
