/*
 * Shows one friend's details in a dialog with two buttons, and optionally a warning line or a text
 * input. Create picks one of three prefabs from the message and warning type, while CreateInput
 * always uses the input prefab; both then fill in labels and the friend card and store callbacks.
 * A button click runs its callback once, passing the input text for input dialogs, and then closes
 * the window. The close delegate set in Awake then runs the closed callback and clears the
 * "friend_details_dialog" group opened in the factory. The message box collider is resized
 * whenever its text changes, so it never gets smaller than the clip area of its panel.
 */
using System;
using UnityEngine;

public class FriendDetailsDialog : MonoBehaviour
{
	//==================================================
	// インスペクタ
	//==================================================
	/// <summary> ウィンドウ </summary>
	public WindowBase windowBase = null;

	/// <summary> タイトル </summary>
	public UILabel titleLabel = null;

	/// <summary> 警告 </summary>
	public UILabel warningLabel = null;

	/// <summary> フレンド </summary>
	public FriendItemControl friendItemControl = null;

	/// <summary> メッセージ </summary>
	public UILabel contentsLabel = null;

	/// <summary> メッセージボックスコライダー </summary>
	public BoxCollider contentsBoxCollider = null;

	/// <summary> メッセージ入力 </summary>
	public UIInput contentsInput = null;

	/// <summary> 左ボタン(入力) </summary>
	public UIEventListener leftButtonEvent = null;
	public UILabel leftButtonLabel = null;

	/// <summary> 右ボタン </summary>
	public UIEventListener rightButtonEvent = null;
	public UILabel rightButtonLabel = null;

	/// <summary> スクロールバー </summary>
	public UIScrollBar scrollBar = null;

	//==================================================
	// 変数
	//==================================================
	private Vector2 minBoxSize = Vector2.zero;	// ボックスコライダー最小サイズ
												// フォントサイズなどから計算して取得

	//==================================================
	// プロパティ
	//==================================================
	/// <summary> タイトル </summary>
	string Title
	{
		set{ if (titleLabel != null) titleLabel.text = value; }
	}

	/// <summary> メッセージ </summary>
	string Message
	{
		set
		{
			if (contentsLabel != null) contentsLabel.text = value;
			// The label's bounds change with its text, so the collider is recomputed here; this
			// relies on minBoxSize, which Awake fills in.
			CalcBoxCollider();
		}
	}

	/// <summary> 警告 </summary>
	string Warning
	{
		set{ if (warningLabel != null) warningLabel.text = value; }
	}

	/// <summary> 左ボタンラベル </summary>
	string LeftButtonLabel
	{
		set{ if (leftButtonLabel != null) leftButtonLabel.text = value; }
	}

	/// <summary> 右ボタンラベル </summary>
	string RightButtonLabel
	{
		set{ if (rightButtonLabel != null) rightButtonLabel.text = value; }
	}

	/// <summary> ダイアログの左ボタンが押されたときのコールバック </summary>
	Action OnDialogLeftButton { get; set; }

	/// <summary> ダイアログの右ボタンが押されたときのコールバック </summary>
	Action OnDialogRightButton { get; set; }

	/// <summary> ダイアログの左ボタンが押されたときのパラメータ付きコールバック </summary>
	Action<string> OnInputDialogLeftButton { get; set; }

	/// <summary> ダイアログの右ボタンが押されたときのパラメータ付きコールバック </summary>
	Action<string> OnInputDialogRightButton { get; set; }

	/// <summary> 閉じたときのコールバック </summary>
	Action OnClosed { get; set; }

	/// <summary>
	/// Copies the server record onto the card. If no card is wired in the prefab, every field is
	/// skipped.
	/// </summary>
	SSvFriendInfo FriendInfo
	{
		set
		{
			if(friendItemControl == null)
			{
				// アイテムがない場合はすぐに帰る
				return;
			}

			friendItemControl.PortraitID = value.icon_id;
			friendItemControl.FactionID = value.nation_id;
			friendItemControl.PlayerName = value.name;
			friendItemControl.Rank = value.rank;
			friendItemControl.Grade = value.grade;
			friendItemControl.MainWorld = value.main_world;
			// Time and LastPlay both come from last_access. For example, 7200 seconds is under a
			// day, so GetTimeString uses the hours text with 7200 / 3600 = 2.
			friendItemControl.Time = FriendDef.GetTimeString(value.last_access);
			// A zero open_flg counts as unread; any other value counts as read.
			friendItemControl.Unread = (value.open_flg == 0);
			friendItemControl.LastPlay = FriendDef.GetTimeString(value.last_access);
			friendItemControl.Message = value.message;
		}
	}

