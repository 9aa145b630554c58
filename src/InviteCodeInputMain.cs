/*
 * Sets up the invite-code input scene. The first step creates the view panel under groupName, adds
 * an InviteCodeInputController to this object, gives it the view, then replaces itself with
 * Process. Process polls IsEnd; once it is set, Process removes the scene named groupName and
 * clears the step, so the removal is requested once. Destroying the singleton clears the group,
 * which also holds the dialogs the view creates.
 */
using UnityEngine;

public class InviteCodeInputMain : SingletonBase<InviteCodeInputMain>{
	public static readonly string groupName = "invite_code_input";
	private Procedure m_Proc;
	private InviteCodeInputController m_Controller;


	void Start()
	{
		m_Proc = new Procedure(Init);
	}


	void Update()
	{
		m_Proc.Execute();
	}


	protected override void OnSingletonAwake() {}
	protected override void OnSingletonDestroy() {
		UIManager.ClearGroup(groupName);
	}




	private void SendCompleteFadein(){}
	private void SendCompleteConnect(){}
	private void SendCompleteAssetBundle(){}
	private void SendCompleteFadeout(){}
	private void SendMessageBack() {}



	//.............................................................................
	private void Init()
	{
		//ビューの生成
		InviteCodeInputView view = null;

		UIManager.BeginGroup(groupName);
		{
			var panel = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Invite/invite_code_input_view.prefab", "ui_fore");
			view = panel.GetComponentInChildren<InviteCodeInputView>();
		}
		UIManager.EndGroup();
		
		//コントローラに初期化
		m_Controller = base.gameObject.AddComponent<InviteCodeInputController>();
		m_Controller.Setup(view);

		m_Proc.Func = Process;
	}


	private void Process()
	{
		if(m_Controller.IsEnd){
			SceneManager.RemoveScene(groupName);
			m_Proc.Func = null;
		}
	}
}
