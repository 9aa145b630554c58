/*
 * Opens a modal result dialog that shows either a success or a failure marker, together with a
 * result text and a message. Open creates the dialog prefab and a translucent backdrop within one
 * UI group, fills the fields through Setup, and passes the group name and okEvent to OpenSelf.
 * Open returns the instance so callers can attach handlers to okEvent.
 */
using UnityEngine;

/// <summary>スキル合成結果ダイアログ(更新対応版).</summary>
public class SynthAwakeResultDialog : ModalDialog
{
	//=========================================================================
	// Member variables (Public..)
	//=========================================================================
	
	public UIEventListener	okEvent;	// 確認ボタン.

	//=========================================================================
	// Member variables (Privates..)
	//=========================================================================

	[SerializeField] private GameObject  dispSuccess;	// 成功表示.
	[SerializeField] private GameObject  dispFailure;	// 失敗表示.
	[SerializeField] private UILabel     dispResult;	// 合成結果.
	[SerializeField] private UILabel	 dispMessage;	// メッセージ.
	
	//=========================================================================
	// Methods (Publics..)
	//=========================================================================
	
	/// <summary>オープン.</summary>
	public static SynthAwakeResultDialog Open( string layer, bool result, string strResult, string strMessage )
	{
		SynthAwakeResultDialog instance = null;
		
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup( groupName );
		{
			// 生成とセットアップ.
			instance = UIManager.Instantiate("Assets/Resources/Prefabs/Synthesis/synth_awake_result.prefab", layer, UIAnchor.Side.Center).GetComponent<SynthAwakeResultDialog>();
			// The backdrop is created as a child of the dialog instance.
			UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", layer, UIAnchor.Side.Center, instance.transform);
			instance.Setup( result, strResult, strMessage );
			
			// ダイアログオープン.
			instance.OpenSelf( groupName , instance.okEvent );
		}
		UIManager.EndGroup();
		
		return instance;
	}
	
	/// <summary>セットアップ.</summary>
	private void Setup( bool result, string strResult, string strMessage )
	{
		// Exactly one of the two markers is visible, chosen by result.
		dispSuccess.SetActive( result );
		dispFailure.SetActive( !result );
		dispResult.text = strResult;
		dispMessage.text = strMessage;
	}
}
