/*
 * Waits for the get_url, download and basedata helper scenes to finish before leaving for the
 * benchmark or title scene. Start finds whichever helpers are loaded; if none is pending it
 * switches at once, otherwise it loads the waiting scene and polls Wait each Update. Wait unloads
 * each helper as soon as it finishes, and ChangeScene sets up audio, unloads the rest, records the
 * first download and stops the Procedure.
 */
using UnityEngine;

public class FirstDownloadWaitMain : SingletonBase<FirstDownloadWaitMain>
{

	private GetUrlMain m_GetUrl;
	private DownloadMain m_Downloader;
	private BaseDataConnectMain m_BaseData;

	//プロシージャ関数
	private Procedure m_Proc = new Procedure();

	// Use this for initialization
	void Start () {
		GameObject g = SceneManager.GetSceneObject("get_url");
		if( g != null ) m_GetUrl = g.GetComponent<GetUrlMain>();
		g = SceneManager.GetSceneObject("download");
		if( g != null ) m_Downloader =  g.GetComponent<DownloadMain>();
		g = SceneManager.GetSceneObject("basedata");
		if( g != null ) m_BaseData =  g.GetComponent<BaseDataConnectMain>();

		// A helper scene that is not loaded counts as finished, so with none loaded the scene
		// changes right away.
		if ((m_GetUrl == null || m_GetUrl.isDone == true) &&
			(m_Downloader == null || m_Downloader.isDone == true) &&
			(m_BaseData == null || m_BaseData.IsCompleted == true))
		{
			ChangeScene();
		}
		else 
		{
			SceneManager.LoadAdditive("waiting").GetComponent<AssetBundleWaitMain>().FirstLoad = true;
			m_Proc.Func = this.Wait;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_Proc.Execute();
	}
	/// <summary>
	/// Awake中で呼ばれる初期化処理
	/// </summary>
	protected override void OnSingletonAwake ()
	{

	}
	/// <summary>
	/// 複製された際の削除処理
	/// </summary>
	protected override void OnSingletonDestroy ()
	{
		// Removes all four helper scenes by name, whether or not they were already removed.
		SceneManager.RemoveScene("get_url");
		SceneManager.RemoveScene("download");
		SceneManager.RemoveScene("basedata");
		SceneManager.RemoveScene("waiting");

		m_GetUrl = null;
		m_Downloader = null;
		m_BaseData = null;

        m_Proc = null;
	}

	private void ChangeScene()
	{
		CriAtomWrapper.SetCurrentVolume();
		SeManager.Initialize();

		//もう消しても大丈夫な奴を探して消しやってや
		if( m_GetUrl != null )
		{
			SceneManager.RemoveScene("get_url");
			m_GetUrl = null;
		}
		if( m_Downloader != null )
		{
			SceneManager.RemoveScene("download");
			m_Downloader = null;
		}
		if (m_BaseData != null)
		{
			SceneManager.RemoveScene("basedata");
			m_BaseData = null;
		}

		// An unknown quality setting routes to the benchmark scene first; otherwise the title
		// scene is loaded.
		if (OptionContext.IsQualityUnknown)
		{
			SceneManager.ChangeScene("benchmark", SceneManager.Type.Object, false, 0.1f, true, false, false);
		}
		else
		{
            SceneManager.ChangeScene( "title", SceneManager.Type.Object, true, 0.1f, true, false, false );
        }

		// Stores 1 under "first-download" once the next scene has been requested.
		SystemFunction.SaveInt("first-download", 1);

		m_Proc.Func = null;
	}


	private void Wait()
	{
		//もう消しても大丈夫な奴を探して消しやってや
		if( m_GetUrl != null && m_GetUrl.isDone == true )
		{
			SceneManager.RemoveScene("get_url");
			m_GetUrl = null;
		}
		if( m_Downloader != null && m_Downloader.isDone == true )
		{
			SceneManager.RemoveScene("download");
			m_Downloader = null;
		}
		if (m_BaseData != null && m_BaseData.IsCompleted == true)
		{
			SceneManager.RemoveScene("basedata");
			m_BaseData = null;
		}
		//どれももうにゃい場合(nullではなくフラグで判定があったらここでの破棄で問題なし)
		if ((m_GetUrl == null || m_GetUrl.isDone == true) &&
			(m_BaseData == null || m_BaseData.IsCompleted == true) &&
			(m_Downloader == null || m_Downloader.isDone == true)
			)
		{
			ChangeScene();
		}
	}

}
