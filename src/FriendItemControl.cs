using System;
using UnityEngine;

/// <summary>
/// View of a single friend row. Every widget is optional, so one script serves each prefab type.
/// </summary>
public class FriendItemControl : MonoBehaviour
{
	//==================================================
	// インスペクタ
	//==================================================
	/// <summary> プレイヤーイメージ </summary>
	public UITexture portraitTexture = null;

	/// <summary> 階級スプライト </summary>
	public UISprite starSprite = null;

	/// <summary> 未読スプライト </summary>
	public UISprite readSprite = null;

	/// <summary> 出身国 </summary>
	public UITexture factionTexture = null;

	/// <summary> プレイヤー名 </summary>
	public UILabel playerNameLabel = null;

	/// <summary> ランク </summary>
	public UILabel rankLabel = null;

	/// <summary> メインワールド </summary>
	public UILabel mainWorldLabel = null;

	/// <summary> 時間 </summary>
	public UILabel timeLabel = null;

	/// <summary> 未読 ラベル </summary>
	public UILabel readLabel = null;

	/// <summary> 最終プレイ時間 </summary>
	public UILabel lastPlayLabel = null;

	/// <summary> メッセージ </summary>
	public UILabel messageLabel = null;

	/// <summary> プロフィールボタン </summary>
	public UIEventListener profileButtonEvent = null;

	/// <summary> メッセージボタン </summary>
	public UIEventListener messageButtonEvent = null;

	/// <summary> 削除ボタン </summary>
	public UIEventListener removeButtonEvent = null;

	/// <summary> 確定ボタン </summary>
	public UIEventListener confirmButtonEvent = null;

	//==================================================
	// プロパティ
	//==================================================
	/// <summary> プレイヤーイメージ </summary>
	public int PortraitID
	{
		set
		{
			if (portraitTexture != null)
			{
				// The icon file name is built from the ID, e.g. 12 becomes "ic12.png".
				TextureLoader.Set( portraitTexture, TextureUtil.Path.PLAYER_ICON, string.Format( "ic{0}.png", value ) );
			}
		}
	}

	/// <summary> 出身国 </summary>
	public int FactionID
	{
		set
		{
			if (factionTexture != null)
			{
				// The custom numeric format puts the ID into a fixed digit pattern before the
				// texture is looked up.
				TextureLoader.Set( factionTexture, TextureUtil.Path.NATION_ICON, string.Format( "em_ic_{0:900000000}.png", value ) );
			}
		}
	}

	/// <summary> プレイヤー名 </summary>
	public string PlayerName
	{
		set{ SetLabelText( playerNameLabel, value ); }
	}

	/// <summary> 階級 </summary>
	public string Grade
	{
		set{ SetLabelText( rankLabel, value ); }
	}

	/// <summary> ランク(フレンド種別) </summary>
	public int Rank
	{
		set
		{
			if (starSprite == null)
			{
				return;
			}
			// Only ranks 4, 6 and 10 show a star. Any other value hides the star object.
			switch (value)
			{
				case 4:
					starSprite.gameObject.SetActive( true );
					starSprite.spriteName = "spr_icon_star_bronz";
					break;
				case 6:
					starSprite.gameObject.SetActive( true );
					starSprite.spriteName = "spr_icon_star_silver";
					break;
				case 10:
					starSprite.gameObject.SetActive( true );
					starSprite.spriteName = "spr_icon_star_gold";
					break;
				default:
					starSprite.gameObject.SetActive( false );
					break;
			}
		}
	}

	/// <summary> メインワールド</summary>
	public string MainWorld
	{
		set{ SetLabelText( mainWorldLabel, value ); }
	}

	/// <summary> 時間 </summary>
	public string Time
	{
		set{ SetLabelText( timeLabel, value ); }
	}

	/// <summary> 未読フラグ </summary>
	public bool Unread
	{
		set
		{
			// Without the sprite, the read label is also left unchanged.
			if (readSprite == null)
			{
				return;
			}
			if (value)
			{
				readSprite.spriteName = "spr_icon_message_unread";
				SetLabelText( readLabel, Localization.instance.Get("FRIEND_UNREAD") );
			}
			else
			{
				readSprite.spriteName = "spr_icon_message_read";
				SetLabelText( readLabel, Localization.instance.Get("FRIEND_READ") );
			}
		}
	}

	/// <summary> 最終プレイ時間 </summary>
	public string LastPlay
	{
		set{ SetLabelText( lastPlayLabel, value ); }
	}

	/// <summary> メッセージ </summary>
	public string Message
	{
		set{ SetLabelText( messageLabel, value ); }
	}

	/// <summary> プロフィールボタンが押されたとき </summary>
	public Action OnProfileButton { get; set; }

	/// <summary> メッセージボタンが押されたとき </summary>
	public Action OnMessageButton { get; set; }

	/// <summary> 削除ボタンが押されたとき </summary>
	public Action OnRemoveButton { get; set; }

	/// <summary> 申請ボタンが押されたとき </summary>
	public Action OnConfirmButton { get; set; }

	//==================================================
	// Unity関数
	//==================================================
	void Awake()
	{
		// プロフィールボタンのリスナー
		if (profileButtonEvent != null)
		{
			// Callbacks are read when the click happens, so they can be assigned after Awake.
			// Unlike the dialogs, they are not cleared and can fire many times.
			profileButtonEvent.onClick = (go) =>
			{
					if (OnProfileButton != null)
					{
						OnProfileButton();
					}
			};
		}

		// メッセージボタンのリスナー
		if (messageButtonEvent != null)
		{
			messageButtonEvent.onClick = (go) =>
			{
					if (OnMessageButton != null)
					{
						OnMessageButton();
					}
			};
		}

		// 削除ボタンのリスナー
		if (removeButtonEvent != null)
		{
			removeButtonEvent.onClick = (go) =>
			{
					if (OnRemoveButton != null)
					{
						OnRemoveButton();
					}
			};
		}

		// 申請ボタンのリスナー
		if (confirmButtonEvent != null)
		{
			confirmButtonEvent.onClick = (go) =>
			{
					if (OnConfirmButton != null)
					{
						OnConfirmButton();
					}
			};
		}
	}

	//==================================================
	// メソッド
	//==================================================
	void SetLabelText(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
}