	//==================================================
	// Unity関数
	//==================================================
	void Awake()
	{
		// 変数の初期化
		if (contentsLabel != null)
		{
			// フォントサイズなどから最小サイズを計算して取得
			UIPanel panel = NGUITools.FindInParents<UIPanel>(contentsLabel.gameObject);
			// NGUI keeps the clip size of the panel in z (width) and w (height). These values
			// become the smallest size the collider may take.
			Vector4 clipRange = panel.clipRange;
			minBoxSize.x = clipRange.z;
			minBoxSize.y = clipRange.w;
		}

		// ウィンドウのクローズデリゲート
		windowBase.ClosedDelegate = (windowBase_) =>
		{
			// ウィンドウが閉じた直後に呼ばれる
			if (OnClosed != null)
			{
				OnClosed();
				// Cleared after one call, so the closed callback cannot run twice for the same
				// dialog.
				OnClosed = null;
			}

			// ダイアログの後始末
			UIManager.ClearGroup( "friend_details_dialog" );
		};

		// 左ボタンのリスナーを登録
		leftButtonEvent.onClick = this.OnLeftButtonClick;

		// 右ボタンのリスナーを登録
		rightButtonEvent.onClick = this.OnRightButtonClick;
	}

	void Start()
	{
		if (contentsInput != null)
		{
			// 入力内容を初期化する
			contentsInput.text = string.Empty;
			// Text typed by the player changes the label size, so submitting the input resizes the
			// collider as well.
			contentsInput.onSubmit = this.OnSubmit;
		}
	}

	//==================================================
	// クラスメゾット
	//==================================================
	/// <summary> 入力ダイアログの生成 </summary>
	public static FriendDetailsDialog CreateInput
	(
		string									layer,
		string									title,
		string									message,
		SSvFriendInfo							friendInfo,
		string									leftButtonLabel,
		string									rightButtonLabel,
		Action<string>							leftButtonCallback,
		Action<string>							rightButtonCallback,
		Action									closedCallback
	)
	{
		// Objects created between BeginGroup and EndGroup belong to the group that the close
		// delegate later clears by the same name.
		UIManager.BeginGroup( "friend_details_dialog" );

		FriendDetailsDialog dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_input_dialog.prefab", layer ).GetComponent<FriendDetailsDialog>();
		dialog.Title = title;
		// The Message setter calls CalcBoxCollider, which depends on minBoxSize. That value is set
		// in Awake, which must have run by now.
		dialog.Message = message;
		dialog.FriendInfo = friendInfo;
		dialog.LeftButtonLabel = leftButtonLabel;
		dialog.RightButtonLabel = rightButtonLabel;
		dialog.OnInputDialogLeftButton = leftButtonCallback;
		dialog.OnInputDialogRightButton = rightButtonCallback;
		dialog.OnClosed = closedCallback;

		UIManager.EndGroup();

		return dialog;
	}

