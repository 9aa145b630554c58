/*
 * Shows one invite dialog at a time, chosen by Mode. A change removes the current dialog,
 * instantiates the input or result prefab on the overlay layer in InviteCodeInputMain's group,
 * copies this view's delegates into it and moves it under this transform. The delegates are copied
 * rather than forwarded, so handlers added here after a dialog exists don't reach that dialog.
 */
using UnityEngine;

public class InviteCodeInputView : MonoBehaviour
{
	//==========================================================================================================
	private const int WINDOW_WIDTH = 300;
	private const int WINDOW_HEIGHT = 500;



	public enum MODE
	{
		/// <summary>
		/// Starting value, so the first assignment of INPUT counts as a change and creates a
		/// dialog.
		/// </summary>
		NONE = -1,
		INPUT=0,	//入力モード
		RESULT,		//結果
	}



	//==========================================================================================================
	public System.Action		ButtonCloseDelegate;	//閉じられたら
	public System.Action<string>ButtonSendDelegate;		//招待コード送信

	//==========================================================================================================
	GameObject m_CurrentDialog = null;
	public readonly string m_DialogInputPrefab = "Assets/Resources/Prefabs/Invite/invite_code_input_dialog_input.prefab";
	public readonly string m_DialogResultPrefab = "Assets/Resources/Prefabs/Invite/invite_code_input_dialog_result.prefab";

	MODE m_Mode = MODE.NONE;



	//==========================================================================================================
	//MonoBehaviour
	//==========================================================================================================
	void Awake (){}

	// Use this for initialization
	void Start (){}
	
	// Update is called once per frame
	void Update (){}

	void OnDestroy (){}





	//==========================================================================================================
	//プロパティ
	//==========================================================================================================
	//表示モードの切り替え
	public MODE Mode{
		get{ return m_Mode; }
		set{
			// Assigning the current mode keeps the existing dialog; assigning NONE removes it and
			// creates nothing, since no case matches.
			if(m_Mode != value){
				//現在のダイアログを削除
				if(m_CurrentDialog != null){ 
					UIManager.RemoveUIObject(m_CurrentDialog);
					m_CurrentDialog = null;
				}

				switch(value){
				case MODE.INPUT:
					UIManager.BeginGroup(InviteCodeInputMain.groupName);
					m_CurrentDialog = UIManager.InstantiatePanel( m_DialogInputPrefab, "overlay" );
					InviteCodeInputDialogInput dialogInput = m_CurrentDialog.GetComponent<InviteCodeInputDialogInput>();
					dialogInput.ButtonCloseDelegate = this.ButtonCloseDelegate;
					dialogInput.ButtonSendDelegate = this.ButtonSendDelegate;
					UIManager.EndGroup();
					break;

				case MODE.RESULT:
					UIManager.BeginGroup(InviteCodeInputMain.groupName);
					m_CurrentDialog = UIManager.InstantiatePanel( m_DialogResultPrefab, "overlay" );
					InviteCodeInputDialogResult dialogResult = m_CurrentDialog.GetComponent<InviteCodeInputDialogResult>();
					// The result dialog has no send action, so only the close delegate is passed.
					dialogResult.ButtonCloseDelegate = this.ButtonCloseDelegate;
					UIManager.EndGroup();
					break;
				}

				//ダイアログを配下に移動
				if(m_CurrentDialog != null){
					// Parented here so the dialog follows this view's transform and is destroyed
					// with it.
					m_CurrentDialog.transform.parent = this.transform;
				}
			}

			m_Mode = value;
		}
	}

}
