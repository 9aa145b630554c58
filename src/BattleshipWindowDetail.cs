/*
 * Detail dialog for one battleship. Create instantiates the prefab inside the "battleship_detail"
 * UI group and fills labels and image from the data. Awake wires the window and OK button to
 * handlers that disable input and call CloseDelegate. When the window reports it closed,
 * ClosedWindow clears that UI group.
 */
using UnityEngine;
using System;

public class BattleshipWindowDetail : MonoBehaviour
{
	[SerializeField] private WindowBase		m_Window;					// Window
	[SerializeField] private UILabel		m_LabelName;				// 名前
	[SerializeField] private UILabel		m_LabelEndurance;			// 耐久力
	[SerializeField] private UILabel		m_LabelPower;				// 補給力
	[SerializeField] private UILabel		m_LabelSpeed;				// 移動力
	[SerializeField] private UILabel		m_LabelSearch;				// 索敵力

	[SerializeField] private UILabel		m_LabelSpace;				// 宇宙対応可否
	[SerializeField] private UILabel		m_LabelGround;				// 地上対応可否
	[SerializeField] private UILabel		m_LabelWater;				// 水中対応可否

	[SerializeField] private UILabel		m_LabelExplanation;			// 説明
	[SerializeField] private UITexture		m_Texture;					// 母艦画像
	[SerializeField] private UIEventListener m_EventOk;					// 出撃ボタン
	[SerializeField] private GameObject		m_LoadingObject;			// ロード表示オブジェクト

	public System.Action OpenedDelegate {get; set;}		// 画面が開いた時に呼び出すデリゲート
	public System.Action CloseDelegate {get; set;}		// 画面が閉じられた時に呼び出すデリゲート

	//////////////////////////////////////////////////////////////////
	void Awake()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = this.OpenedWindow;
		m_Window.ClosedDelegate = this.ClosedWindow;
		m_EventOk.onClick = OnClickOk;

	}

	//////////////////////////////////////////////////////////////////
	// 破棄
	void OnDestroy()
	{
		m_Window = null;
		m_LabelName = null;
		m_LabelEndurance = null;
		m_LabelPower = null;
		m_LabelSpeed = null;
		m_LabelSpace = null;
		m_LabelGround = null;
		m_LabelWater = null;
		m_LabelExplanation = null;
		m_Texture = null;
		m_EventOk = null;
	}
	
	//////////////////////////////////////////////////////////////////
	// 生成
	public static BattleshipWindowDetail Create(SSvBattleShipBaseData bs)
	{
		return Create(bs, 0);
	}
	/// <summary>
	/// BeginGroup and EndGroup bracket the instantiation so the dialog is registered under
	/// "battleship_detail", the group ClosedWindow later clears. The one-argument overload uses
	/// panel depth 0.
	/// </summary>
	public static BattleshipWindowDetail Create(SSvBattleShipBaseData bs, int panel_depth)
	{
		BattleshipWindowDetail win = null;

		UIManager.BeginGroup("battleship_detail");

		// ダイアログ生成
		win = UIManager.Instantiate("Assets/Resources/Prefabs/Battleship/battleship_detail.prefab", "ui_fore", UIAnchor.Side.Center, null, null, panel_depth).GetComponent<BattleshipWindowDetail>();

		// 初期化
		win.Initialize(bs);

		UIManager.EndGroup();

		return(win);
	}

	//////////////////////////////////////////////////////////////////
	// 初期化
	void Initialize(SSvBattleShipBaseData bs)
	{
		// 戦闘母艦名
		m_LabelName.text = bs.name;

		// 耐久力
		m_LabelEndurance.text = bs.hp_max.ToString();

		// 補給力(戦闘母艦の可動数)
		m_LabelPower.text = bs.move_limit.ToString();

		// ボーナスがあったら表示する
		if(PlayerContext.battleshipBonus.move_limit > 0)
		{
			// "[7fffff]" is a label colour tag, so the bonus part is drawn in its own colour after
			// the base value.
			m_LabelPower.text += "[7fffff]" + " + " + PlayerContext.battleshipBonus.move_limit;
		}

		// 移動力
		m_LabelSpeed.text = bs.move_speed.ToString();

		// ボーナスがあったら表示する
		if(PlayerContext.battleshipBonus.move_speed_m1000 > 0)
		{
			// The bonus is stored in thousandths of a percent. For example, speed 200 with
			// move_speed_m1000 of 10000 gives 200*10000*0.001*0.01 = 20, shown as "+ 20". The
			// result is floored.
			int value = Mathf.FloorToInt(bs.move_speed * PlayerContext.battleshipBonus.move_speed_m1000 * 0.001f * 0.01f);	// 少数点拡大の値を通常値に戻す * ０.0１して百分率に直す
			m_LabelSpeed.text += "[7fffff]" + " + " + value;
		}

		// 索敵力
		m_LabelSearch.text = bs.search_range.ToString();

		// ボーナスがあったら表示する
		if(PlayerContext.battleshipBonus.search_range > 0)
		{
			m_LabelSearch.text += "[7fffff]" + " + " + PlayerContext.battleshipBonus.search_range;
		}

		// 宇宙対応可否
		m_LabelSpace.text = (bs.enable_space == 0) ? "×" : "○";

		// 地上対応可否
		m_LabelGround.text = (bs.enable_ground == 0) ? "×" : "○";

		// 水中対応可否
		m_LabelWater.text = (bs.enable_water == 0) ? "×" : "○";
		
		// 説明文
		m_LabelExplanation.text = bs.desc;

		// 画像ロードが成功したら表示する
		System.Action completeCallback = delegate()
		{
			// The loading indicator stays visible until the texture load reports completion.
			m_LoadingObject.SetActive(false);
		};

		// The file name is built from the id, so battleship 12 loads "bs_12.png".
		TextureLoader.Set(m_Texture, TextureUtil.Path.BATTLESHIP, "bs_" + bs.id.ToString() + ".png", completeCallback);
		
	}

	//////////////////////////////////////////////////////////////////
	// 閉じられる時に呼ばれる
	void OnClickClose(GameObject go)
	{
		// The close button only disables input and notifies CloseDelegate; it does not call Close
		// on the window here.
		SystemFunction.DisableEvents(this.gameObject);
		
		if(CloseDelegate != null)
		{
			CloseDelegate();
		}
	}

	private void OpenedWindow(WindowBase win)
	{
		if(OpenedDelegate != null)
		{
			OpenedDelegate();
		}
	}

	private void ClosedWindow(WindowBase win)
	{	
		// UIManagerに登録したオブジェクトを削除
		UIManager.ClearGroup("battleship_detail");
	}

	//////////////////////////////////////////////////////////////////
	// 出撃ボタンが押された時に呼ばれる
	void OnClickOk(GameObject go)
	{
		// Input is disabled first so repeated clicks cannot run this again while the window
		// closes.
		SystemFunction.DisableEvents(this.gameObject);

		if(CloseDelegate != null)
		{
			CloseDelegate();
		}

		// Closing the window leads to ClosedWindow through the delegate set in Awake. The field is
		// nulled afterwards, so the window is not reached again from here.
		m_Window.Close();
		m_Window = null;

	}

}
