/*
 * Shows a campaign banner: it loads the banner texture and message, and adds a click handler that
 * opens a web view at the notice URL joined with the campaign's picture URL.
 */
using UnityEngine;

public class CPBuyUIMainVer2Banner : MonoBehaviour {
	
	public UITexture m_Tex_Banner;
	public UILabel m_Text_Message;
	public UIEventListener m_EventListener_Banner;
	
	private BoxCollider m_Collider;
	
	/// <summary>
	/// The BoxCollider is looked up on first access and then cached.
	/// </summary>
	public BoxCollider Collider {
		get {
			if (m_Collider == null) {
				m_Collider = gameObject.GetComponent<BoxCollider>();
			}
			return m_Collider;
		}
	}
	
	public void Setup(SSvShopCampaignInfo campaignInfo)
	{
		// The collider starts at zero size and gets the texture's scale only once the texture has
		// loaded. If pic_id is empty, it stays at zero and no click handler is added.
		Collider.size = Vector3.zero;
		
		if (! string.IsNullOrEmpty(campaignInfo.pic_id)) {
			TextureLoader.Set(m_Tex_Banner, TextureUtil.Path.MENU, campaignInfo.pic_id + ".png", delegate {
				Collider.size = m_Tex_Banner.transform.localScale;
			});
		
			m_Text_Message.text = campaignInfo.info_msg;
			
			m_EventListener_Banner.onClick += delegate {
				string url = NetworkContext.noticeWebURL + campaignInfo.pic_url;
				CommonWebView.Create(url, string.Empty, "overlay", (System.Action)null);
			};
		}
	}
}
