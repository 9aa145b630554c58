/*
 * Acts as a slot for one friend list entry and puts a child card into it, built from the prefab
 * that matches the item type. SetType destroys the current card and creates a new one only when
 * the type changes. Start puts in a blank placeholder card if no type has been set by then. The
 * public setters pass values to the current card. Any value set while no card exists is lost, and
 * a new card starts with its prefab defaults. So callers set the type first and the display values
 * after it.
 */
using System;
using UnityEngine;

public class FriendItem : MonoBehaviour
{
	//==================================================
	// プレハブ変数
	//==================================================
	/// <summary> 空白アイテム </summary>
	public GameObject emptyItemPrefab = null;

	/// <summary> 申請アイテム </summary>
	public GameObject applyItemPrefab = null;

	/// <summary> 詳細アイテム </summary>
	public GameObject detailsItemPrefab = null;

	/// <summary> お知らせアイテム </summary>
	public GameObject notificationItemPrefab = null;

	/// <summary> メッセージアイテム </summary>
	public GameObject messageItemPrefab = null;

	//==================================================
	// 変数
	//==================================================
	/// <summary> アイテム表示状態 </summary>
	private FriendDef.ItemType itemType = FriendDef.ItemType.None;

	/// <summary> アイテムコントロール </summary>
	private FriendItemControl itemControl = null;

	//==================================================
	// プロパティ
	//==================================================
	/// <summary> プレイヤーイメージ </summary>
	public int PortraitID
	{
		// Each setter in this group drops the value when no card exists, and nothing is kept for a
		// card created later.
		set{ if (itemControl != null) itemControl.PortraitID = value; }
	}

	/// <summary> 出身国 </summary>
	public int FactionID
	{
		set{ if (itemControl != null) itemControl.FactionID = value; }
	}

	/// <summary> プレイヤー名 </summary>
	public string PlayerName
	{
		set{ if(itemControl != null) itemControl.PlayerName = value; }
	}

	/// <summary> 称号 </summary>
	public string Grade
	{
		set{ if (itemControl != null) itemControl.Grade = value; }
	}

	/// <summary> ランク(フレンド種別) </summary>
	public int Rank
	{
		set{ if (itemControl != null) itemControl.Rank = value; }
	}

	/// <summary> メインワールド </summary>
	public string MainWorld
	{
		set{ if (itemControl != null) itemControl.MainWorld = value; }
	}

	/// <summary> 時間 </summary>
	public string Time
	{
		set{ if (itemControl != null) itemControl.Time = value; }
	}

	/// <summary> 未読フラグ </summary>
	public bool Unread
	{
		set{ if (itemControl != null) itemControl.Unread = value; }
	}

	/// <summary> 最終プレイ時間 </summary>
	public string LastPlay
	{
		set{ if (itemControl != null) itemControl.LastPlay = value; }
	}

	/// <summary> メッセージ </summary>
	public string Message
	{
		set{ if (itemControl != null) itemControl.Message = value; }
	}

	/// <summary> プロフィールボタンが押されたとき </summary>
	public Action OnProfileButton
	{
		set{ if (itemControl != null) itemControl.OnProfileButton = value; }
	}

	/// <summary> メッセージボタンが押されたとき </summary>
	public Action OnMessageButton
	{
		set{ if (itemControl != null) itemControl.OnMessageButton = value; }
	}

	/// <summary> 削除ボタンが押されたとき </summary>
	public Action OnRemoveButton
	{
		set{ if(itemControl != null) itemControl.OnRemoveButton = value; }
	}

	/// <summary> 申請ボタンが押されたとき </summary>
	public Action OnConfirmButton
	{
		set{ if (itemControl != null) itemControl.OnConfirmButton = value; }
	}

	//==================================================
	// Unity関数
	//==================================================
	void Start()
	{
		// 子アイテムがいない場合、空白アイテムを表示する
		if (itemControl == null)
		{
			// Runs only if SetType has not already made a card before Start; the placeholder keeps
			// the slot from being empty.
			GameObject itemControlObject = Instantiate( emptyItemPrefab ) as GameObject;
			if (itemControlObject != null)
			{
				itemControl = itemControlObject.GetComponent<FriendItemControl>();
				if (itemControl != null)
				{
					// The card is parented to the slot and reset to its origin with unit scale, so
					// it lines up with the slot.
					itemControl.transform.parent = transform;
					itemControl.transform.localPosition = Vector3.zero;
					itemControl.transform.localScale = Vector3.one;
					// Gives the card and its children the slot's layer, so the same UI camera
					// draws them.
					NGUITools.SetLayer( itemControl.gameObject, itemControl.transform.parent.gameObject.layer );
				}
			}
		}
	}

	//==================================================
	// メソッド
	//==================================================
	/// <summary> アイテム種別の設定 </summary>
	public void SetType(FriendDef.ItemType itemType)
	{
		// Asking for the type already shown does nothing, and the card with its values stays.
		if (this.itemType != itemType)
		{
			// 現在のアイテムコントロールの破棄
			if (itemControl != null)
			{
				// The old card is destroyed even when it is the placeholder from Start, because
				// its type None never equals a real type.
				GameObject.Destroy( itemControl.gameObject );
			}
			// Cleared at once because Unity's Destroy takes effect later in the frame.
			itemControl = null;

			// アイテムコントロールの生成
			GameObject itemControlObject = null;
			switch (itemType)
			{
				case FriendDef.ItemType.Details:		// 詳細
					itemControlObject = Instantiate( detailsItemPrefab ) as GameObject;
					break;
				case FriendDef.ItemType.Apply:			// 申請
					itemControlObject = Instantiate( applyItemPrefab ) as GameObject;
					break;
				case FriendDef.ItemType.Notification:	// お知らせ
					itemControlObject = Instantiate( notificationItemPrefab ) as GameObject;
					break;
				case FriendDef.ItemType.Message:		// メッセージ
					itemControlObject = Instantiate( messageItemPrefab ) as GameObject;
					break;
				default:
					// ItemType.None or an unknown value ends up here. The old card has already
					// been destroyed, and itemType stays as it was.
					throw new InvalidOperationException();
			}

			// Placed the same way as the placeholder in Start, so every type of card sits at the
			// slot's origin.
			if (itemControlObject != null)
			{
				itemControl = itemControlObject.GetComponent<FriendItemControl>();
				if (itemControl != null)
				{
					itemControl.transform.parent = transform;
					itemControl.transform.localPosition = Vector3.zero;
					itemControl.transform.localScale = Vector3.one;
					NGUITools.SetLayer( itemControl.gameObject, itemControl.transform.parent.gameObject.layer );
				}
			}

			// 表示状態の変更
			this.itemType = itemType;
		}
	}
}
