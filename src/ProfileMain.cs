/*
 * Root of the profile scene, driving start-up through a Procedure whose current step Update runs
 * every frame. Init builds the background and ProfileManager, LoadWait waits for the connection
 * result stored by SendCompleteConnect, FadeWait waits for the fade, and Process does nothing. The
 * static Connector and ObjStacker are shared by every profile screen. SendMessageBack pops
 * ObjStacker to decide which screen a back action returns to.
 */
using UnityEngine;

public class ProfileMain : SingletonBase<ProfileMain>
{
	public enum Group {
		OTHER = -1,
		TOP,
		AREALIST,
		BADGE
	}

	/// <summary>
	/// Indexed by the Group value, so its order must match the enum: TOP 0, AREALIST 1, BADGE 2.
	/// </summary>
	private static readonly string[] GroupName = {
		"profile_top",
		"profile_arealist",
		"profile_badge",
	};

	public enum ScreenStack
	{
		PROFILE = 0,
		LAND
	};
	
	public enum FavSelect
	{
		Title = 0,
		Chara,
		Monster,
		AllFavorite,
	}

	/// <summary>
	/// The screen a profile child screen is opened from, passed on as its slide animation index:
	/// the top screen leaves by slide 0 and the area list by slide 1.
	/// </summary>
	public enum STATE_TYPE
	{
		TOP = 0,
		LAND = 1,
		USER = 2,
	}

	// 合戦参加状態 (UserProfileResponse.isin_battle)
	public enum isin_battle_type
	{
		in_battle = 1,
	}
	
	private static ProfileConnector m_Connector = new ProfileConnector();
	public  static ProfileConnector Connector {get{ return m_Connector; } }
	
	private static ObjectStacker m_ObjStacker = new ObjectStacker();
	public static ObjectStacker ObjStacker { get { return m_ObjStacker; } }
	
	[SerializeField] private static UILocalize	m_Title;
	
	//通信立ち上げ
	bool		m_ResponseFlg = false;
	
	static System.Action dea;


	private Procedure m_Proc = new Procedure();

	void Start()
	{
		m_Proc.Func = Init;
	}

	void Update()
	{
		m_Proc.Execute();
	}









	public static string GetGroupName( Group group )
	{
		// Group.OTHER is -1 and has no entry in GroupName.
		return GroupName[(int)group ];
	}

	protected override void OnSingletonAwake()
	{
        // The connector is static, so a profile cached during an earlier visit is cleared here;
        // start-up then waits for SendCompleteConnect to fill it again.
        Connector.UserProfile = null;
	}
	
	
	protected override void OnSingletonDestroy()
	{
        foreach (string name in GroupName)
        {
            UIManager.ClearGroup(name);
        }

        UIManager.ClearGroup("profile");
        UIManager.ClearGroup("profile_child");
        UIManager.ClearGroup("mail_child");
        UIManager.ClearGroup("profile_player");

		// 通信中断.
		if( m_Connector != null && m_Connector.IsConnecting )
		{	// むりやり切ってる.
			// The indicator shown by the connector's Request methods is hidden here, and the
			// request in flight is then aborted.
			SystemFunction.ShowIndicator(false);
			m_Connector.Abort();
		}
	}
	

	
	//最初の外部から呼ばれるが使われてない
	private void SendCompleteFadein()
	{
	}
	
	//通信終了
	private void SendCompleteConnect()
	{
        Connector.UserProfile = ConnectManager.Response<UserProfileResponse>();
        m_ResponseFlg = true;
	}
	
	private void SendCompleteAssetBundle()
	{
	}
	
	//終了
	private void SendCompleteFadeout()
	{
	}
	
	//戻りの通知受け取り
	private void SendMessageBack()
	{
        // An empty stack (null) leaves the scene. Otherwise the popped ScreenStack value, compared
        // with Equals on the boxed enum, picks the profile top or the area list.
        object stack = m_ObjStacker.Pop();
		if( stack == null )
		{ 
			SceneManager.BackScene();
		}
		else if( stack.Equals ( ProfileMain.ScreenStack.PROFILE ) )
		{
			if( SingletonBase<MailNew>.Instance != null )
			{
				// With mail open, the mail screen slides out with slide 1 and is destroyed along
				// with its group after the animation, while the top screen is rebuilt at once.
				MailNew.Slide.PlayAnimation(1, ()=>{
					UIManager.ClearGroup("mail_child");
					GameObject.Destroy( SingletonBase<MailNew>.Instance.gameObject );
				});
				SingletonBase<ProfileManager>.Instance.m_ButtonSet.SetActive(true);
				ProfileTop.Create( 0, true );
			}
			else
			{
				SingletonBase<ProfileManager>.Instance.BackTop();
			}
		}
		else if( stack.Equals ( ProfileMain.ScreenStack.LAND ) )
		{
			SingletonBase<ProfileManager>.Instance.BackLand();
		}
	}
	
	private void Init()
	{
		UIManager.BeginGroup("profile");
		BgCommon.Create( BgCommon.ButtonNumDef.FOUR );
		UIManager.EndGroup();
		
		ProfileManager.Create();

		m_Proc.Func = LoadWait;
	}
	
	private void LoadWait()
	{
		if( m_ResponseFlg )
		{
			m_ResponseFlg = false;
			m_Proc.Func = FadeWait;
		}
	}
	
	private void FadeWait()
	{
		//フェード終了待ち
		if(Fade.IsDone)
		{
			m_Proc.Func = Process;
		}
	}

	private void Process()
	{

	}
}
