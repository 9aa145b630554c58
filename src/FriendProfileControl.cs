/*
 * Shows one friend profile on UI widgets and sends button clicks to callbacks set by the caller.
 * Populate copies the profile into the labels, the portrait and the friend-code input. It also
 * keeps the name, world list, selected world ID and original friend code in fields, which the
 * click handlers set up in Awake read later. Submitting the friend-code input always puts back the
 * saved code, so typed edits are dropped. Start shows or hides the appeal object from
 * InviteEnabled, so that flag must be set before the first frame.
 */
using System;
using UnityEngine;

/// <summary>
/// フレンドのプロフィールのセットなどを行うコンポーネント
/// </summary>
public class FriendProfileControl : MonoBehaviour
{
	public UITexture	portraitTexture;	//顔アイコン
	public UILabel		nameLabel;			//名前
	public UILabel		worldLabel;			//最終到達ワールド
	public UILabel		rankLabel;			//リーダー階級
	public UILabel		battlePointsLabel;	//フレンドバトルのポイント
	public UILabel		friendCountLabel;	//フレンド人数
	public UILabel		friendPointsLabel;	//友情ポイント
	public UIInput		friendCodeInput;	//フレンドコード

	public UIEventListener nameChangeEvent;		//名前変更クリックイベント
	public UIEventListener worldChangeEvent;	//ワールド変更クリックイベント
	public UIEventListener pointConirmEvent;	//ランキング確認クリックイベント
	public UIEventListener pointAppealEvent;	//ポイントアピールクリックイベント 
	public UIEventListener helpEvent;			//ヘルプボタンクリックイベント

	public GameObject appealObject;				//招待・ヘルプボタンオブジェクト

	private string currentName;					//現在の名前
	private int currentWorldID;					//選択中のワールドID

	private SSvFriendWorld[] currentWorlds;		//最終到達ワールドのリスト
	private string friendCodeOrg;				//変更前のフレンドコード

	/// <summary>
	/// Builds the icon file name from the ID; for example, 12 gives "ic12.png", loaded from the
	/// player-icon path. Like every setter here, it does nothing when its widget is not assigned.
	/// </summary>
	private int PortraitID { set { if(portraitTexture != null) { TextureLoader.Set(portraitTexture, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", value)); } } }	//ポートレートID
	private string Name { set { if(nameLabel != null) { nameLabel.text = value; } } }															//名前
	private string World { set { if(worldLabel != null) { worldLabel.text = value; } } }														//最終到達ワールド
	private string Grade { set { if(rankLabel != null) { rankLabel.text = value; } } }															//リーダー階級
	private string BattlePoints { set { if(battlePointsLabel != null) { battlePointsLabel.text = value; } } }									//フレンドバトルのポイント
	private string FriendCount { set { if(friendCountLabel != null) { friendCountLabel.text = value; } } }										//フレンド人数
	private string FriendPoints { set { if(friendPointsLabel != null) { friendPointsLabel.text = value; } } }									//友情ポイント
	private string FriendCode { set { if(friendCodeInput != null) { friendCodeInput.text = value; } } }											//フレンドコード

	public Action<string> OnNameChange { get; set; }			//名前変更クリックコールバック
	public Action<SSvFriendWorld[], int> OnWorldChange { get; set; }	//ワールド変更クリックコールバック
	public Action OnPointConfirm { get; set; }					//ランキング確認クリックコールバック
	public Action OnPointAppeal { get; set; }					//ポイントアピールクリックコールバック
	public Action OnHelp { get; set; }							//ヘルプボタンクリックコールバック

	public bool InviteEnabled { get; set; }						//招待ボタン表示フラグ

	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		//名前変更クリックイベントの設定
		nameChangeEvent.onClick = delegate (GameObject go) {
			if(OnNameChange != null) {
				// Sends the name saved by the last Populate, not the current label text; before
				// any Populate it is null.
				OnNameChange(currentName);
			}
		};
		//ワールド変更クリックイベントの設定
		worldChangeEvent.onClick = delegate (GameObject go) {
			if(OnWorldChange != null) {
				// The world list and selected ID come from the last Populate; before that they are
				// null and 0.
				OnWorldChange(currentWorlds, currentWorldID);
			}
		};
		//ランキング確認クリックイベントの設定
		pointConirmEvent.onClick = delegate (GameObject go) {
			if (OnPointConfirm != null) {
				OnPointConfirm();
			}
		};
		//ポイントアピールクリックイベントの設定
		pointAppealEvent.onClick = delegate (GameObject go) {
			if (OnPointAppeal != null) {
				OnPointAppeal();
			}
		};
		//ヘルプボタンクリックイベントの設定
		helpEvent.onClick = delegate (GameObject go) {
			if (OnHelp != null) {
				OnHelp();
			}
		};

		//フレンドコード入力確定時の処理（変更したフレンドコードを破棄し、表示を元に戻す）
		friendCodeInput.onSubmit = delegate(string input) {
			// Typed text is replaced by the code saved in Populate, so the field acts as read-only
			// for copying; before Populate this sets null.
			FriendCode = friendCodeOrg;
		};
	}

	/// <summary>
	/// 開始
	/// </summary>
	private void Start()
	{
		//招待・ヘルプボタンの表示を招待ボタン表示フラグ（InviteEnabled）に合わせる
		if(appealObject != null) {
			// Read only once, so later changes to InviteEnabled do not change the button's
			// visibility.
			appealObject.SetActive(InviteEnabled);
		}
	}

	/// <summary>
	/// プロフィール情報のセット
	/// </summary>
	/// <param name="profile">プロフィール情報</param>
	public void Populate(SSvFriendProfile profile)
	{
		PortraitID = profile.icon_id;
		currentName = profile.name;
		Name = profile.name;
		currentWorlds = profile.world_list;
		currentWorldID = profile.world_id;
		World = profile.world_name;
		Grade = profile.grade;
		BattlePoints = profile.defeat_score.ToString();
		FriendPoints = profile.friend_point.ToString();
		// Shows the count over the limit; for example, 12 friends of 50 gives "12/50".
		FriendCount = string.Format("{0}/{1}", profile.friend_num, profile.friend_maxnum);
		FriendCode = profile.friend_code;

		// Kept apart from the input so the onSubmit handler can restore it after edits.
		friendCodeOrg = profile.friend_code;
	} 
}
