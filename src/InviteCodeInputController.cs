/*
 * Connects an InviteCodeInputView to the invite-code check. A sent code goes to a LoginConnector:
 * success switches the view to its result mode and stores the code in PlayerContext, and the error
 * callback opens a localized dialog and returns true. Closing only sets IsEnd, which
 * InviteCodeInputMain polls. Setup sets Mode last because the view copies its delegates into a
 * dialog when it creates it, so handlers added afterwards would not reach the first input dialog.
 */
using UnityEngine;


public class InviteCodeInputController : MonoBehaviour
{
	//==========================================================================================================
	//プロパティ
	//==========================================================================================================

	/// <summary>
	/// 終了フラグ
	/// </summary>
	public bool IsEnd { get; private set; }


	//==========================================================================================================
	//メンバ変数
	//==========================================================================================================

	//登録画面
	InviteCodeInputView m_View;
	LoginConnector m_Connector;


	//==========================================================================================================
	//MonoBehaviour
	//==========================================================================================================
	void Awake (){}
	void Start (){}
	void Update (){}
	void OnDestroy (){}


	/// <summary>
	/// 初期化
	/// </summary>
	public void Setup( InviteCodeInputView view )
	{
		m_View = view;

		//送信
		m_View.ButtonSendDelegate += ( string code ) => {
			if( m_Connector == null ){
				// Created on the first send and reused for later attempts.
				m_Connector = new LoginConnector();
			}

			//招待してくれたユーザーのチェック
			m_Connector.RequestInviteCodeCheck( code , 
				(bool success) => {
					//成功したら結果画面に
					if(success){
						m_View.Mode = InviteCodeInputView.MODE.RESULT;
						PlayerContext.inviteInputCode = code;
					}
				} , (response) => {
                        SimpleDialog.Open(Localization.instance.Get("INVITE_LABEL_INPUT_FAILURE"), "system",null,null, null, null);
					return true;	//エラーダイアログ表示抑止
				}	
			);
		};

		//招待コード画面を閉じる
		m_View.ButtonCloseDelegate += () => {
			IsEnd = true;
		};


		//ダイアログの初期化
		m_View.Mode = InviteCodeInputView.MODE.INPUT;
	}

}
