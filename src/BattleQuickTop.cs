/*
 * Drives the quick-battle lobby screen. It holds the latest room-list response in m_Response and
 * fills labels for rules, the player's record, rank and icon, the daily count, an optional banner,
 * and a scroll panel of rooms that LoadItem fills. Init(response) or Refresh must run before any
 * data shows; Refresh merges the non-null parts it gets into the held response, then rebuilds
 * everything through the private Init. Update ticks the daily countdown label once a second and
 * runs the reload cooldown that re-enables the reload button. Room rows reach Refresh,
 * ReloadButtonRefresh and ButtonReload through BattleQuickMain's TopView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleResultScript;

public class BattleQuickTop : MonoBehaviour
{
	// デフォルトのバナー画像
	private const string DEFAULT_BANNER = "mm_bnr_000000.png";

	// バナー.
	[SerializeField]
	private UITexture m_TexBanner;
	// バナーボタン
	[SerializeField]
	private UIEventListener m_BtnBanner;

	// 参加回数.
	[SerializeField]
	private UILabel m_TxtTotal;
	// 勝利数.
	[SerializeField]
	private UILabel m_TxtWin;
	// 敗北数.
	[SerializeField]
	private UILabel m_TxtLose;
	// 引分数.
	[SerializeField]
	private UILabel m_TxtDraw;
	// プレイヤー名ボタン
	[SerializeField]
	private UIEventListener m_BtnPlayerName;
	// プレイヤー名.
	[SerializeField]
	private UILabel m_TxtPlayerName;
	// プレイヤー軍階級.
	[SerializeField]
	private UILabel m_TxtWarRank;
	// プレイヤーアイコン.
	[SerializeField]
	private UITexture m_TexFaceIcon;
	// 本日の回数.
	[SerializeField]
	private UILabel m_TxtDailyPoint;
	// 解放までの残り時間.
	[SerializeField]
	private UILabel m_DailySurplus;
	// 使用成績表.
	[SerializeField]
	private UILabel m_TxtRange;
	// レートレンジ.
	[SerializeField]
	private UILabel m_TxtRank;
	// ご注意.
	[SerializeField]
	private UILabel m_TxtCaution;
	// バナーオブジェクト
	[SerializeField]
	private GameObject m_ObjBanner;

	// 戦績報告ボタン
	[SerializeField]
	private UIEventListener m_BtnReport;
	// ヘルプボタン
	[SerializeField]
	private UIEventListener m_BtnHelp;
	// 更新ボタン
	[SerializeField]
	private UIEventListener m_BtnReload;

	// リロードボタン
	[SerializeField]
	private UIButton m_ButtonReload;

	// 部屋.
	[SerializeField]
	private UIGrid m_GridRoom;
	/// <summary>
	/// Scroll panel holding the room rows; Init sets LoadItem as its ReplaceDelegate, and LoadItem
	/// fills each row on request.
	/// </summary>
	[SerializeField]
	private NGUIScrollPanel m_PanelRoom;

	// 経過時間.
	private float m_Delta;
	// 本日のカウントダウン.
	private long m_CountDown;
	// 再読込みカウントダウン
	private float m_ReloadCountDown;

	// レスポンスデータ.
	private BattleQuickRoomListResponse m_Response = null;

	/// <summary>
	/// Exposed so room rows can disable the reload button while their entry or cancel request runs.
	/// </summary>
	public UIButton ButtonReload
	{
		get
		{
			return this.m_ButtonReload;
		}
	}

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start ()
	{
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update ()
	{
		m_Delta += Time.deltaTime;
		if (m_Delta >= 1.0f)
		{
			// Subtracts rather than resets, so the extra time carries over: 0.98 + 0.05 gives
			// 1.03, one tick, and 0.03 kept. At most one tick happens per frame.
			m_Delta -= 1.0f;
			// Stops at 0, so the label never shows a negative time.
			if (m_CountDown > 0)
			{
				m_CountDown--;
				m_DailySurplus.text = TimeUtil.Time2String(m_CountDown, TimeUtil.TIME_TYPE.HHMMSS);
			}
		}

		if (m_ReloadCountDown > 0f)
		{
			m_ReloadCountDown -= Time.deltaTime;
			if (m_ReloadCountDown <= 0f)
			{
				// Clamped to exactly 0 because onClickReload allows a reload only when the value
				// equals 0f.
				m_ReloadCountDown = 0f;
				m_ButtonReload.isEnabled = true;
			}
		}
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy()
	{
		m_Response = null;
	}

	/// <summary>
	/// 初期処理.
	/// </summary>
	/// <param name="response">部屋一覧取得データ.</param>
	public void Init(BattleQuickRoomListResponse response)
	{
		this.m_Response = response;
		this.Init();
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Refresh(SSvBattleQuickInfo info, SSvBattleQuickPersonal personal, SSvBattleQuickRoom[] room_list)
	{
		// Null arguments keep the matching part of the previous response, so callers can pass only
		// what changed; the panel is cleared first because Init reloads it from room_list.
		this.m_PanelRoom.ClearItem();

		if (this.m_Response == null)
		{
			this.m_Response = new BattleQuickRoomListResponse();
		}

		if (info != null)
		{
			this.m_Response.info = info;
		}

		if (personal != null)
		{
			this.m_Response.personal = personal;
		}

		if (room_list != null)
		{
			this.m_Response.room_list = room_list;
		}

		this.Init();
	}

	/// <summary>
	/// リロードボタン初期化.
	/// </summary>
	public void ReloadButtonRefresh()
	{
		// Disables the button and restarts the cooldown from info.is_reload, read as seconds. With
		// is_reload at 0 the cooldown is 0, and Update does nothing to re-enable the button.
		this.m_ButtonReload.isEnabled = false;

		if (m_Response.info.is_reload > 0)
		{
			m_ReloadCountDown = m_Response.info.is_reload;
		}
		else
		{
			m_ReloadCountDown = 0f;
		}
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	private void Init()
	{
		// 戦績報告ボタン追加
		this.m_BtnReport.onClick = this.onClickReport;
		// Places the report and help buttons at the shared first and second slots from BgCommon.
		this.m_BtnReport.transform.localPosition = BgCommon.Trs1stBtn.localPosition;

		// ヘルプボタン追加
		this.m_BtnHelp.onClick = this.onClickHelp;
		this.m_BtnHelp.transform.localPosition = BgCommon.Trs2ndBtn.localPosition;

		// リロードボタン追加
		this.m_ButtonReload.isEnabled = false;
		// Starts disabled; Update enables it once the cooldown set further down runs out.
		this.m_BtnReload.onClick = this.onClickReload;

		// Handlers are attached before this check, so the buttons keep working even when no data
		// arrived.
		if (m_Response == null)
		{
			Debug.LogWarning("BattleQuickTop Init. response is nul.");
			return;
		}

		// 雑多な文言
		this.m_TxtRange.text = this.m_Response.info.matching_range;
		this.m_TxtRank.text = this.m_Response.info.matching_rank;
		this.m_TxtCaution.text = this.m_Response.info.caution;

		// 戦績情報
		this.m_TxtTotal.text = Localization.instance.Get("BATTLE_QUICK_TOTAL_BATTLE").Replace("[VALUE_01]", (this.m_Response.personal.win_num + this.m_Response.personal.lose_num + this.m_Response.personal.draw_num).ToString());
		this.m_TxtWin.text = Localization.instance.Get("BATTLE_QUICK_TOTAL_WIN").Replace("[VALUE_01]", this.m_Response.personal.win_num.ToString());
		this.m_TxtLose.text = Localization.instance.Get("BATTLE_QUICK_TOTAL_LOSE").Replace("[VALUE_01]", this.m_Response.personal.lose_num.ToString());
		this.m_TxtDraw.text = Localization.instance.Get("BATTLE_QUICK_TOTAL_DRAW").Replace("[VALUE_01]", this.m_Response.personal.draw_num.ToString());

		// プレイヤー情報
		this.m_TxtPlayerName.text = this.m_Response.personal.user_name;
		// The user id is kept on the button, and onClickProfile reads it back as an int.
		this.m_BtnPlayerName.parameter = this.m_Response.personal.user_id;
		this.m_BtnPlayerName.onClick = onClickProfile;
		this.m_TxtWarRank.text = Localization.instance.Get("BATTLE_QUICK_WAR_LEVEL").Replace("[VALUE_01]", this.m_Response.personal.rank.ToString());
		// The icon file name is the pic_id looked up for user_icon plus ".png".
		TextureLoader.Set(this.m_TexFaceIcon, TextureUtil.Path.PLAYER_ICON, DataContext.GetPlayerIcon(this.m_Response.personal.user_icon).pic_id + ".png");

		if (m_Response.info.is_reload > 0)
		{
			m_ReloadCountDown = m_Response.info.is_reload;
		}
		else
		{
			m_ReloadCountDown = 0f;
		}

		// マッチング
		this.m_TxtDailyPoint.text = this.m_Response.info.daily_point;
		// Seeds the countdown that Update lowers each second; the label is set at once so it is
		// correct before the first tick.
		this.m_CountDown = this.m_Response.info.daily_point_surplus_sec;
		this.m_DailySurplus.text = TimeUtil.Time2String(m_CountDown, TimeUtil.TIME_TYPE.HHMMSS);

		// BANNER表示.
		bool bannerFlag = false;
		// The banner collider starts off, so taps do nothing unless a link URL is present.
		this.m_BtnBanner.GetComponent<Collider>().enabled = false;

		if (m_Response.info.banner != null && !string.IsNullOrEmpty(m_Response.info.banner.id))
		{
			// バナー付ける.
			bannerFlag = true;

			// バナー画像設定
			TextureLoader.Set(this.m_TexBanner, TextureUtil.Path.MENU, m_Response.info.banner.id + ".png");

			// A banner whose image is set but whose url is empty is shown without reacting to
			// taps.
			if (m_Response.info.banner.url.Length > 0)
			{
				// リンク先がセットされている
				this.m_BtnBanner.GetComponent<Collider>().enabled = true;

				// ボタンメソッド生成
				m_BtnBanner.onClick = delegate (GameObject go) {
					string path = String.Empty;
					// Type 1 builds commonURL + url + ".do", plus "?" and field when field is set:
					// url "a" with field "b=1" gives commonURL + "a.do?b=1". Any other type uses
					// noticeWebURL + url.
					if (m_Response.info.banner.banner_url_type == 1)
					{
						path = NetworkContext.commonURL + m_Response.info.banner.url + ".do";
						if (!string.IsNullOrEmpty(m_Response.info.banner.field))
						{
							path = path + "?" + m_Response.info.banner.field;
						}
					}
					else
					{
						path = NetworkContext.noticeWebURL + m_Response.info.banner.url;
					}

					// The screen hides while the web view is open, and the web view's callback
					// shows it again.
					CommonWebView.Create(path, string.Empty, "overlay", delegate () { gameObject.SetActive(true); });
					gameObject.SetActive(false);
				};
			}
		}

		// The whole banner object is hidden when no banner id came in.
		m_ObjBanner.SetActive(bannerFlag);

		// 部屋一覧
		this.m_PanelRoom.ReplaceDelegate = this.LoadItem;
		// The panel starts at the first room whose view_state is not 2. If every room is 2 or the
		// list is empty, it starts at 0.
		int idx = 0;
		for (int i = 0, l = m_Response.room_list.Length; i < l; i++)
		{
			if (m_Response.room_list[i].view_state != 2)
			{
				idx = i;
				break;
			}
		}

		// Asks the panel for one row per room, starting at idx; each row then comes back through
		// LoadItem.
		this.m_PanelRoom.StartLoad(this.m_Response.room_list.Length, idx);
	}

	/// <summary>
	/// 更新ボタン押下時のコールバック.
	/// </summary>
	/// <param name="go"></param>
	private void onClickReload(GameObject go)
	{
		// マッチング一覧リロード可能
		if (m_Response != null && m_Response.info.is_reload > 0 && m_ReloadCountDown == 0f &&
			 SingletonBase<BattleQuickMain>.Instance.Connector != null && !SingletonBase<BattleQuickMain>.Instance.Connector.IsConnecting)
		{
			// リロードボタン制御
			this.m_ButtonReload.isEnabled = false;

			// 押下禁止
			SystemFunction.DisableEvents(this.gameObject, true);

			// Connector取得
			SingletonBase<BattleQuickMain>.Instance.Connector.RequestBattleQuickRoomList
			(
				(bool success) =>
				{
					// On success the screen is rebuilt from the connector's stored response. Input
					// is unlocked in every case.
					if (success)
					{
						// Refresh runs Init again, which disables the reload button and restarts
						// the cooldown from the new is_reload.
						this.Refresh(
									SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickRoomListResponse.info,
									SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickRoomListResponse.personal,
									SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickRoomListResponse.room_list);
					}

					// 禁止解除
					SystemFunction.EnableEvents(this.gameObject, true);
				}
			);
		}
	}

	/// <summary>ヘルプボタン押下時の処理.</summary>
	private void onClickHelp(GameObject go)
	{
		// Does nothing while a HelpMain already exists, so help opens only once.
		if (SingletonBase<HelpMain>.Instance != null)
		{
			return;
		}

		// Loads the help scene additively and points it at the folder from GetHelpUrl(1).
		SceneManager.LoadAdditive("help").GetComponent<HelpMain>().SetFolderName = DataContext.GetHelpUrl(1);
	}

	/// <summary>
	/// 戦友ボタン押下時の処理.
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickProfile(GameObject go)
	{
		List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
		// The parameter is the user_id stored in Init; it is cast to int for the profile scene.
		args.Add(new KeyValuePair<string, object>("user_id", (int)go.GetComponent<UIEventListener>().parameter));
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, args.ToArray());
	}

	/// <summary>
	/// 戦績報告ボタン押下時コールバック.
	/// </summary>
	/// <param name="go"></param>
	private void onClickReport(GameObject go)
	{
		List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
		// Opens the report scene on its QUICK tab.
		args.Add(new KeyValuePair<string, object>("tab", ReportMain.ReportTab.QUICK));
		SceneManager.ChangeScene("report", SceneManager.Type.Object, true, args.ToArray());
	}

	/// <summary>
	/// リスト項目生成処理.
	/// </summary>
	/// <param name="src"></param>
	/// <param name="dst"></param>
	/// <param name="go"></param>
	private void LoadItem(int src, int dst, GameObject go)
	{
		// dst is an index into room_list. When it is out of range, or the item is not a room, the
		// row is left unchanged.
		System.Object item = null;

		// リスト内からアイテム取得.
		if (dst < this.m_Response.room_list.Length)
		{
			item = this.m_Response.room_list[dst];
		}

		if (item != null && item is SSvBattleQuickRoom)
		{
			// アイテム挿入
			go.GetComponentInChildren<BattleQuickTopRoomList>().Setup((SSvBattleQuickRoom)item);
		}
	}
}
