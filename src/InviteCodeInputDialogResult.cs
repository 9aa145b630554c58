/*
 * The OK button only closes the window, and the window's closed event then calls
 * ButtonCloseDelegate when one is set, so OK and any other close path end the same way.
 * InviteCodeInputView sets that delegate to its own close handler, which sets the controller's
 * IsEnd.
 */
using UnityEngine;


/// <summary>
/// 招待コード入力結果
/// </summary>
public class InviteCodeInputDialogResult : MonoBehaviour
{
	//==========================================================================================================
	public WindowBase m_WindowBase;
	public UIEventListener m_EventListener_BtnOK;
	public System.Action	ButtonCloseDelegate;	//閉じられたら


	//==========================================================================================================
	//MonoBehaviour
	//==========================================================================================================
	void Awake (){
	}


	// Use this for initialization
	void Start (){
		//OK
		m_EventListener_BtnOK.onClick += (GameObject go) => {
			m_WindowBase.Close();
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
