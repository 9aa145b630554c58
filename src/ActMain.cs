/*
 * Exposes a list of shader and color pairs set on the component and runs a Procedure that starts
 * at Init. Init returns early until both the SceneManager singleton and ActMainCore.m_instance
 * exist, then switches the procedure to Wait, which sets IsFixed to true. OnSingletonAwake loads
 * the "bootstrap" level additively when no StaticManager singleton instance exists.
 */
using System;
using UnityEngine;

public class ActMain : SingletonBase<ActMain>
{
    [Serializable]
    public class ShaderInit
    {
        public Shader shader;
        public Color color;
    }

    [SerializeField]
    private ShaderInit[] m_ShaderList;

    private bool m_Fixed;
    private int m_LoadCount;

    private Procedure m_Proc;

    public bool IsFixed
    {
        get { return m_Fixed; }
    }

    public ShaderInit[] ShaderList
    {
        get { return m_ShaderList; }
    }

	// Use this for initialization
	void Start ()
    {
        m_Proc = new Procedure(Init);
	}

	// Update is called once per frame
	void Update()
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
        //ローダーまたはUIManagerが生成されていないと実行できない
        if (SingletonBase<SceneManager>.Instance == null)
        {
            // Returning leaves Func as Init, so the same check runs again on the next Execute call
            // from Update.
            return;
        }

        if (ActMainCore.m_instance == null)
        {
            return;
        }

        // This reassigns Func on the existing Procedure and does not create a new Procedure.
        m_Proc.Func = Wait;
    }

    /// <summary>
    /// 待受処理
    /// </summary>
    private void Wait()
    {
        m_Fixed = true;
    }

    /// <summary>
    /// 本処理
    /// </summary>
    private void Process()
    {
    }
}
