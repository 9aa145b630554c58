/*
 * Shows a campaign banner. Setup first zeroes the box collider so nothing is hit before the image
 * exists. When pic_id is set, it loads the banner texture, sizes the collider to it once loaded,
 * and on click opens a web view at the notice URL followed by pic_url.
 */
using UnityEngine;

public class CPShopUIMainVer2Banner : MonoBehaviour {
	public UITexture m_Tex_Banner;
	
	public UIEventListener m_EventListener_Banner;
	
	#region GameObject
	private BoxCollider m_Collider;
	/// <summary>
	/// Looked up lazily on first access and cached in m_Collider.
	/// </summary>
	public BoxCollider Collider {
		get {
			if( m_Collider == null ) {
				m_Collider = gameObject.GetComponent<BoxCollider>();
			}
			return m_Collider;
		}
	}
	#endregion

	public void Setup( SSvShopCampaignInfo campaignInfo )
	{
		Collider.size = Vector3.zero;
		if( string.IsNullOrEmpty( campaignInfo.pic_id ) == false ) {
			TextureLoader.Set( m_Tex_Banner,  
			                  TextureUtil.Path.CP_BANNER, 
			                  campaignInfo.pic_id + ".png", () => {
					m_Tex_Banner.MakePixelPerfect();
					Collider.size = m_Tex_Banner.transform.localScale;
			} );
			// Each Setup call adds another click handler, because += does not remove earlier ones.
			m_EventListener_Banner.onClick += ( GameObject go ) => {
				string url = NetworkContext.noticeWebURL + campaignInfo.pic_url;
				CommonWebView.Create( url, string.Empty, 
				                     "overlay", null );
			};
		}
	}
}
