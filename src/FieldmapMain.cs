/*
 * Runs the field-map scene start-up as a small state machine driven by Procedure on every Update.
 * Start fades in from black and installs Init. Init marks asset bundles ready when no download is
 * needed, then hands over to Wait. Wait reapplies the simulation masks each frame until the ready
 * flag is set, either by Init or by SendCompleteAssetBundle. It then instantiates the manager
 * prefab and switches to the empty Process step. Destroying the singleton destroys the manager
 * object.
 */
using UnityEngine;

public class FieldmapMain : SingletonBase<FieldmapMain>
{
    private Procedure m_Proc;

    private GameObject m_Manager;

    private bool m_AssetBundleReady;

    public FieldmapManager Manager
    {
        // Valid only after InitManager has created the manager object.
        get { return m_Manager.GetComponent<FieldmapManager>(); }
    }

    private void Start()
    {
		Fade.SetColor(Color.black);
		Fade.Start(Color.clear, 0.5f);

        // Each step moves the machine forward by reassigning m_Proc.Func.
        m_Proc = new Procedure(Init);
    }

    private void Update()
    {
        m_Proc.Execute();
    }

    protected override void OnSingletonAwake()
    {
        if (TutorialManager.IsTutorial)
        {
            // In the tutorial, the initial field id is forced to column 0, row 0 through the
            // temporary buffer.
            StaticManager.SetTemporaryBuffer("init_fieldid", FieldUtil.ColRow2FieldID(0,0).ToString());
        }
    }

    protected override void OnSingletonDestroy()
    {
        if (m_Manager != null)
        {
            Object.Destroy(m_Manager);
        }
    }

    private void SendCompleteFadein()
    {

    }

    private void SendCompleteConnect()
    {

    }

    private void SendCompleteAssetBundle()
    {
        // When data had to be downloaded, this is the only way Wait can advance.
        m_AssetBundleReady = true;
    }

    private void SendCompleteFadeout()
    {

    }

    private void SendMessageBack()
    {
        // Going back is ignored during the tutorial.
        if (TutorialManager.IsTutorial) return;
        SceneManager.BackScene();
    }

    /// <summary>
    /// 仮.
    /// </summary>
    private void Init()
    {
        // Data Check
        if (!ResourceLoader.NeedDownloadData)
        {
            m_AssetBundleReady = true;
        }
        m_Proc.Func = Wait;
    }

    /// <summary>
    /// 仮.
    /// </summary>
    private void Wait()
    {
        if (TutorialManager.IsTutorial)
        {
            // Wait runs every frame until ready, so this mask choice is reapplied each frame.
            SimMain.Instance.SetMask(-1);
        }
        else
        {
            SimMain.Instance.UnsetMask(-1);
        }

        //  クエスト中とディリー中
        if (CommonDef.IsJoinedQuestWar || CommonDef.IsJoinedDailyWar)
        {
            // This mask is added after the -1 mask has been set or unset above.
            SimMain.Instance.SetMask(0x0400);
        }
        if (m_AssetBundleReady)
        {
            InitManager();
            m_Proc.Func = Process;
        }
    }

    private void Process()
    {

    }

    private void InitManager()
    {
        // The null check keeps a single manager instance.
        if (m_Manager == null)
        {
            m_Manager = Instantiate(ResourceLoader.Load("Assets/Resources/Prefabs/Fieldmap/fieldmap_manager.prefab")) as GameObject;
        }
    }
}
