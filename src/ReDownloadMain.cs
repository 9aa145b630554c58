/*
 * Reloads the helper scenes at awake and moves on to benchmark or title once all of them finish.
 * Awake loads get_url, basedata, the waiting screen and, only when ResourceLoader.NeedDownloadData
 * is true, the download scene; Wait then polls their flags each Update.
 */
using UnityEngine;

public class ReDownloadMain : SingletonBase<ReDownloadMain>
{
	private GetUrlMain			m_GetUrl		= null;
	private DownloadMain		m_Downloader	= null;
	private BaseDataConnectMain m_BaseData		= null;


	//プロシージャ関数
	private Procedure m_Proc = new Procedure();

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
		StaticManager.Initialize();
		m_GetUrl		= SceneManager.LoadAdditive("get_url").GetComponent<GetUrlMain>();
		m_BaseData		= SceneManager.LoadAdditive("basedata").GetComponent<BaseDataConnectMain>();
		if( ResourceLoader.NeedDownloadData == true )
		{
			// When skipped, m_Downloader stays null and Wait treats the download as already
			// finished.
			m_Downloader = SceneManager.LoadAdditive("download").GetComponent<DownloadMain>();
		}

		SceneManager.LoadAdditive("waiting").GetComponent<AssetBundleWaitMain>().FirstLoad = true;
		m_Proc.Func = this.Wait;
	}
	
	/// <summary>
	/// 複製された際の削除処理
	/// </summary>
	protected override void OnSingletonDestroy ()
	{
		SceneManager.RemoveScene("get_url");
		SceneManager.RemoveScene("download");
		SceneManager.RemoveScene("basedata");
		SceneManager.RemoveScene("waiting");
		
		m_GetUrl = null;
		m_Downloader = null;
		m_BaseData = null;
		
        m_Proc = null;
	}


	private void Wait()
	{
		//メインにうつるやつ！
		if ( (m_GetUrl == null			|| m_GetUrl.isDone == true) 
		 &&  (m_BaseData == null		|| m_BaseData.IsCompleted == true) 
		 &&  (m_Downloader == null		|| m_Downloader.isDone == true)
		   )
		{
			if (OptionContext.IsQualityUnknown)
			{
				SceneManager.ChangeScene("benchmark", SceneManager.Type.Object, false, 0.1f, true, false, false);
			}
			else
			{
				SceneManager.ChangeScene("title", SceneManager.Type.Object, true, 0.1f, true, false, false);
			}
			// Helper scenes are not removed here; they are unloaded in OnSingletonDestroy.
			m_Proc.Func = null;
		}

	}
}
