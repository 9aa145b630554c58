using System;
using UnityEngine;

/// <summary>
/// シンプルダイアログLarge。フッター表示のシンプルダイアログ
/// 使用例：ConfirmDialogL
/// </summary>
public class DialogBaseL : DialogBase
{
	//
	// 関数
	//
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public new static GameObject Open(string message, string layer)
	{
		// Because these overloads are declared with new, each one calls the DialogBaseL chain, so
		// every path reaches the large prefab below.
		return Open(message, layer, null);
	}
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public new static GameObject Open(string message, string layer, System.Action openedDelegate)
	{
		return Open(message, layer, openedDelegate, null);
	}
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public new static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, null);
	}
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <param name="closeButtonDelegate">閉じるボタンのクリックイベント</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public new static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, Option.None);
	}

	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <param name="closeButtonDelegate">閉じるボタンのクリックイベント</param>
	/// <param name="opt">オプション指定（オプションを指定した場合はビットマスクで指定してください)</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public new static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, Option opt)
	{

		// The static depth and dialog tables are inherited from DialogBase. Large and normal
		// dialogs on the same layer therefore share one depth sequence.
		int depth = CurrentDepth(layer);
		// ダイアログのインスタンスを生成
		GameObject base_dlg = UIManager.Instantiate (
			"Assets/Resources/Prefabs/System/dialog_base_l.prefab", 
			layer, 
			UIAnchor.Side.Center,
			null,
			null,
			depth
		);

		if (base_dlg != null)
		{
			// 前後関係を守るため、既存のUIを貫通してコライダーを作成。
			// その作成した表示UIのコライダーを調整
			SetColliderCenterZ(base_dlg, depth);

			// ダイアログの初期化設定
			base_dlg.GetComponent<DialogBaseL>().Set (
				message, 
				openedDelegate, 
				closedDelegate,
				closeButtonDelegate,
				opt,
				layer
			);
		}

		return base_dlg;

	}
}