	/// <summary> ダイアログの生成 </summary>
	public static FriendDetailsDialog Create
	(
		string									layer,
		string									title,
		string									message,
		FriendDef.WarningType					warningType,
		SSvFriendInfo							friendInfo,
		string									leftButtonLabel,
		string									rightButtonLabel,
		Action									leftButtonCallback,
		Action									rightButtonCallback,
		Action									closedCallback
	)
	{
		UIManager.BeginGroup( "friend_details_dialog" );

		FriendDetailsDialog dialog = null;
		// Null or empty message uses the small prefab, whatever the warning type. Otherwise a
		// warning type of None uses the plain prefab and any other type uses the warning prefab.
		// For example, "Hello" with FirstFriend opens the warning prefab.
		if (string.IsNullOrEmpty(message))
		{
			// 小さいダイアログ
			dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_details_dialog_small.prefab", layer ).GetComponent<FriendDetailsDialog>();
		}
		else if (warningType == FriendDef.WarningType.None)
		{
			// メッセージ付きダイアログ
			dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_details_dialog.prefab", layer ).GetComponent<FriendDetailsDialog>();
		}
		else
		{
			// 警告付きダイアログ
			dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_details_dialog_warning.prefab", layer ).GetComponent<FriendDetailsDialog>();
		}
		dialog.Title = title;
		dialog.Message = message;
		// Also runs for the small prefab; the Warning setter does nothing if that prefab has no
		// warning label.
		if (warningType == FriendDef.WarningType.FirstFriend)
		{
			dialog.Warning = Localization.Localize( "FRIEND_WARNING_FIRST" );
		}
		else if (warningType == FriendDef.WarningType.InviteCode)
		{
			dialog.Warning = Localization.Localize( "FRIEND_WARNING_INVITE" );
		}
		else
		{
			dialog.Warning = string.Empty;
		}
		dialog.FriendInfo = friendInfo;
		dialog.LeftButtonLabel = leftButtonLabel;
		dialog.RightButtonLabel = rightButtonLabel;
		dialog.OnDialogLeftButton = leftButtonCallback;
		dialog.OnDialogRightButton = rightButtonCallback;
		dialog.OnClosed = closedCallback;

		UIManager.EndGroup();

		return dialog;
	}

	//==================================================
	// メソッド(private)
	//==================================================
	/// <summary> 左ボタンが押されたときの処理 </summary>
	void OnLeftButtonClick( GameObject go )
	{
		if (OnDialogLeftButton != null)
		{
			OnDialogLeftButton();
			// Set to null after the call, so a second click before the window finishes closing
			// does not repeat the action.
			OnDialogLeftButton = null;
		}

		// Runs only for dialogs built by CreateInput, which have an input field. The callback gets
		// the text typed at the time of the click.
		if (OnInputDialogLeftButton != null && contentsInput != null)
		{
			OnInputDialogLeftButton( contentsInput.text );
			OnInputDialogLeftButton = null;
		}

		// Closes on every click, whether or not a callback was set.
		windowBase.Close();
	}

	/// <summary> 右ボタンが押されたときの処理 </summary>
	void OnRightButtonClick( GameObject go )
	{
		if (OnDialogRightButton != null)
		{
			OnDialogRightButton();
			OnDialogRightButton = null;
		}

		if (OnInputDialogRightButton != null && contentsInput != null)
		{
			OnInputDialogRightButton( contentsInput.text );
			OnInputDialogRightButton = null;
		}

		windowBase.Close();
	}

	/// <summary> 入力終了時の処理 </summary>
	void OnSubmit( string inputString )
	{
		CalcBoxCollider();
	}

	//==================================================
	// メソッド
	//==================================================
	/// <summary> ボックスコライダーの計算 </summary>
	void CalcBoxCollider()
	{
		if (contentsBoxCollider == null)
		{
			return;
		}

		BoxCollider boxCollider = contentsBoxCollider;

		// スケールに依存しないサイズを取得する
		Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds( boxCollider.transform );
		UIRoot uiRoot = NGUITools.FindInParents<UIRoot>( boxCollider.gameObject );
		Vector3 uiRootScale = uiRoot.transform.localScale;
		float width		= bounds.size.x / uiRootScale.x;
		float height	= bounds.size.y / uiRootScale.y;

		// 現在のボックスサイズを保存しておく
		Vector3 currentSize = boxCollider.size;

		// 最小ボックスサイズを下回らないように設定する
		width	= Math.Max( width	, minBoxSize.x );
		// A short message still gets a box as large as the clip area. For example, a height of 120
		// with a minimum of 400 becomes 400.
		height	= Math.Max( height	, minBoxSize.y );

		// サイズが変わっている場合はコライダーの調整
		if(width != currentSize.x || height != currentSize.y)
		{
			// The center is half the size to the right and half down, so the box starts at the
			// collider transform and grows right and downward. For example, 800×600 gives a center
			// of (400, -300).
			float centerX = width * 0.5f;
			float centerY = -height * 0.5f;
			boxCollider.center = new Vector3( centerX, centerY, 0.0f );
			boxCollider.size = new Vector3( width, height, 0.0f );

			// When the scrollbar is fully visible, the scroll value is set to 1 after a resize.
			if (scrollBar != null && scrollBar.alpha >= 1.0f)
			{
				scrollBar.scrollValue = 1.0f;
			}
		}
	}
}
