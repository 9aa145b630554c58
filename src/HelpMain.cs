/*
 * Drives the help scene's UI with a per-frame Procedure. Start installs Init, and Update executes
 * the current step every frame. Init builds the web view panel in the "help" UI group, hands it
 * SetFolderName, and makes the close button switch the step to EndProc, which removes the help
 * scene. SetFolderName therefore has to be set before the first Update runs Init.
 */
using UnityEngine;

public class HelpMain : SingletonBase< HelpMain> 
{
	public string SetFolderName {get;set;}

	Procedure m_Proc;

	void Start()
	{
		m_Proc = new Procedure(Init);
	}

	void Update()
	{
		m_Proc.Execute();
	}


	protected override void OnSingletonAwake()
	{

	}
	protected override void OnSingletonDestroy()
	{
		// Destroys the UI built under the "help" group in Init.
		UIManager.ClearGroup("help");
	}

	void SendCompleteFadein()
	{

	}

	void SendCompleteConnect()
	{

	}
	
	void SendCompleteAssetBundle()
	{

	}
	
	void SendCompleteFadeout()
	{

	}

	void SendMessageBack()
	{
		SceneManager.RemoveScene("help");
		m_Proc.Func = null;
	}


	/// <summary>
	/// Runs once: the step is cleared at the end, so the panel is not rebuilt on later frames.
	/// </summary>
	private void Init()
	{
		UIManager.BeginGroup("help");

		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Help/panel_help_webview.prefab", "overlay");
		
		HelpWebView WebView = obj.GetComponentInChildren<HelpWebView>();
		
		WebView.FolderName = SetFolderName;
		// The close button only swaps in EndProc; the scene is removed on the next Execute.
		WebView.ButtonCloseDelegate += (() =>
		                                {
											m_Proc.Func= this.EndProc;
										});
		UIManager.EndGroup();
		
		m_Proc.Func = null;
		
	}
	
	void EndProc()
	{
		SceneManager.RemoveScene("help");
		m_Proc.Func = null;
	}
}
