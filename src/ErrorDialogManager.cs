using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// エラーダイアログを管理する
/// （確認ダイアログも可能）
/// </summary>
public class ErrorDialogManager
{
	/// <summary> 表示するエラーの種類 </summary>
	public enum Dialog
	{
		Simple,		// シンプル
		Confirm,	// OK or キャンセル
		SimpleL,	// シンプルl
		ConfirmL,	// OK or キャンセルl
	}

	/// <summary>
	/// エラーダイアログ表示用情報
	/// </summary>
	public class Data
	{
		/// <summary>
		/// One queued request. The simple dialog types leave cancelButton and cancelText null.
		/// </summary>
		public string message;
		public string layer;
		public System.Action opened;
		public System.Action closed;
		public System.Action closeButton;
		public System.Action okButton;
		public System.Action cancelButton;
		public string okText;
		public string cancelText;
		public DialogBase.Option option;
		public Dialog dialog;

		public Data(
			string message, 
			string layer, 
			System.Action opened,
			System.Action closed,
			System.Action closeButton,
			System.Action okButton,
			System.Action cancelButton,
			string okText,
			string cancelText,
			DialogBase.Option option,
			Dialog dialog
		)
		{
			this.message = message;
			this.layer = layer;
			this.opened = opened;
			this.closed = closed;
			this.closeButton = closeButton;
			this.okButton = okButton;
			this.cancelButton = cancelButton;
			this.okText = okText;
			this.cancelText = cancelText;
			this.option = option;
			this.dialog = dialog;
		}
	}

	/// <summary>
	/// 表示リクエスト管理用キュー
	/// </summary>
	private static Queue<Data> m_RequestQueue = new Queue<Data>();

	/// <summary> ダイアログが開いている </summary>
	private static bool m_Opened = false;

	static ErrorDialogManager()
	{
		// The static constructor runs on first use of this class. From then on, every UIManager
		// initialization empties the queue.
		UIManager.InitializedDelegate += Initialize;
	}

	/// <summary>
	/// ダイアログを開くリクエスト（シンプルダイアログ（OKボタンしかない））
	/// （デフォルトボタンは、OK「閉じる」ボタン）
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	public static void RequestSimple(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton
	)
	{
		// Each shorter overload fills the next parameter with null or Option.None and ends in
		// Request.
		RequestSimple(message, layer, opened, closed, closeButton, okButton, null);
	}

	/// <summary>
	/// ダイアログを開くリクエスト（シンプルダイアログ（OKボタンしかない））
	/// （デフォルトボタンは、OK「閉じる」ボタン）
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	public static void RequestSimple(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		string okText
	)
	{
		RequestSimple(message, layer, opened, closed, closeButton, okButton, okText, DialogBase.Option.None);
	}

