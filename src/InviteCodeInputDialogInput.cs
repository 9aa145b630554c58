/*
 * Bridges the input dialog's widgets to two delegates: a click on the send button passes the
 * UIInput's current text to ButtonSendDelegate, and the window's closed event calls
 * ButtonCloseDelegate. Each delegate is read when its event fires, not when Start subscribes, so
 * one assigned later still takes effect, and a null delegate makes the event do nothing.
 */
using UnityEngine;

/// <summary>
/// 招待コードの入力
/// </summary>
public class InviteCodeInputDialogInput : MonoBehaviour
{
	//==========================================================================================================
	public WindowBase m_WindowBase;
	public UIEventListener m_EventListener_BtnSend;
	public UIInput	m_UIInputCode;

	public System.Action		ButtonCloseDelegate;	//閉じられたら
	public System.Action<string>ButtonSendDelegate;		//招待コードを送る
	//==========================================================================================================
	//プロパティ
	//==========================================================================================================


	public string InputCode
	{
		// No trimming or check happens here, so an empty field is passed on as it is.
		get{ return m_UIInputCode.text;}
	}


	//==========================================================================================================
	//MonoBehaviour
	//==========================================================================================================
	void Awake (){
	}


	// Use this for initialization
	void Start (){
		//送信
		m_EventListener_BtnSend.onClick += (GameObject go) => {
			if(ButtonSendDelegate != null){
				ButtonSendDelegate( InputCode );
			}
		};

		//閉じる
		m_WindowBase.ClosedDelegate += (WindowBase wb) =>{
			if(ButtonCloseDelegate != null){
				ButtonCloseDelegate();
			}
		};
	}


	void Update (){}
	void OnDestroy (){}
}
