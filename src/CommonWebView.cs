/*
 * Opens a web view panel from a prefab, fills in its address, title and fade setting, and ties its
 * close button to the caller's callback followed by removal of the panel group. The group is
 * opened before instantiation and closed afterwards so that the panel belongs to it.
 */
using UnityEngine;

public class CommonWebView : ActionWebView
{
	[SerializeField] private UILabel m_LabelTitle;

	public static void Create(string url, string title, string layer, System.Action close_dlgt = null)
	{
		// Forwards with apply_fade_color set to true.
		Create(url, title, layer, true, close_dlgt);
	}

	public static void Create(string url, string title, string layer, bool apply_fade_color, System.Action close_dlgt)
	{
		UIManager.BeginGroup("common_webview");
		CommonWebView csm_webview = (CommonWebView)UIManager.InstantiatePanel("Assets/Resources/Prefabs/Common/webview.prefab", layer).GetComponentInChildren<CommonWebView>();
		csm_webview.SetUrl(url);
		csm_webview.SetTitle(title);
		csm_webview.SetApplyFadeColor(apply_fade_color);
        csm_webview.ButtonCloseDelegate += delegate ()
        {
        	if (close_dlgt != null)
        	{
                close_dlgt();
        	}
        	UIManager.ClearGroup("common_webview");
        };
        UIManager.EndGroup();
	}
	
	public void SetTitle(string title)
	{
		this.m_LabelTitle.text = title;
	}
	
	public void SetUrl(string url)
	{
		this.m_URL = url;
	}

	public void SetApplyFadeColor(bool apply_fade_color)
	{
		this.m_ApplyFadeColor = apply_fade_color;
	}
}