	/// <summary>
	/// ダイアログを開くリクエスト（シンプルダイアログ（OKボタンしかない））
	/// デフォルトボタンは、OK「閉じる」ボタン
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="opt"> ダイアログオプション </param>
	public static void RequestSimple(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		string okText,
		DialogBase.Option opt
	)
	{
		Request(
			message, 
			layer, 
			opened, 
			closed, 
			closeButton, 
			okButton, 
			null, 
			okText, 
			null, 
			opt, 
			Dialog.Simple);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	public static void RequestConfirm(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton
	)
	{
		RequestConfirm(message, layer, opened, closed, closeButton, okButton, cancelButton, null);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	public static void RequestConfirm(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText
	)
	{
		RequestConfirm(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, null);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="cancelText"> （「キャンセル」用）ボタンの表示テキスト </param>
	public static void RequestConfirm(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText,
		string cancelText
	)
	{
		RequestConfirm(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, cancelText, DialogBase.Option.None);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="cancelText"> （「キャンセル」用）ボタンの表示テキスト </param>
	/// <param name="opt"> ダイアログオプション </param>
	public static void RequestConfirm(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText,
		string cancelText,
		DialogBase.Option opt
	)
	{
		Request(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, cancelText, opt, Dialog.Confirm);
	}

	//------ ダイアログのデザインがlなもの ------

	/// <summary>
	/// ダイアログを開くリクエスト（シンプルダイアログ（OKボタンしかない））
	/// （デフォルトボタンは、OK「閉じる」ボタン）
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	public static void RequestSimpleL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton
	)
	{
		RequestSimpleL(message, layer, opened, closed, closeButton, okButton, null);
	}

	/// <summary>
	/// ダイアログを開くリクエスト（シンプルダイアログ（OKボタンしかない））
	/// （デフォルトボタンは、OK「閉じる」ボタン）
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	public static void RequestSimpleL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		string okText
	)
	{
		RequestSimpleL(message, layer, opened, closed, closeButton, okButton, okText, DialogBase.Option.None);
	}

	/// <summary>
	/// ダイアログを開くリクエスト（シンプルダイアログ（OKボタンしかない））
	/// デフォルトボタンは、OK「閉じる」ボタン
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="opt"> ダイアログオプション </param>
	public static void RequestSimpleL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		string okText,
		DialogBase.Option opt
	)
	{
		Request(
			message, 
			layer, 
			opened, 
			closed, 
			closeButton, 
			okButton, 
			null, 
			okText, 
			null, 
			opt, 
			Dialog.SimpleL);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	public static void RequestConfirmL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton
	)
	{
		RequestConfirmL(message, layer, opened, closed, closeButton, okButton, cancelButton, null);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	public static void RequestConfirmL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText
	)
	{
		RequestConfirmL(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, null);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="cancelText"> （「キャンセル」用）ボタンの表示テキスト </param>
	public static void RequestConfirmL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText,
		string cancelText
	)
	{
		RequestConfirmL(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, cancelText, DialogBase.Option.None);
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// （「閉じる」ボタンと、「OK」、「キャンセル」ボタンがあるダイアログ）
	/// （デフォルトボタンは、OK「閉じる」キャンセルボタン）
	/// 主にエラー時のダイアログ表示に使われる
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="cancelText"> （「キャンセル」用）ボタンの表示テキスト </param>
	/// <param name="opt"> ダイアログオプション </param>
	public static void RequestConfirmL(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText,
		string cancelText,
		DialogBase.Option opt
	)
	{
		Request(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, cancelText, opt, Dialog.ConfirmL);
	}
	//------ ダイアログのデザインがlなもの ------------

	/// <summary>
	/// ダイアログを開くリクエスト
	/// </summary>
	/// <param name="message"> 表示するメッセージ </param>
	/// <param name="layer"> UI レイヤー </param>
	/// <param name="opened"> ダイアログが開いたときのイベント </param>
	/// <param name="closed"> ダイアログが閉じたときのイベント </param>
	/// <param name="closeButton"> 「閉じる」ボタンを押したときのイベント </param>
	/// <param name="okButton"> （「OK」用）ボタンを押したときのイベント </param>
	/// <param name="cancelButton"> 「キャンセル」ボタンを押したときのイベント </param>
	/// <param name="okText"> （「OK」用）ボタンの表示テキスト </param>
	/// <param name="cancelText"> （「キャンセル」用）ボタンの表示テキスト </param>
	/// <param name="opt"> ダイアログオプション </param>
	/// <param name="dialog"> ダイアログのタイプ </param>
	private static void Request(
		string message,
		string layer,
		System.Action opened,
		System.Action closed,
		System.Action closeButton,
		System.Action okButton,
		System.Action cancelButton,
		string okText,
		string cancelText,
		DialogBase.Option opt,
		Dialog dialog)
	{
		Request(new Data(message, layer, opened, closed, closeButton, okButton, cancelButton, okText, cancelText, opt, dialog));
	}

	/// <summary>
	/// ダイアログを開くリクエスト
	/// </summary>
	/// <param name="req"> データ構造 </param>
	private static void Request(Data req)
	{
		// エラー情報をキューに追加
		m_RequestQueue.Enqueue(req);

		// Requests made while a dialog is showing wait in the queue and are opened one at a time
		// from Closed.
		Open();
	}

	private static void Open()
	{
		// ダイアログが表示中の場合は処理しない
		if (m_Opened)
		{
			return;
		}

		// 表示するダイアログが無い場合は処理しない
		if (m_RequestQueue.Count <= 0)
		{
			return;
		}

		// エラー情報を取得、ダイアログを表示
		var req = m_RequestQueue.Dequeue();
		// Appended after the caller's closed delegate, so the caller's code runs before the next
		// queued dialog opens.
		req.closed += Closed;

		// ダイアログを表示
		if (req.dialog == Dialog.Simple)
		{
			SimpleDialog.Open(req.message, req.layer, req.opened, req.closed, req.closeButton, req.okButton, req.okText, req.option);
		}
		else if (req.dialog == Dialog.Confirm)
		{
			ConfirmDialog.Open(req.message, req.layer, req.opened, req.closed, req.closeButton, req.okButton, req.cancelButton, req.okText, req.cancelText, req.option);
		}
		else if (req.dialog == Dialog.SimpleL)
		{
			SimpleDialogL.Open(req.message, req.layer, req.opened, req.closed, req.closeButton, req.okButton, req.okText, req.option);
		}
		else if (req.dialog == Dialog.ConfirmL)
		{
			ConfirmDialogL.Open(req.message, req.layer, req.opened, req.closed, req.closeButton, req.okButton, req.cancelButton, req.okText, req.cancelText, req.option);
		}
		// Set unconditionally after the branch chain, so only Closed or Initialize can clear it.
		m_Opened = true;
	}

	private static void Closed()
	{
		m_Opened = false;

		// Chains to the next queued request, if any.
		Open();
	}

	private static void Initialize()
	{
		// Pending requests are dropped without their callbacks being run.
		m_RequestQueue.Clear();
		m_Opened = false;
	}
}
