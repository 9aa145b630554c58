/*
 * A singleton controller for the alliance scene, driven by a Procedure that Update advances each
 * frame. The steps run Init, then WaitLoad, then WaitFadeIn, then Process. WaitLoad waits for a
 * flag that SendCompleteConnect raises after storing the server response, and then creates
 * AllianceManager. The static Connector and ObjStacker are shared: the stacker holds the screen
 * history that SendMessageBack pops on back presses. Teardown clears the UI groups, aborts an
 * in-flight request and resets the history.
 */
using UnityEngine;
using System;

public class AllianceMain : SingletonBase<AllianceMain>
{
	public enum Group
	{
		OTHER = -1,
		/// <summary>
		/// TOP through MANAGE_CHILD are 0–3 and index GroupName in this order.
		/// </summary>
		TOP,
		MEMBER,
		MANAGE,
		MANAGE_CHILD,
	}

    /// <summary>
    /// The order must match Group, so GetGroupName(Group.MANAGE) returns "alliance_manage".
    /// </summary>
    private static readonly string[] GroupName = new[]{"alliance_top","alliance_member","alliance_manage","alliance_manage_child"};

    private static AllianceConnector m_Connector = new AllianceConnector();
    public static AllianceConnector Connector { get { return m_Connector; } }

	private static ObjectStacker m_ObjStacker = new ObjectStacker();
	public static ObjectStacker ObjStacker { get { return m_ObjStacker; } }

	public enum ScreenStack { TOP=0, MEMBER, MANAGE, LIST }

	private Procedure m_Proc;
	private bool m_ResponseFlg = false;
	private GameObject panel;

    // Use this for initialization
    void Start()
    {
        m_Proc = new Procedure(Init);
    }

    // Update is called once per frame
    void Update()
    {
        m_Proc.Execute();
    }

    public static string GetGroupName(Group group)
    {
        return GroupName[(int)group];
    }

    protected override void OnSingletonAwake()
    {
        // Drops any earlier response, so Alliance is null until SendCompleteConnect stores a new
        // one.
        Connector.Alliance = null;
    }

    protected override void OnSingletonDestroy()
    {
        foreach (string str in GroupName) { UIManager.ClearGroup(str); }

        UIManager.ClearGroup("alliance");

        if (Connector != null)
        {
            // Only when a request is in progress: hide the indicator, then abort it.
            if (Connector.IsConnecting)
            {
                SystemFunction.ShowIndicator(false);
                Connector.Abort();
            }
        }

		// A fresh stacker means the next visit starts with empty back history.
		m_ObjStacker = new ObjectStacker();
    }

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		Connector.Alliance = ConnectManager.Response<AllianceResponse>();

		// Only when is_my_alliance is 1 is the alliance id copied to the player's resource data.
		if (Connector.Alliance.is_my_alliance == 1) {
            PlayerContext.resource.alliance_id = Connector.Alliance.alliance_id;
        }

		// WaitLoad reads and resets this flag.
		m_ResponseFlg = true;
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
	}

	//---------------------------------------------
	//スタック戻るボタンを押した。
	//---------------------------------------------
	private void SendMessageBack()
	{
		object stack = m_ObjStacker.Pop();
		// An empty history (null pop) leaves the scene entirely.
		if (stack == null)
		{
			SceneManager.BackScene();
		}
		else if (stack.Equals(ScreenStack.TOP))
        {
            AllianceManager.Instance.BackTop();
        }
        else if (stack.Equals(ScreenStack.MANAGE))
        {
            AllianceManager.Instance.BackManage();
        }
        else if (stack.Equals(ScreenStack.MEMBER))
        {
            AllianceManager.Instance.BackMember();
        }
		else if (stack.Equals(ScreenStack.LIST))
		{
			// LIST is only acted on once the Process step is reached, after load and fade-in.
			// Otherwise the press is ignored, although the entry has already been popped.
			if (m_Proc == null || m_Proc.Func != (Action)Process) return;
			AllianceManager.isDone = false;
			// Slides out the first existing screen among top, member and manage, destroying it
			// after the animation.
			if (AllianceTop.Instance != null) {
				AllianceTop.Slide.PlayAnimation(0, () => {
					Destroy(AllianceTop.Instance.gameObject);
				});
			}
			else if (AllianceMember.Instance != null) {
				AllianceMember.Slide.PlayAnimation(0, () => {
					Destroy(AllianceMember.Instance.gameObject);
				});
			}
			else if (AllianceManage.Instance != null) {
				AllianceManage.Slide.PlayAnimation(0, () => {
					Destroy(AllianceManage.Instance.gameObject);
				});
			}

			// Building the panel inside the MANAGE_CHILD group lets OnSingletonDestroy clear it.
			// The request list is then fetched with argument 1 and routed to the panel's callback.
			UIManager.BeginGroup(GetGroupName(Group.MANAGE_CHILD));
			panel = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_list.prefab", "ui");
			UIManager.EndGroup();
			Connector.RequestAllianceReceiveReqList(1, panel.GetComponent<AllianceList>().callback_ConnectorResponse);

			BgCommon.title.text = Localization.instance.Get("ALLIANCE_REQUEST_LIST");
		}
	}

    private void Init()
    {
        UIManager.BeginGroup("alliance");

        BgCommon.Create(BgCommon.ButtonNumDef.FOUR);

        UIManager.EndGroup();

        BgCommon.title.text = Localization.instance.Get("ALLIANCE_TITLE");

        // Init runs only once before handing off to WaitLoad.
        m_Proc.Func = WaitLoad;
    }

    private void WaitLoad()
    {
        if (m_ResponseFlg)
        {
            m_ResponseFlg = false;

			AllianceManager.Create();

            m_Proc.Func = WaitFadeIn;
        }
    }

    private void WaitFadeIn()
    {
        // Process does nothing, but being the current step is what enables the LIST back path.
        if (Fade.IsDone) m_Proc.Func = Process;
    }

    private void Process()
    {
    }
}
