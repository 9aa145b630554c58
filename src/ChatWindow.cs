/*
 * Holds references to the chat window's UI parts. It lets a caller route the finished animation of
 * every chat button, or of the close button, to one method on a given object.
 */
using UnityEngine;

public class ChatWindow : MonoBehaviour {

	public GameObject	chatWindow;			//コメントUI
	public GameObject	chatText;			//コメントU_テキスト
	public UIEventListener[] chatBtn;		// コメントボタン
	public Animation	chatWindowAnim;		//コメントUI_アニメーション
	public UIButtonPlayAnimation[] chatBtnPlayAnim;	//コメントボタン
	public UIButtonPlayAnimation closeBtnPlayAnim;	//閉じるボタンアニメーション
	
	// コメントボタン情報取得
	public UIEventListener GetChatBtn(UIEventListener btn,int idx)
	{
		// The btn argument is overwritten, so only idx matters, and it must lie within chatBtn.
		btn = chatBtn[idx];
		return btn;
	}
	
	public void SetChatEventReciver(GameObject go,string method)
	{
		for(int i=0;i<chatBtnPlayAnim.Length;i++)
		{
			chatBtnPlayAnim[i].eventReceiver = go;
			chatBtnPlayAnim[i].callWhenFinished = method;
		}
	}
	
	public void SetCloseEventReceiver(GameObject go,string method)
	{
		closeBtnPlayAnim.eventReceiver = go;
		closeBtnPlayAnim.callWhenFinished = method;
	}
}
