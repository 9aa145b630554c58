/*
 * Shows the player's land list in a profile scroll panel. When no instance exists, Create
 * instantiates the panel prefab inside the area-list UI group and plays the slide animation. On
 * every call it sets the title and re-runs Init. Init installs LoadItem as the panel's row filler
 * and starts a per-frame Procedure. That Procedure waits until ProfileMain.Connector.UserLand is
 * available, then loads one row per entry in its fields array.
 */
using UnityEngine;

public class ProfileArealist : SingletonBase<ProfileArealist>
{
    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel = null;

    [SerializeField]
    private ReportSlideIO m_Slide = null;
    /// <summary>
    /// A static shortcut through the singleton that dereferences Instance, so Create reads it only
    /// after the panel has been instantiated.
    /// </summary>
    public static ReportSlideIO Slide { get { return Instance.m_Slide; } }

    private Procedure m_Proc = new Procedure();

    private void Start()
    {
    }

    private void Update()
    {
        m_Proc.Execute();
    }

    /// <summary>
    /// 開放エリア画面の作成
    /// </summary>
    public static bool Create(int idx, bool reverse = true)
    {
        if (Instance == null)
        {
            UIManager.BeginGroup(ProfileMain.GetGroupName(ProfileMain.Group.AREALIST));
            UIManager.InstantiatePanel("Assets/Resources/Prefabs/Profile/ui_profile_arealist.prefab", "ui");
            UIManager.EndGroup();

            Slide.PlayAnimation(idx, reverse, null);
        }
        BgCommon.title.text = Localization.instance.Get("PROFILE_TERRITORY_LIST");

        // Runs on every call, so re-entering the screen binds the delegate again and reloads the
        // list.
        Instance.Init();
        return true;
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        m_Proc = null;
        m_ScrollPanel = null;
        UIManager.ClearGroup(ProfileMain.GetGroupName(ProfileMain.Group.AREALIST));
    }

    private void Init()
    {
        m_ScrollPanel.ReplaceDelegate = LoadItem;
        m_Proc.Func = WaitLoad;
    }

    void LoadItem(int src, int dst, GameObject go)
    {
        SSvUserLand item = null;
        // An index beyond the fields array, or a null entry, leaves the row object untouched.
        if (dst < ProfileMain.Connector.UserLand.fields.Length)
        {
            item = ProfileMain.Connector.UserLand.fields[dst];
        }
        if (item != null)
        {
            go.GetComponent<ProfileArealistItem>().Set(item);
            return;
        }
    }
    
    private void Process()
    {
    }

    private void WaitLoad()
    {
        if (ProfileMain.Connector.UserLand != null)
        {
            LoadList();
            m_Proc.Func = Process;
        }
    }

    private void LoadList()
    {
        m_ScrollPanel.ClearItem();

        if (ProfileMain.Connector.UserLand != null)
        {
            m_ScrollPanel.StartLoad(ProfileMain.Connector.UserLand.fields.Length);
        }
    }
}
