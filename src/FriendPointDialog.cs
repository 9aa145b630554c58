/*
 * Shows the friend count, the friend point total and a scrolling list of point rewards. Create
 * sets the display text and stores the points and the reward list. Start then loads one scroll row
 * per reward, and each row shows as cleared once the points reach that reward's threshold. The
 * help callback may fire on every click, and the close delegate runs the closed callback once and
 * then clears the dialog's group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendPointDialog : MonoBehaviour
{
	//==================================================
	// インスペクタ
	//==================================================
	/// <summary> ウィンドウ </summary>
	public WindowBase windowBase = null;

	/// <summary> スクロールパネル </summary>
	public NGUIScrollPanel scrollPanel = null;

	/// <summary> フレンド人数 </summary>
	public UILabel friendCountLabel = null;

	/// <summary> フレンドポイント </summary>
	public UILabel friendPointLabel = null;

	/// <summary> ヘルプボタン </summary>
	public UIEventListener helpEvent = null;

	//==================================================
	// 変数
	//==================================================
	/// <summary> フレンドポイント </summary>
	private int friendPoints;

	//==================================================
	// プロパティ
	//==================================================
	/// <summary> 報酬一覧 </summary>
	List<Tuple<int,string>> rewards { get; set; }

	/// <summary> 表示用フレンド人数 </summary>
	string FriendCountDisplay { set { if (friendCountLabel != null) friendCountLabel.text = value; } }

	/// <summary> 表示用フレンドポイント </summary>
	string FriendPointDisplay { set { if(friendPointLabel != null) friendPointLabel.text = value; } }

	/// <summary> 開いたときのコールバック </summary>
	public Action OnOpened { get; set; }

	/// <summary> 閉じたときのコールバック </summary>
	public Action OnClosed { get; set; }

	/// <summary> ヘルプボタンが押されたときのコールバック </summary>
	public Action OnHelp { get; set; }

	//==================================================
	// Unity関数
	//==================================================
	void Awake()
	{
		// ウィンドウのクローズデリゲート
		windowBase.ClosedDelegate = (windowBase_) =>
		{
			// ウィンドウが閉じた直後に呼ばれる
			if (OnClosed != null)
			{
				OnClosed();
				OnClosed = null;
			}

			// ダイアログの後始末
			UIManager.ClearGroup( "friend_point_dialog" );
		};

		helpEvent.onClick = (go) =>
		{
			if(OnHelp != null)
			{
				OnHelp();
			}
		};
	}

	void Start()
	{
		scrollPanel.ClearItem();
		// Runs in Start, after Create has set rewards. A null list loads zero rows.
		scrollPanel.StartLoad( rewards == null ? 0 : rewards.Count );
		scrollPanel.ReplaceDelegate = (prevIndex, newIndex, gameObject) =>
		{
			FriendPointItem item = gameObject.GetComponent<FriendPointItem>();
			if (item == null)
			{
				return;
			}
			// newIndex is the reward index that this recycled row now shows. Item1 is the required
			// points and Item2 is the text.
			Tuple<int, string> rewardData = rewards[newIndex];
			item.RequiredPoints = rewardData.Item1;
			item.Description = rewardData.Item2;
			// Reaching the threshold exactly counts as cleared. With 120 points, a reward at 100
			// is cleared and one at 150 is not.
			item.Cleared = friendPoints >= rewardData.Item1;
		};

		// 開いた時のコールバック
		if(OnOpened != null)
		{
			// Create never sets OnOpened, so the caller must assign it on the returned dialog
			// before Start runs.
			OnOpened();
		}
	}

	//==================================================
	// クラスメゾット
	//==================================================
	/// <summary> ダイアログの生成 </summary>
	public static FriendPointDialog Create
	(
		string									layer,
		int										friendCount,
		int										maxFriendCount,
		int										friendPoints,
		List<Tuple<int,string>>					rewards,
		Action									onHelp
	)
	{
		UIManager.BeginGroup( "friend_point_dialog" );

		FriendPointDialog dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_point_dialog.prefab", layer ).GetComponent<FriendPointDialog>();
		// Shown as current over maximum, for example 12 and 50 give "12/50".
		dialog.FriendCountDisplay = string.Format( "{0}/{1}", friendCount, maxFriendCount );
		dialog.FriendPointDisplay = friendPoints.ToString();
		dialog.friendPoints = friendPoints;
		// The caller's list object is kept rather than copied, and the rows read from it during
		// scrolling.
		dialog.rewards = rewards;
		dialog.OnHelp = onHelp;

		UIManager.EndGroup();

		return dialog;
	}
}
