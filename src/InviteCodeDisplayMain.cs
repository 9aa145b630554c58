/// <summary>
/// 招待コード表示画面。
/// </summary>
using UnityEngine;

public class InviteCodeDisplayMain : SingletonBase<InviteCodeDisplayMain>
{
	public static readonly string groupName = "invite_code_display";
	private Procedure m_Proc;
	private GameObject m_MainWindow;


	void Start()
	{
		m_Proc = new Procedure(Init);
	}


	void Update()
	{
		m_Proc.Execute();
	}


	protected override void OnSingletonAwake(){}
	protected override void OnSingletonDestroy() {
		UIManager.ClearGroup(groupName);
	}


	private void SendCompleteFadein(){}
	private void SendCompleteConnect(){}
	private void SendCompleteAssetBundle(){}
	private void SendCompleteFadeout(){}
	private void SendMessageBack() {
		SceneManager.BackScene();
	}



	//.............................................................................
	private void Init()
	{
		UIManager.BeginGroup(groupName);
		// The panel is created between BeginGroup and EndGroup under groupName, the same name
		// OnSingletonDestroy later passes to ClearGroup.
		m_MainWindow = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Invite/invite_code_display.prefab", "ui_fore");
		InviteCodeDisplayView view = m_MainWindow.GetComponentInChildren<InviteCodeDisplayView>();
		view.ButtonCloseDelegate += ()=>{
			// Process watches m_MainWindow and calls SendMessageBack once it compares equal to
			// null, which for a Unity object also holds after it has been destroyed.
			UIManager.RemoveUIObject("invite_code_display");
		};

		UIManager.EndGroup();

		m_Proc.Func = Process;
	}


	private void Process()
	{
		if(m_MainWindow == null){
			SendMessageBack();
			// Clearing Func after BackScene keeps Process from running again, so the back request
			// is sent only once.
			m_Proc.Func = null;
		}
	}


}
