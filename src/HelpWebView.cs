/*
 * Builds the help page URL before the base web view starts, by appending FolderName to the base
 * URL looked up for m_URLKey. If FolderName is null, the concatenation yields the bare base URL.
 * Destroying the view also removes the "help" scene.
 */
using UnityEngine;

public class HelpWebView : ActionWebView
{

	public string FolderName	{private get ;set;}

	/// <summary>
	/// The URL is computed before base.Start, so m_URL is already set when the base startup runs.
	/// </summary>
	protected override void Start()
	{
		HelpPageControll();
		base.Start();
	}

	protected override void OnDestroy()
	{
		SceneManager.RemoveScene( "help");

		base.OnDestroy();
	}


	void HelpPageControll()
	{
		m_URL=WebViewURLDef.GetURLForKey(m_URLKey) + FolderName;

		Debug.Log("HELP base:"+ WebViewURLDef.GetURLForKey(m_URLKey) + "  Scene:"+ SceneManager.CurrentScene.name +  " URL:" + m_URL);
	}


}
