using UnityEngine;

/// <summary>
/// アクションエンド-クラス
/// </summary>
public class ActEnd : SingletonBase<ActEnd> 
{
    private bool m_Fixed;
	private Procedure m_Proc;

    public bool IsFixed
    {
        get { return m_Fixed; }
    }

	// Use this for initialization
	private void Start()
    {
        // Procedure starts at Init; Init moves it on to Wait, where IsFixed becomes true.
        m_Proc = new Procedure(Init);
    }
	
	// Update is called once per frame
	private void Update()
    {
        m_Proc.Execute();
	}

    public void EnabledButtons()
    {
    }

    public void DisabledButtons()
    {
    }

    protected override void OnSingletonAwake()
    {
        // Loads bootstrap only when StaticManager is absent, like the other entry controllers.
        if (SingletonBase<StaticManager>.Instance == null)
        {
            Application.LoadLevelAdditive("bootstrap");
        }
    }

    protected override void OnSingletonDestroy()
    {
        m_Proc = null;
    }

    private void SendCompleteFadein()
    {
    }

    private void SendCompleteConnect()
    {
    }

    private void SendCompleteAssetBundle()
    {
    }

    private void SendCompleteFadeout()
    {
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Init()
    {
        // Actionシーンを完全にアンロード
        SceneManager.RemoveScene("action");
        m_Proc = new Procedure(Wait);
    }

    /// <summary>
    /// 待受処理
    /// </summary>
    private void Wait()
    {
        // 常に完了状態
        m_Fixed = true;
    }

    /// <summary>
    /// 本処理
    /// </summary>
    private void Process()
    {
    }
}
