/*
 * Holds references to the exit window's UI parts. SetExitEventReciver makes each exit button's
 * finished animation call the named method on the given object.
 */
using UnityEngine;

public class ExitWindow : MonoBehaviour {

	public GameObject  exitWindow;		// 終了ウィンドウ
	public UILabel     exitTitle;		// 終了時にでるタイトル
	public UILabel     exitText;		// 終了時にでるテキスト
	public Animation   exitWindowAnim;  // やめるときのウィンドウ アニメーション
	public UIEventListener exitBtn;		// 終了ボタン
	public UIButtonPlayAnimation[] exitBtnPlayAnim;	//終了確認ボタンアニメーション
	
	
	public void SetExitEventReciver(GameObject go,string method)
	{
		for(int i=0;i<exitBtnPlayAnim.Length;i++)
		{
			exitBtnPlayAnim[i].eventReceiver = go;
			exitBtnPlayAnim[i].callWhenFinished = method;
		}
	}

}
