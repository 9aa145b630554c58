/*
 * Drives the main simulation screen's heads-up display. It animates the three resource counters
 * toward server values, shows timed resource popups, builds the row of news icons and the ordered
 * column of quest icons, and slides eight screen areas in and out. Unity calls Start, which wraps
 * Process in a Procedure, and Update then runs CalcStatus followed by CalcPopup every frame. The
 * PlayerContext update delegates, subscribed in OnSingletonAwake, feed new resource, news and
 * quest data into ApplyResource, UpdateNews and UpdateQuest. Each area keeps a hide counter so
 * that nested hide and show calls balance, plus a shown flag set when its slide-in finishes and a
 * flag recording whether its input events are enabled. Create builds or reuses the panel and then
 * calls Reload, which resets handlers, lists and counters for the given SimMain.UI state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// メイン画面UIクラス.
/// </summary>
public class SimMainUI : SingletonBase<SimMainUI>
{
	/// <summary>
	/// Seconds that ApplyResource gives the counters to count from the shown value to a new server
	/// value.
	/// </summary>
	private const float DEFAULT_STATUS_UPDATE_TIME = 1f;        // ダイアログのデフォルトの更新時間.
	/// <summary>
	/// Seconds a resource popup stays up; CalcPopup counts m_PopupTimer down from this, and
	/// clicking the same resource again resets it.
	/// </summary>
	private const float POPUP_TIME = 3f;                        // ポップアップの表示時間.
	/// <summary>
	/// CreateNews stops placing icons once this many have been placed, so extra categories in
	/// m_NewsList get no icon.
	/// </summary>
	private const int NEWS_ICON_MAX = 6;                        // 表示するニュースアイコンの最大個数.
	/// <summary>
	/// Horizontal step between news icons; icon n sits at x = -n * 80, so the row grows leftward
	/// from the root.
	/// </summary>
	private const float NEWS_ICON_DISTANCE = 80.0f;             // ニュースアイコンの間隔距離.
	/// <summary>
	/// Added to the running delay for each placed news icon, so the first gets 0.2, the second 0.4,
	/// and so on.
	/// </summary>
	private const float NEWS_ICON_APPEAR_DELAY_TIME = 0.2f;     // ニュースアイコンの表示遅延時間.
	/// <summary>
	/// Vertical step between quest icons; slot n sits 68 * n below the root, and icons shift by
	/// this amount when one is inserted or removed.
	/// </summary>
	private const float QUEST_ICON_DISTANCE = 68.0f;            // クエストボードアイコンの間隔距離.
	private const int QUEST_ICON_MAX = 3;                       // 表示するクエストメインアイコンの最大個数.

	/// <summary>
	/// Priorities passed to the create delegate in UpdateQuest, numbered 0 to 4 in declaration
	/// order; a lower number is placed higher in the quest column.
	/// </summary>
	public enum QuestOrder
	{
		Event,
		Main,
		Farming,
		Strategy,
		Action
	}

	/// <summary>
	/// リソース.
	/// </summary>
	public class Resource
	{
		/// <summary>
		/// ステータスインデックス.
		/// </summary>
		public enum Index
		{
			cp,
			dp,
			coin,
			iron,
			oil,
			capacity,
			/// <summary>
			/// max is the number of real entries (six). It sizes every value and timer array and is
			/// the length Copy copies, so a new index must go before it.
			/// </summary>
			max,
		}

		/// <summary>
		/// ステータス.
		/// </summary>
		public class Status
		{
			/// <summary>
			/// One int per Index entry, holding the full set of values for one snapshot (start,
			/// displayed or target).
			/// </summary>
			public int[] value = new int[(int)Index.max];

			/// <summary>
			/// Copies a server snapshot, clamping coin, iron and oil to mat_capa while cp and dp
			/// are taken as they are. For example, coin 1200 with mat_capa 1000 stores 1000, and
			/// capacity itself is stored last for SetStatusLabel's gauges.
			/// </summary>
			public void Set(SSvResourceInfo res)
			{
				value[(int)Index.cp] = res.cp;
				value[(int)Index.dp] = res.dp;
				value[(int)Index.coin] = res.coin;
				if (value[(int)Index.coin] > res.mat_capa) {
					value[(int)Index.coin] = res.mat_capa;
				}
				value[(int)Index.iron] = res.iron;
				if (value[(int)Index.iron] > res.mat_capa) {
					value[(int)Index.iron] = res.mat_capa;
				}
				value[(int)Index.oil] = res.oil;
				if (value[(int)Index.oil] > res.mat_capa) {
					value[(int)Index.oil] = res.mat_capa;
				}
				value[(int)Index.capacity] = res.mat_capa;
			}

			/// <summary>
			/// Overwrites this snapshot with res entry by entry; the two objects keep separate
			/// arrays, so later changes to one do not affect the other.
			/// </summary>
			public void Copy(Status res)
			{
				Array.Copy(res.value, this.value, (int)Index.max);
			}
		};

		/// <summary>
		/// ステータス時間.
		/// </summary>
		public class Timer
		{
			/// <summary>
			/// cur holds the seconds left in each index's count-up and dst holds that count-up's
			/// full length; both are zero when the index is idle, and Resource.Update divides cur
			/// by dst.
			/// </summary>
			public float[] cur = new float[(int)Index.max];
			public float[] dst = new float[(int)Index.max];

			/// <summary>
			/// Starts a countdown only for indices whose target differs from the start value;
			/// indices that match keep whatever remaining time they already had.
			/// </summary>
			public void Set(Status src, Status dst, float time)
			{
				for (int i = 0; i < src.value.Length; i++) {
					if (dst.value[i] != src.value[i]) {
						cur[i] = time;
						this.dst[i] = time;
					}
				}
			}
		}

		/// <summary>
		/// src is where the current count-up began, cur is what the labels show this frame, and dst
		/// is the value being counted toward.
		/// </summary>
		public Status src = new Status();
		public Status cur = new Status();
		public Status dst = new Status();
		public Timer time = new Timer();

		/// <summary>
		/// 更新処理.
		/// </summary>
		/// <param name="delta_time">Delta time.</param>
		public void Update(float delta_time)
		{
			// Advances every running count-up by delta_time and interpolates the shown value. For
			// src 100, dst 200 and a 1 s timer, after 0.25 s the remaining time is 0.75, t = 0.25
			// and cur = 100 + ceil(25) = 125.
			for (int i = 0; i < src.value.Length; i++) {
				if (time.cur[i] > 0) {
					time.cur[i] -= delta_time;
					// When the countdown runs out, the value snaps exactly to dst and both timers
					// are zeroed so the index goes idle.
					if (time.cur[i] <= 0) {
						cur.value[i] = dst.value[i];
						time.cur[i] = 0;
						time.dst[i] = 0;
					} else {
						// t is the fraction of the time already spent: 0 at the start and
						// approaching 1 near the end.
						float t = 1f - (time.cur[i] / time.dst[i]);
						// Rounding up with CeilToInt makes a rising value reach dst no later than
						// the timer does.
						cur.value[i] = src.value[i] + Mathf.CeilToInt((dst.value[i] - src.value[i]) * t);
						// Once rounding has already reached the target, the countdown is cleared
						// early so later frames skip this index.
						if (cur.value[i] == dst.value[i]) {
							time.cur[i] = 0;
							time.dst[i] = 0;
						}
					}
				}
			}
		}
	};

	/// <summary>
	/// Tracks which resource popup is currently showing; None means CalcPopup does nothing and no
	/// popup timer runs.
	/// </summary>
	public enum Popup
	{
		None,
		Capital,
		Metal,
		Oil
	}

	/// <summary>
	/// Invoked after a successful reward claim from the quest detail dialog, before that dialog
	/// closes; OnSingletonDestroy sets it back to null.
	/// </summary>
	public Action onGetReward;
	/// <summary>
	/// 自軍アイコン.
	/// </summary>
	[SerializeField]
	private UITexture m_TexturePlayer = null;		// Player Icon texture.
	/// <summary>
	/// 軍資金
	/// </summary>
	[SerializeField]
	private UILabel m_LabelCapital = null;
	/// <summary>
	/// 資材
	/// </summary>
	[SerializeField]
	private UILabel m_LabelMetal = null;
	/// <summary>
	/// 燃料
	/// </summary>
	[SerializeField]
	private UILabel m_LabelOil = null;
	/// <summary>
	/// CP報酬増
	/// </summary>
	[SerializeField]
	private GameObject m_CpBonusCapitalObject = null;
	/// <summary>
	/// 資材増
	/// </summary>
	[SerializeField]
	private GameObject m_CpBonusMetalObject = null;
	/// <summary>
	/// 燃料増
	/// </summary>
	[SerializeField]
	private GameObject m_CpBonusOilObject = null;
	/// <summary>
	/// 軍資金ゲージ.
	/// </summary>
	[SerializeField]
	private UISlider m_SliderCapital = null;
	/// <summary>
	/// 資材ゲージ.
	/// </summary>
	[SerializeField]
	private UISlider m_SliderMetal = null;
	/// <summary>
	/// 燃料ゲージ.
	/// </summary>
	[SerializeField]
	private UISlider m_SliderOil = null;
	/// <summary>
	/// 上アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimTop = null;
	/// <summary>
	/// 左上アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimTopLeft = null;
	/// <summary>
	/// 右上アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimTopRight = null;
	/// <summary>
	/// 左下アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimBottomLeft = null;
	/// <summary>
	/// 右アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimRight = null;
	/// <summary>
	/// 左アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimLeft = null;
	/// <summary>
	/// 右上アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimNews = null;
	/// <summary>
	/// 右上アニメーション.
	/// </summary>
	[SerializeField]
	private Animation m_AnimQuest = null;
	/// <summary>
	/// 軍資金ポップアップ.
	/// </summary>
	[SerializeField]
	private GameObject m_CapitalPopupObject = null;			// 親ゲームオブジェクト.
	/// <summary>
	/// Capital popup pieces: two labels filled each frame by CalcPopup and three alpha tweens
	/// played forward to show and reversed by PopupFadeout to hide.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelCapitalPopup = null;				// 数値ラベル.
	[SerializeField]
	private UILabel m_LabelCapitalPopupHour = null;			// 時間当たりの数値ラベル.
	[SerializeField]
	private TweenAlpha m_TweenAlphaCapitalPopupSprite = null;	// スプライトのTweenAlpha.
	[SerializeField]
	private TweenAlpha m_TweenAlphaCapitalPopupLabel = null;	// 数値ラベルのTweenAlpha.
	[SerializeField]
	private TweenAlpha m_TweenAlphaCapitalPopupHourLabel = null;	// 時間当たりの数値ラベルのTweenAlpha.
	/// <summary>
	/// 資材ポップアップ.
	/// </summary>
	[SerializeField]
	private GameObject m_MetalPopupObject = null;
	[SerializeField]
	private UILabel m_LabelMetalPopup = null;
	[SerializeField]
	private UILabel m_LabelMetalPopupHour = null;
	[SerializeField]
	private TweenAlpha m_TweenAlphaMetalPopupSprite = null;
	[SerializeField]
	private TweenAlpha m_TweenAlphaMetalPopupLabel = null;
	[SerializeField]
	private TweenAlpha m_TweenAlphaMetalPopupHourLabel = null;
	/// <summary>
	/// 燃料ポップアップ.
	/// </summary>
	[SerializeField]
	private GameObject m_OilPopupObject = null;
	[SerializeField]
	private UILabel m_LabelOilPopup = null;
	[SerializeField]
	private UILabel m_LabelOilPopupHour = null;
	[SerializeField]
	private TweenAlpha m_TweenAlphaOilPopupSprite = null;
	[SerializeField]
	private TweenAlpha m_TweenAlphaOilPopupLabel = null;
	[SerializeField]
	private TweenAlpha m_TweenAlphaOilPopupHourLabel = null;

	/// <summary>
	/// 軍資金受け取りエフェクト.
	/// </summary>
	[SerializeField]
	private TweenAlpha m_TweenIconCapital = null;
	/// <summary>
	/// 資材受け取りエフェクト.
	/// </summary>
	[SerializeField]
	private TweenAlpha m_TweenIconMetal = null;
	/// <summary>
	/// 資源受け取りエフェクト.
	/// </summary>
	[SerializeField]
	private TweenAlpha m_TweenIconOil = null;
	/// <summary>
	/// ビンゴアイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_BingoObject = null;
	// 拠点アイコン.
	/// <summary>
	/// 戦略シーン左用、拠点アイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_AncLeftStrategyObject = null;
	/// <summary>
	/// 戦略シーン右用、拠点アイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_AncRightStrategyObject = null;
	/// <summary>
	/// 農場作成シーン用、拠点アイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_AncRightFarmingObject = null;
	/// <summary>
	/// 農場シーン用、拠点アイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_AncLeftFarmingObject = null;
	/// <summary>
	/// 戦時中、拠点アイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_WarObject = null;
	/// <summary>
	/// 上ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_TopObject = null;
	/// <summary>
	/// 左上ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_TopLeftObject = null;
	/// <summary>
	/// 右上ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_TopRightObject = null;
	/// <summary>
	/// 左下ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_BottomLeftObject = null;
	/// <summary>
	/// 右ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_RightObject = null;
	/// <summary>
	/// 下右ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_NewsObject = null;
	/// <summary>
	/// 受注ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_QuestObject = null;
	/// <summary>
	/// 左ゲームオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_LeftObject = null;

	/// <summary>
	/// 報酬ニュース発生ルート.
	/// </summary>
	[SerializeField]
	private Transform m_NewsIconRoot = null;
	/// <summary>
	/// クエストアイコン発生ルート.
	/// </summary>
	[SerializeField]
	private Transform m_QuestIconRoot = null;
	/// <summary>
	/// クエストマークアイコン.
	/// </summary>
	[SerializeField]
	private Transform m_QuestIconMarkTransform = null;
	/// <summary>
	/// 連撃ゲージ.
	/// </summary>
	[SerializeField]
	private Transform m_ComboGaugeTransform = null;

	/// <summary>
	/// 軍資金UIイベント.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventCapital = null;
	/// <summary>
	/// 資材UIイベント.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventMetal = null;
	/// <summary>
	/// 燃料UIイベント.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventOil = null;
	/// <summary>
	/// プロフィールUIイベント.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventProfile = null;
	/// <summary>
	/// プロフィールサブUIイベント.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventProfileSub = null;

	/// <summary>
	/// NGUIウィジェッットスイッチ（軍資金）.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchCapital = null;
	/// <summary>
	/// NGUIウィジェッットスイッチ（資材）.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchMetal = null;
	/// <summary>
	/// NGUIウィジェッットスイッチ（燃料）.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchOil = null;
	/// <summary>
	/// 農場作成ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchFarmBuild = null;
	/// <summary>
	/// 農場CP作成ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchFarmBuildCp = null;
	/// <summary>
	/// 農場一覧ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchFarmBuildList = null;
	/// <summary>
	/// 収穫ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchFarmHarvest = null;
	/// <summary>
	/// 召喚ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchWarNpc = null;
	/// <summary>
	/// ミニマップボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchWarMinimap = null;
	/// <summary>
	/// プロフィールボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchProfile = null;
	/// <summary>
	/// プロフィールサブボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchProfileSub = null;
	/// <summary>
	/// 帰還リストボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchReturn = null;
	/// <summary>
	/// クエストボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchQuest = null;
	/// <summary>
	/// 出撃ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchSortie = null;
	/// <summary>
	/// ショートカットリストボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchShortcut = null;
	/// <summary>
	/// 戦況ボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchSituation = null;
	/// <summary>
	/// ビンゴボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchBingo = null;
	/// <summary>
	/// 指令慰労リストボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchAssign = null;
	/// <summary>
	/// 警報リストボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchAlert = null;
	/// <summary>
	/// 決闘リストボタン.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchDuel = null;
	/// <summary>
	/// 農場新着アイコン.
	/// </summary>
	[SerializeField]
	private GameObject m_FarmBuildNewObject = null;
	/// <summary>
	/// ミニマップスプライト.
	/// </summary>
	[SerializeField]
	private UISprite m_SpriteWarMinimap = null;

	/// <summary>
	/// シミュレーションタイマー.
	/// </summary>
	[SerializeField]
	private SimTimer m_SimTimer = null;
	/// <summary>
	/// リソース減算している値を保持する.
	/// </summary>
	private SSvResourceInfo m_ResourcePrev = null;
	/// <summary>
	/// リソース.
	/// </summary>
	private Resource m_Resource = new Resource();
	/// <summary>
	/// ポップアップタイマー.
	/// </summary>
	private float m_PopupTimer = 0f;
	/// <summary>
	/// 現在表示中のポップアップ.
	/// </summary>
	private Popup m_Popup = Popup.None;
	/// <summary>
	/// ニュースリスト.
	/// </summary>
	private BetterList<sbyte> m_NewsList = new BetterList<sbyte>(16);

	/// <summary>
	/// クエストリスト.
	/// </summary>
	private List<SimQuestIcon> m_QuestList = new List<SimQuestIcon>();

	/// <summary>
	/// Id of the player icon texture last loaded, so ApplyResource reloads the texture only when
	/// the id changes.
	/// </summary>
	private int m_PlayerIcon;
	/// <summary>
	/// 軍資金 (UP).
	/// </summary>
	private int m_HideTop;
	/// <summary>
	/// 左上 (UP).
	/// </summary>
	private int m_HideTopLeft;
	/// <summary>
	/// 右上 (UP).
	/// </summary>
	private int m_HideTopRight;
	/// <summary>
	/// 左下 (SIDE).
	/// </summary>
	private int m_HideBottomLeft;
	/// <summary>
	/// 右 (SIDE).
	/// </summary>
	private int m_HideRight;
	/// <summary>
	/// 右上.
	/// </summary>
	private int m_HideNews;
	/// <summary>
	/// 右上.
	/// </summary>
	private int m_HideQuest;
	/// <summary>
	/// 左 (SIDE).
	/// </summary>
	private int m_HideLeft;

	/// <summary>
	/// Shown flags: set true when a slide-in animation finishes or when Reload runs, and false as
	/// soon as a slide-out starts. The separate m_Hide counters above decide whether an area should
	/// be hidden.
	/// </summary>
	private bool m_ShowedTop;
	private bool m_ShowedTopLeft;
	private bool m_ShowedTopRight;
	private bool m_ShowedBottomLeft;
	private bool m_ShowedRight;
	private bool m_ShowedNews;
	private bool m_ShowedQuest;
	private bool m_ShowedLeft;

	/// <summary>
	/// Optional callbacks run from the Slidein and Slideout handlers once each area's animation has
	/// finished; null means nothing is called.
	/// </summary>
	private System.Action m_SlideinTopDelegate = null;
	private System.Action m_SlideinTopLeftDelegate = null;
	private System.Action m_SlideinTopRightDelegate = null;
	private System.Action m_SlideinBottomLeftDelegate = null;
	private System.Action m_SlideinRightDelegate = null;
	private System.Action m_SlideinNewsDelegate = null;
	private System.Action m_SlideinQuestDelegate = null;
	private System.Action m_SlideinLeftDelegate = null;
	private System.Action m_SlideoutTopDelegate = null;
	private System.Action m_SlideoutTopLeftDelegate = null;
	private System.Action m_SlideoutTopRightDelegate = null;
	private System.Action m_SlideoutBottomLeftDelegate = null;
	private System.Action m_SlideoutRightDelegate = null;
	private System.Action m_SlideoutNewsDelegate = null;
	private System.Action m_SlideoutQuestDelegate = null;
	private System.Action m_SlideoutLeftDelegate = null;

	/// <summary>
	/// Record whether each area's widgets currently accept input, so repeated Enable and Disable
	/// calls reach SystemFunction only on a real change.
	/// </summary>
	private bool m_EnableTopEvents = true;
	private bool m_EnableTopLeftEvents = true;
	private bool m_EnableTopRightEvents = true;
	private bool m_EnableBottomLeftEvents = true;
	private bool m_EnableRightEvents = true;
	private bool m_EnableNewsEvents = true;
	private bool m_EnableQuestEvents = true;
	private bool m_EnableLeftEvents = true;

	/// <summary>
	/// Wraps Process; created in Start and run each frame by Update.
	/// </summary>
	private Procedure m_Proc = null;

	/// <summary>
	/// The castle recovery request in flight, kept so OnSingletonDestroy can abort it; the request
	/// callbacks set it back to null when they finish.
	/// </summary>
	private ServerWebRequest m_CurrentWebRequest = null;

	/// <summary>
	/// Invoked when the castle recovery result dialog is acknowledged.
	/// </summary>
	private System.Action m_CastleRecoveryDelegate;

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed top.
	/// </summary>
	/// <value><c>true</c> if showed top; otherwise, <c>false</c>.</value>
	public bool ShowedTop {
		get {
			// True once the area has finished sliding in, or has been reset by Reload; false from
			// the moment a slide-out begins.
			return m_ShowedTop;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed top left.
	/// </summary>
	/// <value><c>true</c> if showed top left; otherwise, <c>false</c>.</value>
	public bool ShowedTopLeft {
		get {
			return m_ShowedTopLeft;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed top right.
	/// </summary>
	/// <value><c>true</c> if showed top right; otherwise, <c>false</c>.</value>
	public bool ShowedTopRight {
		get {
			return m_ShowedTopRight;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed bottom left.
	/// </summary>
	/// <value><c>true</c> if showed bottom left; otherwise, <c>false</c>.</value>
	public bool ShowedBottomLeft {
		get {
			return m_ShowedBottomLeft;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed right.
	/// </summary>
	/// <value><c>true</c> if showed right; otherwise, <c>false</c>.</value>
	public bool ShowedRight {
		get {
			return m_ShowedRight;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed news.
	/// </summary>
	/// <value><c>true</c> if showed news; otherwise, <c>false</c>.</value>
	public bool ShowedNews {
		get {
			return m_ShowedNews;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed quest.
	/// </summary>
	/// <value><c>true</c> if showed quest; otherwise, <c>false</c>.</value>
	public bool ShowedQuest {
		get {
			return m_ShowedQuest;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> showed left.
	/// </summary>
	/// <value><c>true</c> if showed left; otherwise, <c>false</c>.</value>
	public bool ShowedLeft {
		get {
			return m_ShowedLeft;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="SimMainUI"/> is hide.
	/// </summary>
	/// <value><c>true</c> if hide; otherwise, <c>false</c>.</value>
	public bool IsHide {
		get {
			// True while any area has a non-zero hide counter, whether or not its animation has
			// finished.
			if (m_HideTop > 0
				 || m_HideTopLeft > 0
				 || m_HideTopRight > 0
				 || m_HideBottomLeft > 0
				 || m_HideRight > 0
				 || m_HideNews > 0
				 || m_HideQuest > 0
				 || m_HideLeft > 0) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Gets the sim timer.
	/// </summary>
	/// <value>The sim timer.</value>
	public SimTimer SimTimer {
		get {
			return m_SimTimer;
		}
	}

	/// <summary>
	/// 軍資金エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinTopDelegate {
		get {
			return m_SlideinTopDelegate;
		}
		set {
			m_SlideinTopDelegate = value;
		}
	}

	/// <summary>
	/// 左上エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinTopLeftDelegate {
		get {
			return m_SlideinTopLeftDelegate;
		}
		set {
			m_SlideinTopLeftDelegate = value;
		}
	}

	/// <summary>
	/// 右上エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinTopRightDelegate {
		get {
			return m_SlideinTopRightDelegate;
		}
		set {
			m_SlideinTopRightDelegate = value;
		}
	}

	/// <summary>
	/// 左下エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinBottomLeftDelegate {
		get {
			return m_SlideinBottomLeftDelegate;
		}
		set {
			m_SlideinBottomLeftDelegate = value;
		}
	}

	/// <summary>
	/// 右エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinRightDelegate {
		get {
			return m_SlideinRightDelegate;
		}
		set {
			m_SlideinRightDelegate = value;
		}
	}

	/// <summary>
	/// ニュースエリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinNewsDelegate {
		get {
			return m_SlideinNewsDelegate;
		}
		set {
			m_SlideinNewsDelegate = value;
		}
	}

	/// <summary>
	/// 受注エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinQuestDelegate {
		get {
			return m_SlideinQuestDelegate;
		}
		set {
			m_SlideinQuestDelegate = value;
		}
	}

	/// <summary>
	/// 左エリアがスライドインしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideinLeftDelegate {
		get {
			return m_SlideinLeftDelegate;
		}
		set {
			m_SlideinLeftDelegate = value;
		}
	}

	/// <summary>
	/// 軍資金エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutTopDelegate {
		get {
			return m_SlideoutTopDelegate;
		}
		set {
			m_SlideoutTopDelegate = value;
		}
	}

	/// <summary>
	/// 左上エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutTopLeftDelegate {
		get {
			return m_SlideoutTopLeftDelegate;
		}
		set {
			m_SlideoutTopLeftDelegate = value;
		}
	}

	/// <summary>
	/// 右上エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutTopRightDelegate {
		get {
			return m_SlideoutTopRightDelegate;
		}
		set {
			m_SlideoutTopRightDelegate = value;
		}
	}

	/// <summary>
	/// 左下エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutBottomLeftDelegate {
		get {
			return m_SlideoutBottomLeftDelegate;
		}
		set {
			m_SlideoutBottomLeftDelegate = value;
		}
	}

	/// <summary>
	/// 右エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutRightDelegate {
		get {
			return m_SlideoutRightDelegate;
		}
		set {
			m_SlideoutRightDelegate = value;
		}
	}

	/// <summary>
	/// ニュースエリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutNewsDelegate {
		get {
			return m_SlideoutNewsDelegate;
		}
		set {
			m_SlideoutNewsDelegate = value;
		}
	}

	/// <summary>
	/// 受注エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutQuestDelegate {
		get {
			return m_SlideoutQuestDelegate;
		}
		set {
			m_SlideoutQuestDelegate = value;
		}
	}

	/// <summary>
	/// 左エリアがスライドアウトしたときに呼ばれるデリゲート.
	/// </summary>
	/// <value>デリゲート.</value>
	public System.Action SlideoutLeftDelegate {
		get {
			return m_SlideoutLeftDelegate;
		}
		set {
			m_SlideoutLeftDelegate = value;
		}
	}

	/// <summary>
	/// 戦略シーン左用拠点アイコン.
	/// </summary>
	/// <value>ゲームオブジェクト.</value>
	public GameObject AncLeftStrategyObject {
		get {
			return m_AncLeftStrategyObject;
		}
	}

	/// <summary>
	/// 戦略シーン右用拠点アイコン.
	/// </summary>
	/// <value>ゲームオブジェクト.</value>
	public GameObject AncRightStrategyObject {
		get {
			return m_AncRightStrategyObject;
		}
	}

	/// <summary>
	/// 農場作成シーン用拠点アイコン.
	/// </summary>
	/// <value>ゲームオブジェクト.</value>
	public GameObject AncRightFarmingObject {
		get {
			return m_AncRightFarmingObject;
		}
	}

	/// <summary>
	/// 農場シーン用拠点アイコン.
	/// </summary>
	/// <value>ゲームオブジェクト.</value>
	public GameObject AncLeftFarmingObject {
		get {
			return m_AncLeftFarmingObject;
		}
	}

	/// <summary>
	/// 戦時中拠点アイコン.
	/// </summary>
	/// <value>ゲームオブジェクト.</value>
	public GameObject WarObject {
		get {
			return m_WarObject;
		}
	}

	/// <summary>
	/// クエストアイコン.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformQuestIcon {
		get {
			return m_QuestIconRoot;
		}
	}

	/// <summary>
	/// クエストマークアイコン.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformQuestMark {
		get {
			return m_QuestIconMarkTransform;
		}
	}

	/// <summary>
	/// 連撃ゲージ.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformComboGauge {
		get {
			return m_ComboGaugeTransform;
		}
	}
	/// <summary>
	/// 戦争クエストトランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformWarQuest {
		get {
			return m_SwitchQuest.transform;
		}
	}
	/// <summary>
	/// 出撃選択トランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformSortie {
		get {
			return m_SwitchSortie.transform;
		}
	}
	/// <summary>
	/// ショートカットトランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformShortcut {
		get {
			return m_SwitchShortcut.transform;
		}
	}
	/// <summary>
	/// 戦況トランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformSituation {
		get {
			return m_SwitchSituation.transform;
		}
	}
	/// <summary>
	/// ビンゴトランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformBingo {
		get {
			return m_SwitchBingo.transform;
		}
	}
	/// <summary>
	/// 軍資金トランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformCapital {
		get {
			return m_SwitchCapital.transform;
		}
	}
	/// <summary>
	/// 資材トランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformMetal {
		get {
			return m_SwitchMetal.transform;
		}
	}
	/// <summary>
	/// 資源トランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformOil {
		get {
			return m_SwitchOil.transform;
		}
	}
	/// <summary>
	/// 農場構築ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformFarmBuild {
		get {
			return m_SwitchFarmBuild.transform;
		}
	}
	/// <summary>
	/// 農場CP構築ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformFarmBuildCp {
		get {
			return m_SwitchFarmBuildCp.transform;
		}
	}
	/// <summary>
	/// 農場一覧ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformFarmBuildList {
		get {
			return m_SwitchFarmBuildList.transform;
		}
	}
	/// <summary>
	/// 収穫ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformFarmHarvest {
		get {
			return m_SwitchFarmHarvest.transform;
		}
	}
	/// <summary>
	/// 召喚ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformWarNpc {
		get {
			return m_SwitchWarNpc.transform;
		}
	}
	/// <summary>
	/// ミニマップボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformWarMinimap {
		get {
			return m_SwitchWarMinimap.transform;
		}
	}
	/// <summary>
	/// 帰還開始ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransfromReturn {
		get {
			return m_SwitchReturn.transform;
		}
	}
	/// <summary>
	/// 慰労品受け取りボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformAssign {
		get {
			return m_SwitchAssign.transform;
		}
	}
	/// <summary>
	/// 警報ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformAlert {
		get {
			return m_SwitchAlert.transform;
		}
	}
	/// <summary>
	/// 決闘ボタントランスフォーム.
	/// </summary>
	/// <value>Transform.</value>
	public Transform TransformDuel {
		get {
			return m_SwitchDuel.transform;
		}
	}

	/// <summary>
	/// クエストボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchQuest {
		get {
			return m_SwitchQuest;
		}
	}

	/// <summary>
	/// 出撃ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchSortie {
		get {
			return m_SwitchSortie;
		}
	}

	/// <summary>
	/// ショートカットボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchShortcut {
		get {
			return m_SwitchShortcut;
		}
	}

	/// <summary>
	/// 戦況ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchSituation {
		get {
			return m_SwitchSituation;
		}
	}

	/// <summary>
	/// ビンゴボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchBingo {
		get {
			return m_SwitchBingo;
		}
	}

	/// <summary>
	/// 軍資金ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchCapital {
		get {
			return m_SwitchCapital;
		}
	}

	/// <summary>
	/// 資材ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchMetal {
		get {
			return m_SwitchMetal;
		}
	}

	/// <summary>
	/// 燃料ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchOil {
		get {
			return m_SwitchOil;
		}
	}

	/// <summary>
	/// 農場作成ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchFarmBuild {
		get {
			return m_SwitchFarmBuild;
		}
	}

	/// <summary>
	/// 農場cp作成ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchFarmBuildCp {
		get {
			return m_SwitchFarmBuildCp;
		}
	}

	/// <summary>
	/// 農場一覧ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchFarmBuildList {
		get {
			return m_SwitchFarmBuildList;
		}
	}

	/// <summary>
	/// 農場収穫ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchFarmHarvest {
		get {
			return m_SwitchFarmHarvest;
		}
	}

	/// <summary>
	/// 召喚支援ボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchWarNpc {
		get {
			return m_SwitchWarNpc;
		}
	}

	/// <summary>
	/// ミニマップボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchWarMinimap {
		get {
			return m_SwitchWarMinimap;
		}
	}

	/// <summary>
	/// 帰還リストボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchReturn {
		get {
			return m_SwitchReturn;
		}
	}

	/// <summary>
	/// 指令慰労受け取りボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchAssign {
		get {
			return m_SwitchAssign;
		}
	}

	/// <summary>
	/// 警報リストボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchAlert {
		get {
			return m_SwitchAlert;
		}
	}

	/// <summary>
	/// 決闘リストボタン.
	/// </summary>
	/// <value>NGUIWidgetSwitch.</value>
	public NGUIWidgetSwitch SwitchDuel {
		get {
			return m_SwitchDuel;
		}
	}

	/// <summary>
	/// 農場新着アイコン.
	/// </summary>
	/// <value>GameObject.</value>
	public GameObject FarmBuildNewObject {
		get {
			return m_FarmBuildNewObject;
		}
	}

	/// <summary>
	/// ミニマップアイコン.
	/// </summary>
	/// <value>UISprite.</value>
	public UISprite SpriteWarMinimap {
		get {
			return m_SpriteWarMinimap;
		}
	}

	/// <summary>
	/// Assigned by other code; run from the result dialog that follows a successful castle recovery
	/// request.
	/// </summary>
	public System.Action CastleRecoveryDelegate {
		get {
			return m_CastleRecoveryDelegate;
		}
		set {
			m_CastleRecoveryDelegate = value;
		}
	}

	/// <summary>
	/// Run by OnClickNewsAlert when it is set.
	/// </summary>
	private System.Action m_EnemyAlertClickedDelegate = null;
	public System.Action EnemyAlertClickedDelegate {
		get {
			return m_EnemyAlertClickedDelegate;
		}
		set {
			m_EnemyAlertClickedDelegate = value;
		}
	}

	// Show/Hideフラグ取得
	public bool IsShown {
		// The exact inverse of IsHide: true only when all eight hide counters are zero.
		get {
			if (m_HideTop > 0) {
				return false;
			}

			if (m_HideTopLeft > 0) {
				return false;
			}

			if (m_HideTopRight > 0) {
				return false;
			}

			if (m_HideBottomLeft > 0) {
				return false;
			}

			if (m_HideRight > 0) {
				return false;
			}

			if (m_HideNews > 0) {
				return false;
			}

			if (m_HideQuest > 0) {
				return false;
			}

			if (m_HideLeft > 0) {
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Created lazily by the escape actions in OpenQuestDetailWindow and reused between them;
	/// aborted in OnSingletonDestroy if still connecting.
	/// </summary>
	private WarCommonConnector m_WarConnector = null;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	private void Start()
	{
		// The Procedure must exist before Update runs; Unity calls Start before the first Update.
		m_Proc = new Procedure(Process);
	}

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update()
	{
		// Each frame this runs Process, which updates the counters before the popup.
		m_Proc.Execute();
	}

	/// <summary>
	/// インスタンス作成.
	/// </summary>
	/// <param name="ui">State.</param>
	public static void Create(SimMain.UI ui)
	{
		// Reuses the existing "main_ui" panel when there is one, so repeated calls only re-run
		// Reload for the new state instead of building a second panel.
		if (UIManager.IsExist("main_ui")) {
			SimMainUI instance = UIManager.GetUIObject("main_ui").GetComponent<SimMainUI>();
			instance.Reload(ui);
		} else {
			SimMainUI instance = null;
			// First-time path: creates the "sim_ui" camera and instantiates the prefab inside a UI
			// group that is begun and ended around the instantiation.
			UIManager.CreateCamera("sim_ui", 35);
			UIManager.BeginGroup("sim_ui");
			instance = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Sim/main_ui.prefab", "sim_ui").GetComponent<SimMainUI>();
			UIManager.EndGroup();
			instance.Reload(ui);
		}
	}

	/// <summary>
	/// 削除.
	/// </summary>
	public static void Remove()
	{
		// Removes the panel only when the singleton exists, but clears the "sim_quest" group in
		// either case.
		if (SingletonBase<SimMainUI>.Instance != null) {
			UIManager.RemoveUIObject(SingletonBase<SimMainUI>.Instance.gameObject);
		}
		UIManager.ClearGroup("sim_quest");
	}

	/// <summary>
	/// 適用.
	/// </summary>
	public void ApplyResource()
	{
		// Nothing to apply until the server has provided resource data.
		if (PlayerContext.resource == null) {
			return;
		}

		// A call with the same resource object that was applied last returns here, so no new
		// count-up starts; a replaced object is applied even when its values are equal.
		if (object.ReferenceEquals(m_ResourcePrev, PlayerContext.resource)) {
			return;
		}

		// On the first snapshot, start, shown and target values are all set to the new data, so
		// the counters jump straight to their values with no count-up.
		if (m_ResourcePrev == null) {
			m_Resource.dst.Set(PlayerContext.resource);
			m_Resource.src.Copy(m_Resource.dst);
			m_Resource.cur.Copy(m_Resource.dst);
			SetStatusLabel(m_Resource.dst);
		} else {
			// タイマーを設定して、数字を徐々に更新するように見せる.
			StartResourceUpdate(PlayerContext.resource, DEFAULT_STATUS_UPDATE_TIME);
		}

		// The player icon texture is reloaded only when the icon id differs from the one loaded
		// last.
		SSvPlayerIconItem item = DataContext.GetPlayerIcon(PlayerContext.resource.user_icon_id);
		if (item != null) {
			// プレイヤーアイコン.
			if (m_PlayerIcon != item.id) {
				TextureLoader.Set(m_TexturePlayer, TextureUtil.Path.PLAYER_ICON, item.pic_id + ".png");
				m_PlayerIcon = item.id;
			}
		}

		// CP報酬増
		if (PlayerContext.resource.is_cp_bonus_coin != 0) {
			m_CpBonusCapitalObject.SetActive(true);
		}

		// 資材増
		if (PlayerContext.resource.is_cp_bonus_iron != 0) {
			m_CpBonusMetalObject.SetActive(true);
		}

		// 燃料増
		if (PlayerContext.resource.is_cp_bonus_oil != 0) {
			m_CpBonusOilObject.SetActive(true);
		}

		// Recording the snapshot object both enables SetStatusLabel and lets the reference check
		// above skip it next time.
		m_ResourcePrev = PlayerContext.resource;
	}

	/// <summary>
	/// 表示.
	/// </summary>
	public void ShowAll()
	{
		// Runs the state-gated show for all eight areas; an area whose state check fails is left
		// as it is.
		ShowUp();
		ShowSide();
	}

	/// <summary>
	/// 表示.
	/// </summary>
	public void ShowUp()
	{
		// The upper group is top, top-left, top-right and news.
		ShowTop();
		ShowTopLeft();
		ShowTopRight();
		ShowNews();
	}

	/// <summary>
	/// 表示.
	/// </summary>
	public void ShowSide()
	{
		// The side group is bottom-left, right, quest and left.
		ShowBottomLeft();
		ShowRight();
		ShowQuest();
		ShowLeft();
	}

	/// <summary>
	/// 表示（ミニクエストを除く）.
	/// </summary>
	public void ShowExceptQuestIcon()
	{
		// Same as ShowAll but leaves the quest column's hide counter untouched.
		ShowUp();
		ShowBottomLeft();
		ShowRight();
		ShowLeft();
	}

	/// <summary>
	/// 軍資金エリアを表示.
	/// </summary>
	public void ShowTop()
	{
		// The gated versions act only in certain SimMain UI states; the top area responds in Init,
		// Main and Field, and in any other state the call is ignored and its hide counter stays
		// unchanged.
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowTop();
	}

	/// <summary>
	/// 左上エリアを表示.
	/// </summary>
	public void ShowTopLeft()
	{
		// The top-left area additionally responds in the Social state, matching Reload, which
		// keeps only that area active for Social.
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Social)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowTopLeft();
	}

	/// <summary>
	/// 右上エリアを表示.
	/// </summary>
	public void ShowTopRight()
	{
		// The top-right area additionally responds in the Quest state, the one area Reload keeps
		// active there.
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Quest)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowTopRight();
	}

	/// <summary>
	/// 左下エリアを表示.
	/// </summary>
	public void ShowBottomLeft()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowBottomLeft();
	}

	/// <summary>
	/// 右エリアを表示.
	/// </summary>
	public void ShowRight()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowRight();
	}

	/// <summary>
	/// ニュースエリアを表示.
	/// </summary>
	public void ShowNews()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowNews();
	}

	/// <summary>
	/// 受注エリアを表示.
	/// </summary>
	public void ShowQuest()
	{
		// The quest column responds only in Init and Main; in Field, Reload deactivates it.
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)) {
			return;
		}

		_ShowQuest();
	}

	/// <summary>
	/// 左エリアを表示.
	/// </summary>
	public void ShowLeft()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_ShowLeft();
	}

	/// <summary>
	/// 強制的に軍資金エリアを表示する.
	/// </summary>
	public void ShowForceTop()
	{
		// The Force variants skip the state check and go straight to the counter logic; Reload
		// uses them to clear the counters in any state.
		_ShowTop();
	}

	/// <summary>
	/// 強制的に左上エリアを表示する.
	/// </summary>
	public void ShowForceTopLeft()
	{
		_ShowTopLeft();
	}

	/// <summary>
	/// 強制的に右上を表示する.
	/// </summary>
	public void ShowForceTopRight()
	{
		_ShowTopRight();
	}

	/// <summary>
	/// 強制的に左下を表示する.
	/// </summary>
	public void ShowForceBottomLeft()
	{
		_ShowBottomLeft();
	}

	/// <summary>
	/// 強制的に右を表示する.
	/// </summary>
	public void ShowForceRight()
	{
		_ShowRight();
	}

	/// <summary>
	/// 強制的に右上のニュースエリアを表示する.
	/// </summary>
	public void ShowForceNews()
	{
		_ShowNews();
	}

	/// <summary>
	/// 強制的に受注の表示を行う.
	/// </summary>
	public void ShowForceQuest()
	{
		_ShowQuest();
	}

	/// <summary>
	/// 強制的に左を表示する.
	/// </summary>
	public void ShowForceLeft()
	{
		_ShowLeft();
	}

	/// <summary>
	/// すべてを隠す.
	/// </summary>
	public void HideAll()
	{
		// Each hide adds one to its area's counter, so a matching ShowAll is needed before the
		// areas come back.
		HideUp();
		HideSide();
	}

	/// <summary>
	/// 上を隠す.
	/// </summary>
	public void HideUp()
	{
		HideTop();
		HideTopLeft();
		HideTopRight();
		HideNews();
	}

	/// <summary>
	/// 横を隠す.
	/// </summary>
	public void HideSide()
	{
		HideBottomLeft();
		HideRight();
		HideQuest();
		HideLeft();
	}

	/// <summary>
	/// 隠す（ミニクエストを除く）.
	/// </summary>
	public void HideExceptQuestIcon()
	{
		HideUp();
		HideBottomLeft();
		HideRight();
		HideLeft();
	}

	/// <summary>
	/// 軍資金エリアを隠す.
	/// </summary>
	public void HideTop()
	{
		// Uses the same state gates as the matching show methods, so a gated hide and a gated show
		// called in the same state always balance.
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideTop();
	}

	/// <summary>
	/// 左上エリアを隠す.
	/// </summary>
	public void HideTopLeft()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Social)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideTopLeft();
	}

	/// <summary>
	/// 右上エリアを隠す.
	/// </summary>
	public void HideTopRight()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Quest)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideTopRight();
	}

	/// <summary>
	/// 左下エリアを隠す.
	/// </summary>
	public void HideBottomLeft()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideBottomLeft();
	}

	/// <summary>
	/// 右エリアを隠す.
	/// </summary>
	public void HideRight()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideRight();
	}

	/// <summary>
	/// ニュースエリアを隠す.
	/// </summary>
	public void HideNews()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideNews();
	}

	/// <summary>
	/// 受注エリアを隠す.
	/// </summary>
	public void HideQuest()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)) {
			return;
		}

		_HideQuest();
	}

	/// <summary>
	/// 左エリアを隠す.
	/// </summary>
	public void HideLeft()
	{
		if ((SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Init)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Main)
			&& (SingletonBase<SimMain>.Instance.Ui != SimMain.UI.Field)) {
			return;
		}

		_HideLeft();
	}

	/// <summary>
	/// 強制的に軍資金エリアを隠す.
	/// </summary>
	public void HideForceTop()
	{
		_HideTop();
	}

	/// <summary>
	/// 強制的に左上エリアを隠す.
	/// </summary>
	public void HideForceTopLeft()
	{
		_HideTopLeft();
	}

	/// <summary>
	/// 強制的に右上を隠す.
	/// </summary>
	public void HideForceTopRight()
	{
		_HideTopRight();
	}

	/// <summary>
	/// 強制的に左下を隠す.
	/// </summary>
	public void HideForceBottomLeft()
	{
		_HideBottomLeft();
	}

	/// <summary>
	/// 強制的に右を隠す.
	/// </summary>
	public void HideForceRight()
	{
		_HideRight();
	}

	/// <summary>
	/// 強制的に右上のニュースエリアを隠す.
	/// </summary>
	public void HideForceNews()
	{
		_HideNews();
	}

	/// <summary>
	/// 強制的に受注の表示を落とす.
	/// </summary>
	public void HideForceQuest()
	{
		_HideQuest();
	}

	/// <summary>
	/// 強制的に左を隠す.
	/// </summary>
	public void HideForceLeft()
	{
		_HideLeft();
	}

	/// <summary>
	/// イベントを有効にする.
	/// </summary>
	public void EnableEvents()
	{
		// Each call below is a no-op for areas that are already enabled.
		EnableTopEvents();
		EnableTopLeftEvents();
		EnableTopRightEvents();
		EnableBottomLeftEvents();
		EnableRightEvents();
		EnableNewsEvents();
		EnableQuestEvents();
		EnableLeftEvents();
	}

	/// <summary>
	/// 軍資金エリアのイベントを有効にする.
	/// </summary>
	public void EnableTopEvents()
	{
		// The flag guard keeps SystemFunction.EnableEvents from running again on an area that is
		// already enabled.
		if (m_EnableTopEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_TopObject);
		m_EnableTopEvents = true;
	}

	/// <summary>
	/// 左上エリアのイベントを有効にする.
	/// </summary>
	public void EnableTopLeftEvents()
	{
		if (m_EnableTopLeftEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_TopLeftObject);
		m_EnableTopLeftEvents = true;
	}

	/// <summary>
	/// 右上エリアのイベントを有効にする.
	/// </summary>
	public void EnableTopRightEvents()
	{
		if (m_EnableTopRightEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_TopRightObject);
		m_EnableTopRightEvents = true;
	}

	/// <summary>
	/// 左下エリアのイベントを有効にする.
	/// </summary>
	public void EnableBottomLeftEvents()
	{
		if (m_EnableBottomLeftEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_BottomLeftObject);
		m_EnableBottomLeftEvents = true;
	}

	/// <summary>
	/// 右エリアのイベントを有効にする.
	/// </summary>
	public void EnableRightEvents()
	{
		if (m_EnableRightEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_RightObject);
		m_EnableRightEvents = true;
	}

	/// <summary>
	/// ニュースエリアのイベントを有効にする.
	/// </summary>
	public void EnableNewsEvents()
	{
		if (m_EnableNewsEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_NewsObject);
		m_EnableNewsEvents = true;
	}

	/// <summary>
	/// 受注エリアのイベントを有効にする.
	/// </summary>
	public void EnableQuestEvents()
	{
		if (m_EnableQuestEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_QuestObject);
		m_EnableQuestEvents = true;
	}

	/// <summary>
	/// 左エリアのイベントを有効にする.
	/// </summary>
	public void EnableLeftEvents()
	{
		if (m_EnableLeftEvents) {
			return;
		}

		SystemFunction.EnableEvents(m_LeftObject);
		m_EnableLeftEvents = true;
	}

	/// <summary>
	/// イベントを無効にする.
	/// </summary>
	public void DisableEvents()
	{
		DisableTopEvents();
		DisableTopLeftEvents();
		DisableTopRightEvents();
		DisableBottomLeftEvents();
		DisableRightEvents();
		DisableNewsEvents();
		DisableQuestEvents();
		DisableLeftEvents();
	}

	/// <summary>
	/// 軍資金エリアのイベントを無効にする.
	/// </summary>
	public void DisableTopEvents()
	{
		// Mirrors the enable guard: only an area that is currently enabled is disabled and has its
		// flag cleared.
		if (!m_EnableTopEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_TopObject);
		m_EnableTopEvents = false;
	}

	/// <summary>
	/// 左上エリアのイベントを無効にする.
	/// </summary>
	public void DisableTopLeftEvents()
	{
		if (!m_EnableTopLeftEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_TopLeftObject);
		m_EnableTopLeftEvents = false;
	}

	/// <summary>
	/// 右上エリアのイベントを無効にする.
	/// </summary>
	public void DisableTopRightEvents()
	{
		if (!m_EnableTopRightEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_TopRightObject);
		m_EnableTopRightEvents = false;
	}

	/// <summary>
	/// 左下エリアのイベントを無効にする.
	/// </summary>
	public void DisableBottomLeftEvents()
	{
		if (!m_EnableBottomLeftEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_BottomLeftObject);
		m_EnableBottomLeftEvents = false;
	}

	/// <summary>
	/// 右エリアのイベントを無効にする.
	/// </summary>
	public void DisableRightEvents()
	{
		if (!m_EnableRightEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_RightObject);
		m_EnableRightEvents = false;
	}

	/// <summary>
	/// ニュースエリアのイベントを無効にする.
	/// </summary>
	public void DisableNewsEvents()
	{
		if (!m_EnableNewsEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_NewsObject);
		m_EnableNewsEvents = false;
	}

	/// <summary>
	/// 受注エリアのイベントを無効にする.
	/// </summary>
	public void DisableQuestEvents()
	{
		if (!m_EnableQuestEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_QuestObject);
		m_EnableQuestEvents = false;
	}

	/// <summary>
	/// 左エリアのイベントを無効にする.
	/// </summary>
	public void DisableLeftEvents()
	{
		if (!m_EnableLeftEvents) {
			return;
		}

		SystemFunction.DisableEvents(m_LeftObject);
		m_EnableLeftEvents = false;
	}

	/// <summary>
	/// イベントを解除する.
	/// </summary>
	public void ClearEvents()
	{
		// Clearing goes through SystemFunction.ClearEvents on each area's root and leaves the
		// m_Enable flags as they are.
		ClearTopEvents();
		ClearTopLeftEvents();
		ClearTopRightEvents();
		ClearBottomLeftEvents();
		ClearRightEvents();
		ClearNewsEvents();
		ClearQuestEvents();
		ClearLeftEvents();
	}

	/// <summary>
	/// 軍資金エリアのイベントを解除する.
	/// </summary>
	public void ClearTopEvents()
	{
		// The m_EnableTopEvents flag is left unchanged here.
		SystemFunction.ClearEvents(m_TopObject);
	}

	/// <summary>
	/// 左上エリアのイベントを解除する.
	/// </summary>
	public void ClearTopLeftEvents()
	{
		SystemFunction.ClearEvents(m_TopLeftObject);
	}

	/// <summary>
	/// 右上エリアのイベントを解除する.
	/// </summary>
	public void ClearTopRightEvents()
	{
		SystemFunction.ClearEvents(m_TopRightObject);
	}

	/// <summary>
	/// 左下エリアのイベントを解除する.
	/// </summary>
	public void ClearBottomLeftEvents()
	{
		SystemFunction.ClearEvents(m_BottomLeftObject);
	}

	/// <summary>
	/// 右エリアのイベントを解除する.
	/// </summary>
	public void ClearRightEvents()
	{
		SystemFunction.ClearEvents(m_RightObject);
	}

	/// <summary>
	/// ニュースエリアのイベントを解除する.
	/// </summary>
	public void ClearNewsEvents()
	{
		SystemFunction.ClearEvents(m_NewsObject);
	}

	/// <summary>
	/// 受注エリアのイベントを解除する.
	/// </summary>
	public void ClearQuestEvents()
	{
		SystemFunction.ClearEvents(m_QuestObject);
	}

	/// <summary>
	/// 左エリアのイベントを解除する.
	/// </summary>
	public void ClearLeftEvents()
	{
		SystemFunction.ClearEvents(m_LeftObject);
	}

	/// <summary>
	/// アイコンの座席を取得する.
	/// </summary>
	/// <param name="mat_type">Mat type.</param>
	public Transform GetIconTransform(short mat_type)
	{
		// mat_type 0 maps to capital, 2 to metal and 1 to oil, the same mapping AddResource uses;
		// the child paths must match the prefab hierarchy.
		switch (mat_type) {
			case 0:
				return transform.FindChild(("anc_top_right/root/resource/capital/spr_icon"));
			case 2:
				return transform.FindChild(("anc_top_right/root/resource/metal/spr_icon"));
			case 1:
				return transform.FindChild(("anc_top_right/root/resource/oil/spr_icon"));
		}

		// Any other mat_type, or a path that is not found, gives null.
		return null;
	}

	/// <summary>
	/// アイコンのルート座席を取得する.
	/// </summary>
	/// <param name="mat_type">Mat type.</param>
	public Transform GetIconRootTransform(short mat_type)
	{
		switch (mat_type) {
			case 0:
				return transform.FindChild(("anc_top_right/root/resource/capital"));
			case 2:
				return transform.FindChild(("anc_top_right/root/resource/metal"));
			case 1:
				return transform.FindChild(("anc_top_right/root/resource/oil"));
		}

		return null;
	}

	/// <summary>
	/// リソースを追加.
	/// </summary>
	/// <param name="mat_type">Mat type.</param>
	/// <param name="product_value">Coin.</param>
	public void AddResource(short mat_type, int product_value)
	{
		// Uses a one-second count-up.
		AddResource(mat_type, product_value, 1f);
	}

	/// <summary>
	/// リソースを追加.
	/// </summary>
	/// <param name="mat_type">Mat type.</param>
	/// <param name="product_value">Coin.</param>
	public void AddResource(short mat_type, int product_value, float time)
	{
		// A zero amount returns at once, starting no effect and no count-up.
		if (product_value == 0) {
			return;
		}

		TweenAlpha anim = null;

		// Adds to the target value only; the shown value then counts toward it. The sum is capped
		// at the current mat_capa, so 900 + 300 with capacity 1000 targets 1000, and
		// PlayerContext.resource must not be null.
		switch (mat_type) {
			case 0:
				m_Resource.dst.value[(int)Resource.Index.coin] += product_value;
				if (m_Resource.dst.value[(int)Resource.Index.coin] > PlayerContext.resource.mat_capa) {
					m_Resource.dst.value[(int)Resource.Index.coin] = PlayerContext.resource.mat_capa;
				}
				anim = m_TweenIconCapital;
				// The receive effect is activated, rewound and played forward; when it finishes,
				// NGUI calls FinishedHarvestEffect on this object, which deactivates it again.
				anim.gameObject.SetActive(true);
				anim.Reset();
				anim.Play(true);
				anim.eventReceiver = this.gameObject;
				anim.callWhenFinished = "FinishedHarvestEffect";
				break;
			case 2:
				m_Resource.dst.value[(int)Resource.Index.iron] += product_value;
				if (m_Resource.dst.value[(int)Resource.Index.iron] > PlayerContext.resource.mat_capa) {
					m_Resource.dst.value[(int)Resource.Index.iron] = PlayerContext.resource.mat_capa;
				}
				anim = m_TweenIconMetal;
				anim.gameObject.SetActive(true);
				anim.Reset();
				anim.Play(true);
				anim.eventReceiver = this.gameObject;
				anim.callWhenFinished = "FinishedHarvestEffect";
				break;
			case 1:
				m_Resource.dst.value[(int)Resource.Index.oil] += product_value;
				if (m_Resource.dst.value[(int)Resource.Index.oil] > PlayerContext.resource.mat_capa) {
					m_Resource.dst.value[(int)Resource.Index.oil] = PlayerContext.resource.mat_capa;
				}
				anim = m_TweenIconOil;
				anim.gameObject.SetActive(true);
				anim.Reset();
				anim.Play(true);
				anim.eventReceiver = this.gameObject;
				anim.callWhenFinished = "FinishedHarvestEffect";
				break;
		}

		// Called even when mat_type matched no case, in which case nothing changed; indices that
		// still differ from the shown value restart their count-up.
		StartResourceUpdate(time);
	}

	/// <summary>
	/// リソースを追加.
	/// </summary>
	/// <param name="coin">Coin.</param>
	/// <param name="iron">Iron.</param>
	/// <param name="oil">Oil.</param>
	/// <param name="time">Time.</param>
	public void AddResource(int coin, int iron, int oil, float time)
	{
		// Same capping as the single-resource overload, with no receive effect; a zero amount
		// leaves that resource's target alone.
		if (coin != 0) {
			m_Resource.dst.value[(int)Resource.Index.coin] += coin;
			if (m_Resource.dst.value[(int)Resource.Index.coin] > PlayerContext.resource.mat_capa) {
				m_Resource.dst.value[(int)Resource.Index.coin] = PlayerContext.resource.mat_capa;
			}
		}

		if (iron != 0) {
			m_Resource.dst.value[(int)Resource.Index.iron] += iron;
			if (m_Resource.dst.value[(int)Resource.Index.iron] > PlayerContext.resource.mat_capa) {
				m_Resource.dst.value[(int)Resource.Index.iron] = PlayerContext.resource.mat_capa;
			}
		}

		if (oil != 0) {
			m_Resource.dst.value[(int)Resource.Index.oil] += oil;
			if (m_Resource.dst.value[(int)Resource.Index.oil] > PlayerContext.resource.mat_capa) {
				m_Resource.dst.value[(int)Resource.Index.oil] = PlayerContext.resource.mat_capa;
			}
		}

		StartResourceUpdate(time);
	}

	/// <summary>
	/// 更新開始.
	/// </summary>
	/// <param name="res">Res.</param>
	/// <param name="time">Time.</param>
	public void StartResourceUpdate(SSvResourceInfo res, float time)
	{
		// Replaces the whole target from a server snapshot, clamped by Status.Set, and then starts
		// the count-up.
		m_Resource.dst.Set(res);
		StartResourceUpdate(time);
	}

	/// <summary>
	/// 更新開始.
	/// </summary>
	/// <param name="time">Time.</param>
	public void StartResourceUpdate(float time)
	{
		// The new start is whatever is on screen now, so a count-up already in progress continues
		// smoothly from its current value.
		m_Resource.src.Copy(m_Resource.cur);
		// A positive time starts countdowns for each index whose target differs from the new
		// start; an index already counting up restarts with the full time from its shown value.
		if (time > 0) {
			m_Resource.time.Set(m_Resource.src, m_Resource.dst, time);
		} else {
			// A zero or negative time skips the animation and shows the target at once.
			m_Resource.cur.Copy(m_Resource.dst);
		}
	}

	/// <summary>
	/// Each tested bit that is set hides one switch and each clear bit shows it, so every call sets
	/// all nineteen listed switches. For example, mask 6 (2 | 4) hides the capital and metal
	/// switches and shows all the others.
	/// </summary>
	public void Masking(long mask)
	{
		if ((mask & 2L) != 0) {
			m_SwitchCapital.SetActive(false);
		} else {
			m_SwitchCapital.SetActive(true);
		}

		if ((mask & 4L) != 0) {
			m_SwitchMetal.SetActive(false);
		} else {
			m_SwitchMetal.SetActive(true);
		}

		if ((mask & 8L) != 0) {
			m_SwitchOil.SetActive(false);
		} else {
			m_SwitchOil.SetActive(true);
		}

		if ((mask & 16L) != 0) {
			m_SwitchFarmBuild.SetActive(false);
		} else {
			m_SwitchFarmBuild.SetActive(true);
		}

		if ((mask & 512L) != 0) {
			m_SwitchFarmBuildList.SetActive(false);
		} else {
			m_SwitchFarmBuildList.SetActive(true);
		}

		if ((mask & 131072L) != 0) {
			m_SwitchFarmHarvest.SetActive(false);
		} else {
			m_SwitchFarmHarvest.SetActive(true);
		}

		if ((mask & 32L) != 0) {
			m_SwitchWarNpc.SetActive(false);
		} else {
			m_SwitchWarNpc.SetActive(true);
		}

		if ((mask & 64L) != 0) {
			m_SwitchWarMinimap.SetActive(false);
		} else {
			m_SwitchWarMinimap.SetActive(true);
		}

		if ((mask & 128L) != 0) {
			m_SwitchProfile.SetActive(false);
		} else {
			m_SwitchProfile.SetActive(true);
		}

		if ((mask & 256L) != 0) {
			m_SwitchProfileSub.SetActive(false);
		} else {
			m_SwitchProfileSub.SetActive(true);
		}

		if ((mask & 32768L) != 0) {
			m_SwitchReturn.SetActive(false);
		} else {
			m_SwitchReturn.SetActive(true);
		}

		if ((mask & 1024L) != 0) {
			m_SwitchSituation.SetActive(false);
		} else {
			m_SwitchSituation.SetActive(true);
		}

		if ((mask & 2048L) != 0) {
			m_SwitchQuest.SetActive(false);
		} else {
			m_SwitchQuest.SetActive(true);
		}

		if ((mask & 8192L) != 0) {
			m_SwitchShortcut.SetActive(false);
		} else {
			m_SwitchShortcut.SetActive(true);
		}

		if ((mask & 4096L) != 0) {
			m_SwitchSortie.SetActive(false);
		} else {
			m_SwitchSortie.SetActive(true);
		}

		if ((mask & 16384L) != 0) {
			m_SwitchBingo.SetActive(false);
		} else {
			m_SwitchBingo.SetActive(true);
		}

		if ((mask & 65536L) != 0) {
			m_SwitchAssign.SetActive(false);
		} else {
			m_SwitchAssign.SetActive(true);
		}

		if ((mask & 262144L) != 0) {
			m_SwitchAlert.SetActive(false);
		} else {
			m_SwitchAlert.SetActive(true);
		}

		if ((mask & 524288L) != 0) {
			m_SwitchDuel.SetActive(false);
		} else {
			m_SwitchDuel.SetActive(true);
		}
	}

	/// <summary>
	/// ニュースリストから削除.
	/// </summary>
	/// <param name="category">Category.</param>
	public void RemoveNews(sbyte category)
	{
		// Only edits the list; no icons change until CreateNews runs. Because UpdateNews compares
		// against this list, the next news update finds a difference and rebuilds.
		m_NewsList.Remove(category);
	}

	/// <summary>
	/// ニュースを作成する.
	/// </summary>
	public void CreateNews()
	{
		// Old icons are destroyed first; Unity removes them at the end of the frame, so they
		// briefly share the root with the new icons.
		foreach (Transform child in m_NewsIconRoot) {
			Destroy(child.gameObject);
		}

		float delay = 0f;

		int n = 0;
		Vector3 pos;

		bool is_event_activate;
		// Icons are placed in list order, which UpdateNews has sorted ascending by category.
		foreach (sbyte category in m_NewsList) {
			is_event_activate = true;

			// ランキングを優先して表示させるための処理.
			if (category == (sbyte)NewsCategory.GRAND_PRIX_CONFIRM
				&& m_NewsList.Contains((sbyte)NewsCategory.GRAND_PRIX_RANKER)) {
				// When the ranker category is present, the confirm category gets no icon and takes
				// no slot. For example, [A, CONFIRM, RANKER] places A at x 0 and RANKER at x -80.
				is_event_activate = false;
			}

			// Only placed icons advance the slot index n and the delay.
			if (is_event_activate == true) {
				delay += NEWS_ICON_APPEAR_DELAY_TIME;
				pos = Vector3.zero;
				pos.x -= n * NEWS_ICON_DISTANCE;
				CreateNews(category, m_NewsIconRoot, pos, delay);
				++n;
			}
			// The limit is checked after each category, so at most six icons are placed.
			if (n >= NEWS_ICON_MAX) {
				break;
			}

		}
	}

	/// <summary>
	/// Opens the quest detail dialog and wires its buttons: replaying the conversation, claiming
	/// the reward, going to the quest scene, and the three war navigation callbacks. Callers pass
	/// optional opened and closed callbacks.
	/// </summary>
	public void OpenQuestDetailWindow(SSvQuest quest, System.Action<QuestDetailDialog> on_opened = null, System.Action<QuestDetailDialog> on_closed = null)
	{
		// The battle quest id is captured when the dialog opens, and every comparison below uses
		// this captured value.
		int battle_quest_id = CommonDef.BattleQuestId;

		// The opened and closed wrappers pass the dialog to the caller's callbacks only when they
		// are given.
		QuestDetailDialog dialog = QuestDetailDialog.Open(quest,
			// on_opened.
			(QuestDetailDialog d) =>
			{
				if (on_opened != null) {
					on_opened(d);
					return;
				}
			},
			// on_closed.
			(QuestDetailDialog d) =>
			{
				if (on_closed != null) {
					on_closed(d);
					return;
				}
			},
			// on_cleared.
			() =>
			{
                // When the quest is cleared, the field map's dialog flag is reset if a field map
                // exists and the HUD other than the quest column is shown again, undoing the hide
                // done in OnClickQuestIcon.
                if (FieldmapMain.Instance != null)
                    FieldmapMain.Instance.Manager.OtherDialogSet(false);
				SimMain.Instance.ShowExceptQuestIcon();
			}
		);

		// 会話ボタン.
		dialog.conversationEvent.onClick += delegate(UnityEngine.GameObject go) {
			// An incomplete quest plays its opening conversation; a completed one plays from
			// beginning to end.
			if (quest.complete_flg == 0) {
				// 会話再生(スキップ済みからの続き).
				QuestSkitManager.PlayBeginSkit(quest, null);
			} else {
				// 会話再生(最初から&続き).
				QuestSkitManager.PlaySkitFromBeginTillEnd(quest, null);
			}
		};

		// 報酬ボタン.
		dialog.getRewardEvent.onClick += delegate(UnityEngine.GameObject go) {
			// Claim sequence: lock the window and disable its events so it cannot be pressed
			// twice, request the reward, then close on success or undo both on failure.
			System.Action action = () =>
			{
				// ウィンドウをロックさせる.
				dialog.Window.Locked = true;

				// 破棄中にボタンを押せないようにする.
				SystemFunction.DisableEvents(dialog.gameObject);

				// クエスト情報を取得.
				QuestMain.Connector.GetRewardPrize(quest, delegate(bool success) {
					// 報酬の取得に成功した場合、ウィンドウを閉じる.
					if (success) {
						// On success, the group of the quest's tab, when one is found, is saved as
						// the last accessed group.
						SSvQuest tab = CommonDef.GetQuestTab(PlayerContext.quest, quest.quest_tree_tab);
						if (tab != null) {
							QuestTreeMapLocalStrage.SaveLastAccessQuestByGroupId(tab.group_id);
						}

						// Claiming the reward of the current battle quest while on the field map
						// returns to the colony.
						if (SceneManager.IsCurrentScene("fieldmap") && battle_quest_id == quest.quest_id)
							SceneManager.ReturnColony();

						// onGetReward runs before the dialog's events are cleared and the dialog
						// closes.
						if (this.onGetReward != null) {
							this.onGetReward();
						}

						// イベントを解除.
						SystemFunction.ClearEvents(dialog.gameObject);
						dialog.Close();
					} else {
						// 報酬の取得に失敗した場合、ボタンを押せるようにする.
						SystemFunction.EnableEvents(dialog.gameObject);

						// ウィンドウをロック解除.
						dialog.Window.Locked = false;
					}
				});
			};

			// 戦争クエストの場合、確認ダイアログを表示する.
			if (CommonDef.IsJoinedQuestWar && battle_quest_id == quest.quest_id) {
				// While the player is in a quest war and this is the battle quest, the claim runs
				// only after the confirmation dialog's OK.
				ConfirmDialog.Open(Localization.Localize("QUEST_REWARD_CONFIRM_MESSAGE"), "overlay", null, null, null, action);
			} else {
				// 報酬のページにある受け取るボタンを押した時の処理.
				action();
			}
		};

		// Daily quests hide the bottom button; other quests get a handler that closes the dialog
		// and opens the quest scene at this quest's group.
		if (quest.quest_tree_tab == (int)CommonDef.QUEST_CATEGORY.DAILY) {
			dialog.bottomEvent.gameObject.SetActive(false);
		} else {
			// 中央のボタンを押した時の処理.
			dialog.bottomEvent.onClick += delegate(UnityEngine.GameObject go) {

				// ダイアログを閉じる.
				dialog.Close();

				// クエストシーンへ移動.
				ChangeSceneQuest(quest);
			};
		}

		// 作戦に参加するように促す処理.
		System.Action<int> begin_battle_quest = (int quest_id) => {
			// Starts the battle quest on the server and moves to the field map only if that
			// succeeds.
			QuestConnector.Instance.BeginBattleQuest(quest_id, (bool success) => {
				// 戦闘中クエストの開始処理.
				if (success) {
					SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
				}
			});
		};

		// 救助クエスト（対戦戦闘クエスト）のちゃれんじボタンから別戦闘クエストに行く時の動き.
		System.Action on_click_escape_quest_ok_to_quest = () => {
			// Retires from the current quest war and, if that succeeds, begins this quest's
			// battle.
			if (m_WarConnector == null) {
				m_WarConnector = new WarCommonConnector();
			}
			m_WarConnector.RequestQuestRetire((bool success) => {
				if (success) {
					begin_battle_quest(quest.quest_id);
				}
			});
		};

		// 救助クエスト（対戦戦闘クエスト）の参加中のミッションから別戦闘クエストに行く時の動き.
		System.Action on_click_escape_mision_ok_to_quest = () => {
			if (m_WarConnector == null) {
				m_WarConnector = new WarCommonConnector();
			}
			m_WarConnector.RequestMissionRetire((bool success) => {
				if (success) {
					begin_battle_quest(quest.quest_id);
				}
			});
		};

		// Moving to a single war depends on what the player has joined. In the same quest war's
		// battle quest it goes straight to the field map; in another quest war it asks to escape
		// that quest; in a daily war it asks to leave the mission; in any other war it only shows
		// when that war ends; with no war it begins the battle quest.
		dialog.OnMovedToSingleWar = delegate(QuestDetailDialog d) {
			if (CommonDef.IsJoinedWar) {
				if (CommonDef.IsJoinedQuestWar) {
					if (quest.quest_id == battle_quest_id) {
						SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
					} else {
						EscapeQuest.Open(Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"), "ui_fore", "overlay", null, null, null, on_click_escape_quest_ok_to_quest, null);
					}
				} else if (CommonDef.IsJoinedDailyWar) {
					EscapeMission.Open(Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"), "ui_fore", null, null, null, on_click_escape_mision_ok_to_quest, null);
				} else {
					// The war's end time is formatted and substituted into the localized body
					// together with the quest title.
					System.DateTime e_date = TimeUtil.GetDateTime(PlayerContext.warInfo.battle_fin_dt);
					string txt_date = TimeUtil.Date2String(e_date, TimeUtil.DATE_TYPE.DATETIME);
					SimpleTitleDialog.Open(
						Localization.Localize("WAR_SELECT_ON_WAR_TITLE"),
						Localization.Localize("WAR_SELECT_ON_WAR_BODY").Replace("[TIME_01]", txt_date).Replace("[NAME_01]", quest.title),
						"ui_fore");
				}
			} else {
				// 作戦に参加するように促す処理へ.
				begin_battle_quest(quest.quest_id);
			}
		};

		// Members of a daily war go to the field map; everyone else goes to war selection.
		dialog.OnMovedToDailyWar = delegate(QuestDetailDialog d) {
			if (CommonDef.IsJoinedDailyWar) {
				SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
			} else {
				SceneManager.ChangeScene("war_selection");
			}
		};

		// Members of a full-scale or limited war go to the field map; everyone else goes to war
		// selection.
		dialog.OnMovedToWar = delegate(QuestDetailDialog d) {
			if (CommonDef.IsJoinedFullScaleWar || CommonDef.IsJoinedLimitedWar) {
				SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
			} else {
				SceneManager.ChangeScene("war_selection");
			}
		};

	}

	/// <summary>
	/// クエストアイコンを取得.
	/// </summary>
	public SimQuestIcon GetQuestIcon(SSvQuest quest)
	{
		// Linear search by quest_id; returns null when no icon shows that quest.
		for (int i = 0; i < m_QuestList.Count; i++) {
			if (m_QuestList[i].Quest.quest_id == quest.quest_id) {
				return m_QuestList[i];
			}
		}

		return null;
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// These subscriptions make server updates drive the HUD; each one is removed in
		// OnSingletonDestroy.
		PlayerContext.resourceUpdateDelegate += ApplyResource;
		PlayerContext.newsUpdateDelegate += UpdateNews;
		PlayerContext.questUpdateDelegate += UpdateQuest;
	}

	/// <summary>
	/// 破棄.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Unsubscribing first keeps PlayerContext from calling into a destroyed component.
		PlayerContext.resourceUpdateDelegate -= ApplyResource;
		PlayerContext.newsUpdateDelegate -= UpdateNews;
		PlayerContext.questUpdateDelegate -= UpdateQuest;

		// A castle recovery request still in flight is aborted so its callbacks do not run after
		// destruction.
		if (m_CurrentWebRequest != null) {
			ServerWebRequestFacade.Abort(m_CurrentWebRequest);
			m_CurrentWebRequest = null;
		}

		// Dropping the resource state and the Unity references lets them be collected once the
		// panel is gone.
		m_ResourcePrev = null;
		m_Resource = null;
		m_NewsList.Release();
		m_NewsList = null;
		m_Proc = null;
		m_LabelCapital = null;
		m_LabelMetal = null;
		m_LabelOil = null;
		m_SliderCapital = null;
		m_SliderMetal = null;
		m_SliderOil = null;
		m_AnimTop = null;
		m_AnimTopLeft = null;
		m_AnimTopRight = null;
		m_AnimBottomLeft = null;
		m_AnimRight = null;
		m_AnimLeft = null;
		m_AnimNews = null;
		m_AnimQuest = null;
		m_CapitalPopupObject = null;
		m_LabelCapitalPopup = null;
		m_LabelCapitalPopupHour = null;
		m_TweenAlphaCapitalPopupSprite = null;
		m_TweenAlphaCapitalPopupLabel = null;
		m_TweenAlphaCapitalPopupHourLabel = null;
		m_MetalPopupObject = null;
		m_LabelMetalPopup = null;
		m_LabelMetalPopupHour = null;
		m_TweenAlphaMetalPopupSprite = null;
		m_TweenAlphaMetalPopupLabel = null;
		m_TweenAlphaMetalPopupHourLabel = null;
		m_OilPopupObject = null;
		m_LabelOilPopup = null;
		m_LabelOilPopupHour = null;
		m_TweenAlphaOilPopupSprite = null;
		m_TweenAlphaOilPopupLabel = null;
		m_TweenAlphaOilPopupHourLabel = null;
		m_TweenIconCapital = null;
		m_TweenIconMetal = null;
		m_TweenIconOil = null;

		// The war connector is aborted only while a request is in progress.
		if (m_WarConnector != null && m_WarConnector.IsConnecting) {
			m_WarConnector.Abort();
			m_WarConnector = null;
		}

		this.onGetReward = null;
	}

	/// <summary>
	/// state推奨.
	/// </summary>
	/// <param name="ui"></param>
	private void Reload(SimMain.UI ui)
	{
		// Handlers are cleared and then reassigned, so a reused panel does not keep handlers from
		// its previous state.
		ClearEvents();
		// 軍資金.
		m_EventCapital.onClick = OnClickCapital;
		// 資材.
		m_EventMetal.onClick = OnClickMetal;
		// 燃料.
		m_EventOil.onClick = OnClickOil;
		// プロフィール.
		m_EventProfile.onClick = OnClickProfile;
		// プロフィール.
		m_EventProfileSub.onClick = OnClickProfile;

		// Removes every news and quest icon and empties both lists; the next UpdateNews and
		// UpdateQuest rebuild them.
		ClearNews();
		ClearQuest();

		// Each forced show lowers the counter by one and only the last call plays the slide-in, so
		// these loops bring every area fully back to zero whatever nesting was left over.
		while (m_HideTop > 0) {
			ShowForceTop();
		}

		while (m_HideTopLeft > 0) {
			ShowForceTopLeft();
		}

		while (m_HideTopRight > 0) {
			ShowForceTopRight();
		}

		while (m_HideBottomLeft > 0) {
			ShowForceBottomLeft();
		}

		while (m_HideRight > 0) {
			ShowForceRight();
		}

		while (m_HideNews > 0) {
			ShowForceNews();
		}

		while (m_HideQuest > 0) {
			ShowForceQuest();
		}

		while (m_HideLeft > 0) {
			ShowForceLeft();
		}

		// 拠点アイコン.
		m_AncLeftStrategyObject.SetActive(false);
		// The base icons and the harvest button start inactive in every state; other code turns on
		// the ones it needs.
		m_AncRightStrategyObject.SetActive(false);
		m_AncRightFarmingObject.SetActive(false);
		m_AncLeftFarmingObject.SetActive(false);
		m_WarObject.SetActive(false);
		TransformFarmHarvest.gameObject.SetActive(false);

		// State別.
		if ((ui == SimMain.UI.Main) || (ui == SimMain.UI.Init)) {
			// メイン画面.
			m_AnimTopLeft.gameObject.SetActive(true);
			m_AnimTopRight.gameObject.SetActive(true);
			m_AnimBottomLeft.gameObject.SetActive(true);
			m_AnimRight.gameObject.SetActive(true);
			m_AnimNews.gameObject.SetActive(true);
			m_AnimQuest.gameObject.SetActive(true);
			m_AnimLeft.gameObject.SetActive(true);
		}

		// Each inactive area's position is reset to zero, so a later reactivation starts from its
		// resting position.
		if (ui == SimMain.UI.Social) {
			// ソーシャル画面.
			m_AnimTopLeft.gameObject.SetActive(true);
			m_AnimTopRight.gameObject.SetActive(false);
			m_AnimBottomLeft.gameObject.SetActive(false);
			m_AnimRight.gameObject.SetActive(false);
			m_AnimNews.gameObject.SetActive(false);
			m_AnimQuest.gameObject.SetActive(false);
			m_AnimLeft.gameObject.SetActive(false);
			m_AnimTopRight.transform.localPosition = Vector3.zero;
			m_AnimBottomLeft.transform.localPosition = Vector3.zero;
			m_AnimRight.transform.localPosition = Vector3.zero;
			m_AnimNews.transform.localPosition = Vector3.zero;
			m_AnimQuest.transform.localPosition = Vector3.zero;
			m_AnimLeft.transform.localPosition = Vector3.zero;
		} else if (ui == SimMain.UI.Quest) {
			// クエストボード画面.
			m_AnimTopLeft.gameObject.SetActive(false);
			m_AnimTopRight.gameObject.SetActive(true);
			m_AnimBottomLeft.gameObject.SetActive(false);
			m_AnimRight.gameObject.SetActive(false);
			m_AnimNews.gameObject.SetActive(false);
			m_AnimQuest.gameObject.SetActive(false);
			m_AnimLeft.gameObject.SetActive(false);
			m_AnimTopLeft.transform.localPosition = Vector3.zero;
			m_AnimBottomLeft.transform.localPosition = Vector3.zero;
			m_AnimRight.transform.localPosition = Vector3.zero;
			m_AnimNews.transform.localPosition = Vector3.zero;
			m_AnimQuest.transform.localPosition = Vector3.zero;
			m_AnimLeft.transform.localPosition = Vector3.zero;
		} else if (ui == SimMain.UI.Field) {
			// フィールド画面.
			m_AnimTopLeft.gameObject.SetActive(true);
			m_AnimTopRight.gameObject.SetActive(true);
			m_AnimBottomLeft.gameObject.SetActive(true);
			m_AnimRight.gameObject.SetActive(true);
			m_AnimNews.gameObject.SetActive(true);
			m_AnimQuest.gameObject.SetActive(false);
			m_AnimLeft.gameObject.SetActive(true);
			m_AnimQuest.transform.localPosition = Vector3.zero;
		}

		// All areas are marked shown, matching the counters that are now zero.
		m_ShowedTop = true;
		m_ShowedTopLeft = true;
		m_ShowedTopRight = true;
		m_ShowedBottomLeft = true;
		m_ShowedRight = true;
		m_ShowedNews = true;
		m_ShowedQuest = true;
		m_ShowedLeft = true;

		// For Init, HideAll raises every counter so IsShown starts false and the opening slide-in
		// is not skipped.
		if (ui == SimMain.UI.Init) {
			//起動直後にisShownをtrueではなくfalseとして扱い起動スキップをなくす
			HideAll();
		}
	}

	/// <summary>
	/// ステータスの計算.
	/// </summary>
	private void CalcStatus()
	{
		// Advances the counters by this frame's time and writes the shown values to the labels.
		float delta_time = UnityEngine.Time.deltaTime;
		m_Resource.Update(delta_time);
		SetStatusLabel(m_Resource.cur);
	}

	/// <summary>
	/// ポップアップの計算.
	/// </summary>
	private void CalcPopup()
	{
		// Runs only while a popup is open; the labels show PlayerContext's live values, not the
		// animated counters.
		if (m_Popup == Popup.None) {
			return;
		}

		//ポップアップの表示更新
		if (m_CapitalPopupObject.activeSelf == true) {
			// The N0 format adds digit grouping for the current culture and drops decimals; the
			// hourly line is filled only when the time-rate data exists.
			m_LabelCapitalPopup.text = string.Format("{0:N0}", PlayerContext.resource.coin) + " / " + string.Format("{0:N0}", PlayerContext.resource.mat_capa);
			if (PlayerContext.timeRate != null) {
				m_LabelCapitalPopupHour.text = string.Format("{0:N0}", PlayerContext.timeRate.coin) + "+" + string.Format("{0:N0}", PlayerContext.timeRate.coin_bonus);
			}
		}
		if (m_MetalPopupObject.activeSelf == true) {
			m_LabelMetalPopup.text = string.Format("{0:N0}", PlayerContext.resource.iron) + " / " + string.Format("{0:N0}", PlayerContext.resource.mat_capa);
			if (PlayerContext.timeRate != null) {
				m_LabelMetalPopupHour.text = string.Format("{0:N0}", PlayerContext.timeRate.iron) + "+" + string.Format("{0:N0}", PlayerContext.timeRate.iron_bonus);
			}
		}
		if (m_OilPopupObject.activeSelf == true) {
			m_LabelOilPopup.text = string.Format("{0:N0}", PlayerContext.resource.oil) + " / " + string.Format("{0:N0}", PlayerContext.resource.mat_capa);
			if (PlayerContext.timeRate != null) {
				m_LabelOilPopupHour.text = string.Format("{0:N0}", PlayerContext.timeRate.oil) + "+" + string.Format("{0:N0}", PlayerContext.timeRate.oil_bonus);
			}
		}

		// When the three seconds run out, the popup fades and m_Popup returns to None, which stops
		// this method until the next click.
		m_PopupTimer -= UnityEngine.Time.deltaTime;
		if (m_PopupTimer <= 0f) {
			PopupFadeout(m_Popup);
			m_Popup = Popup.None;
		}
	}

	/// <summary>
	/// ステータスラベルを更新する.
	/// </summary>
	/// <param name="status">Status.</param>
	private void SetStatusLabel(Resource.Status status)
	{
		// Labels are left untouched until ApplyResource has recorded a first snapshot; after that,
		// CalcStatus calls this every frame.
		if (m_ResourcePrev == null) {
			return;
		}

		int val;

		// All three gauges share one capacity.
		int capa = status.value[(int)Resource.Index.capacity];

		val = status.value[(int)Resource.Index.coin];
		m_LabelCapital.text = string.Format("{0:N0}", val);
		if (capa == 0) {
			m_SliderCapital.sliderValue = 0f;
		} else {
			// Gauge fill is value over capacity; for example, 250 of 1000 gives 0.25. A capacity
			// of zero gives an empty gauge instead of a division by zero.
			m_SliderCapital.sliderValue = (float)val / (float)capa;
		}

		val = status.value[(int)Resource.Index.iron];
		m_LabelMetal.text = string.Format("{0:N0}", val);
		if (capa == 0) {
			m_SliderMetal.sliderValue = 0f;
		} else {
			m_SliderMetal.sliderValue = (float)val / (float)capa;
		}

		val = status.value[(int)Resource.Index.oil];
		m_LabelOil.text = string.Format("{0:N0}", val);
		if (capa == 0) {
			m_SliderOil.sliderValue = 0f;
		} else {
			m_SliderOil.sliderValue = (float)val / (float)capa;
		}
	}

	/// <summary>
	/// ポップアップをフェードアウトさせる.
	/// </summary>
	/// <param name="popup">フェードアウトさせるポップアップ.</param>
	private void PopupFadeout(Popup popup)
	{
		// The switch uses the current m_Popup. The click handlers call this before reassigning
		// m_Popup, so it fades out the popup being replaced.
		switch (m_Popup) {
			case Popup.Capital:
				m_TweenAlphaCapitalPopupSprite.Play(false);
				m_TweenAlphaCapitalPopupLabel.Play(false);
				m_TweenAlphaCapitalPopupHourLabel.Play(false);
				break;

			case Popup.Metal:
				m_TweenAlphaMetalPopupSprite.Play(false);
				m_TweenAlphaMetalPopupLabel.Play(false);
				m_TweenAlphaMetalPopupHourLabel.Play(false);
				break;

			case Popup.Oil:
				m_TweenAlphaOilPopupSprite.Play(false);
				m_TweenAlphaOilPopupLabel.Play(false);
				m_TweenAlphaOilPopupHourLabel.Play(false);
				break;
		}
	}

	/// <summary>
	/// ニュースアイコンを作成する.
	/// </summary>
	/// <param name="category">Category.</param>
	/// <param name="pos">Position.</param>
	/// <param name="delay">Delay.</param>
	private void CreateNews(sbyte category, Transform root, Vector3 pos, float delay)
	{
		// Instantiates the prefab for one news category, positions it and attaches its click
		// handler; an unmatched category creates nothing.
		Transform t = null;
		UIEventListener.VoidDelegate evt = null;

		switch (category) {
			case (int)NewsCategory.REVIVE:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_01_revive.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsRevive);
				break;
			case (int)NewsCategory.FALL:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_02_fall.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsFall);
				break;
			case (int)NewsCategory.NEW_MAIL:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_03_mail.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsMail);
				break;
			case (int)NewsCategory.PRESENT:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_04_present.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsPresent);
				break;
			case (int)NewsCategory.GRAND_PRIX_CONFIRM:
			case (int)NewsCategory.GRAND_PRIX_RANKER:
				// 同盟イベントを優先して表示.
				if (category.Equals((sbyte)NewsCategory.GRAND_PRIX_CONFIRM) && m_NewsList.Contains((int)NewsCategory.GRAND_PRIX_RANKER)) {
					// The same ranker-over-confirm rule as in CreateNews; this check also covers
					// direct calls.
					break;
				}

				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_05_alliance.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsAlliance);
				break;
			case (int)NewsCategory.BBS:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_06_bbs.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsBbs);
				break;
			case (int)NewsCategory.NEW_BATTLE_REPORT:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_07_report.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsReport);
				break;
			case (int)NewsCategory.VISIT_HISTORY:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_08_visitor.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsVisit);
				break;
			case (int)NewsCategory.FRIEND_LIMIT_OVER:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_09_friend.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsFriend);
				break;
			case (int)NewsCategory.UPDATE_QUEST:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_10_quest.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickNewsQuest);
				break;
			case (int)NewsCategory.EVENT_PASSIVE:
				// The two passive event icons come from their own factories and take data from
				// PlayerContext.news.
				t = PassiveEventIcon.Create(PlayerContext.news.event_raid_limit_time, root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickEventPassive);
				break;
			case (int)NewsCategory.EVENT_PASSIVE_RAID:
				t = PassiveRaidEventIcon.Create(PlayerContext.news.event_raid_alliance_stack_num, root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickEventPassiveRaid);
				break;
				/* へラウナ戦 */
			case (int)NewsCategory.PLATOON_CONFIRM:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_13_platoon.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickPlatoon);
				break;
			case (int)NewsCategory.PLATOON_RESULT_CONFIRM:
				t = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_14_platoon_result.prefab", root).transform;
				evt = new UIEventListener.VoidDelegate(OnClickPlatoonResult);
				break;
		}

		// The icon's TweenPosition from and to x values are both set to the slot x, so its tween
		// keeps it in its column.
		if (t != null) {
			TweenPosition tp = t.GetComponent<TweenPosition>();
			tp.from.x = pos.x;
			tp.to.x = pos.x;
			t.localPosition = pos;
			t.GetComponent<UIEventListener>().onClick = evt;
		}
	}

	/// <summary>
	/// クエストシーン切替.
	/// </summary>
	/// <param name="quest">Quest.</param>
	private void ChangeSceneQuest(SSvQuest quest)
	{
		// With a quest, the quest scene opens at that quest's group; without one, it opens with no
		// arguments.
		if (quest != null) {
			SceneManager.ChangeScene("quest", SceneManager.Type.Object, true, new KeyValuePair<string, object>("quest_group_id", quest.group_id));
		} else {
			SceneManager.ChangeScene("quest", SceneManager.Type.Object, true);
		}
	}

	/// <summary>
	/// 軍資金エリアを表示.
	/// </summary>
	private void _ShowTop()
	{
		// Showing an area that is not hidden does nothing, so extra show calls cannot push the
		// counter below zero.
		if (m_HideTop <= 0) {
			return;
		}

		// Only the call that brings the counter to zero plays the animation. For example, two
		// hides and one show leave the area hidden, and the second show slides it in.
		--m_HideTop;
		if (m_HideTop > 0) {
			return;
		}

		m_AnimTop.gameObject.SetActive(true);
		// The area is activated and its slide animation is played in reverse to slide in; when it
		// finishes, NGUI calls SlideinTop, which sets the shown flag.
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimTop, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinTop";

		// Input comes back as the slide-in starts, while the shown flag is set only when it ends.
		EnableTopEvents();
	}

	/// <summary>
	/// 左上エリアを表示.
	/// </summary>
	private void _ShowTopLeft()
	{
		// Same counter and reverse-animation pattern as _ShowTop.
		if (m_HideTopLeft <= 0) {
			return;
		}

		--m_HideTopLeft;
		if (m_HideTopLeft > 0) {
			return;
		}

		m_AnimTopLeft.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimTopLeft, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinTopLeft";

		EnableTopLeftEvents();
	}

	/// <summary>
	/// 右上エリアを表示.
	/// </summary>
	private void _ShowTopRight()
	{
		// Same counter and reverse-animation pattern as _ShowTop.
		if (m_HideTopRight <= 0) {
			return;
		}

		--m_HideTopRight;
		if (m_HideTopRight > 0) {
			return;
		}

		m_AnimTopRight.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimTopRight, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinTopRight";

		EnableTopRightEvents();
	}

	/// <summary>
	/// 左下エリアを表示.
	/// </summary>
	private void _ShowBottomLeft()
	{
		if (m_HideBottomLeft <= 0) {
			return;
		}

		--m_HideBottomLeft;
		if (m_HideBottomLeft > 0) {
			return;
		}

		m_AnimBottomLeft.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimBottomLeft, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinBottomLeft";

		EnableBottomLeftEvents();
	}

	/// <summary>
	/// 右エリアを表示.
	/// </summary>
	private void _ShowRight()
	{
		if (m_HideRight <= 0) {
			return;
		}

		--m_HideRight;
		if (m_HideRight > 0) {
			return;
		}

		m_AnimRight.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimRight, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinRight";

		EnableRightEvents();
	}

	/// <summary>
	/// ニュースエリアを表示.
	/// </summary>
	private void _ShowNews()
	{
		if (m_HideNews <= 0) {
			return;
		}

		--m_HideNews;
		if (m_HideNews > 0) {
			return;
		}

		// If the news area is active itself but an inactive parent keeps it out of the scene, no
		// animation plays and events stay as they are, although the counter has already reached
		// zero.
		if ((m_AnimNews.gameObject.activeSelf == true) && (m_AnimNews.gameObject.activeInHierarchy == false)) {
			return;
		}

		m_AnimNews.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimNews, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinNews";

		EnableNewsEvents();
	}

	/// <summary>
	/// 受注エリアを表示.
	/// </summary>
	private void _ShowQuest()
	{
		if (m_HideQuest <= 0) {
			return;
		}

		--m_HideQuest;
		if (m_HideQuest > 0) {
			return;
		}

		// Same inactive-parent check as for news.
		if ((m_AnimQuest.gameObject.activeSelf == true) && (m_AnimQuest.gameObject.activeInHierarchy == false)) {
			return;
		}

		m_AnimQuest.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimQuest, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinQuest";

		EnableQuestEvents();
	}

	/// <summary>
	/// 左エリアを表示.
	/// </summary>
	private void _ShowLeft()
	{
		if (m_HideLeft <= 0) {
			return;
		}

		--m_HideLeft;
		if (m_HideLeft > 0) {
			return;
		}

		m_AnimLeft.gameObject.SetActive(true);
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimLeft, AnimationOrTween.Direction.Reverse);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideinLeft";

		EnableLeftEvents();
	}

	/// <summary>
	/// 軍資金エリアを隠す.
	/// </summary>
	private void _HideTop()
	{
		// Every call raises the counter, but only the first one, from 0 to 1, starts the
		// slide-out.
		++m_HideTop;
		if (m_HideTop > 1) {
			return;
		}

		// An area that is not active in the hierarchy cannot play its animation, so its counter
		// rises but its shown flag and events are left unchanged.
		if (m_AnimTop.gameObject.activeInHierarchy == false) {
			return;
		}

		// The forward animation slides the area out; when it finishes, SlideoutTop deactivates the
		// area.
		ActiveAnimation anim = ActiveAnimation.Play(m_AnimTop, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutTop";

		// The shown flag drops at the start of the slide-out, and input is disabled at the same
		// time.
		m_ShowedTop = false;

		DisableTopEvents();
	}

	/// <summary>
	/// 左上エリアを隠す.
	/// </summary>
	private void _HideTopLeft()
	{
		// Same counting rule as _HideTop.
		++m_HideTopLeft;
		if (m_HideTopLeft > 1) {
			return;
		}

		if (m_AnimTopLeft.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimTopLeft, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutTopLeft";

		m_ShowedTopLeft = false;

		DisableTopLeftEvents();
	}

	/// <summary>
	/// 右上エリアを隠す.
	/// </summary>
	private void _HideTopRight()
	{
		++m_HideTopRight;
		if (m_HideTopRight > 1) {
			return;
		}

		if (m_AnimTopRight.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimTopRight, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutTopRight";

		m_ShowedTopRight = false;

		DisableTopRightEvents();
	}

	/// <summary>
	/// 左下エリアを隠す.
	/// </summary>
	private void _HideBottomLeft()
	{
		++m_HideBottomLeft;
		if (m_HideBottomLeft > 1) {
			return;
		}

		if (m_AnimBottomLeft.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimBottomLeft, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutBottomLeft";

		m_ShowedBottomLeft = false;

		DisableBottomLeftEvents();
	}

	/// <summary>
	/// 右エリアを隠す.
	/// </summary>
	private void _HideRight()
	{
		++m_HideRight;
		if (m_HideRight > 1) {
			return;
		}

		if (m_AnimRight.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimRight, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutRight";

		m_ShowedRight = false;

		DisableRightEvents();
	}

	/// <summary>
	/// ニュースエリアを隠す.
	/// </summary>
	private void _HideNews()
	{
		// Same counting rule as _HideTop.
		++m_HideNews;
		if (m_HideNews > 1) {
			return;
		}

		if (m_AnimNews.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimNews, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutNews";

		m_ShowedNews = false;

		DisableNewsEvents();
	}

	/// <summary>
	/// 受注エリアを隠す.
	/// </summary>
	private void _HideQuest()
	{
		++m_HideQuest;
		if (m_HideQuest > 1) {
			return;
		}

		if (m_AnimQuest.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimQuest, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutQuest";

		m_ShowedQuest = false;

		DisableQuestEvents();
	}

	/// <summary>
	/// 左エリアを隠す.
	/// </summary>
	private void _HideLeft()
	{
		++m_HideLeft;
		if (m_HideLeft > 1) {
			return;
		}

		if (m_AnimLeft.gameObject.activeInHierarchy == false) {
			return;
		}

		ActiveAnimation anim = ActiveAnimation.Play(m_AnimLeft, AnimationOrTween.Direction.Forward);
		anim.eventReceiver = gameObject;
		anim.callWhenFinished = "SlideoutLeft";

		m_ShowedLeft = false;

		DisableLeftEvents();
	}

	/// <summary>
	/// ニュースをクリアする.
	/// </summary>
	private void ClearNews()
	{
		// Destroys the icons and empties the list, so the next UpdateNews rebuilds the icons
		// regardless of the list comparison.
		foreach (Transform child in m_NewsIconRoot) {
			Destroy(child.gameObject);
		}

		m_NewsList.Clear();
	}

	/// <summary>
	/// クエストをクリアする.
	/// </summary>
	private void ClearQuest()
	{
		// A null or empty list means there is nothing to destroy.
		if (m_QuestList == null || m_QuestList.Count <= 0) {
			return;
		}

		foreach (SimQuestIcon icon in m_QuestList) {
			if (icon == null) {
				continue;
			}

			// Icons whose objects Unity has already destroyed are skipped before Destroy is
			// called.
			if (icon.gameObject == null) {
				continue;
			}

			Destroy(icon.gameObject);
		}
		m_QuestList.Clear();
	}

	/// <summary>
	/// ニュースを更新する.
	/// </summary>
	private void UpdateNews()
	{
		// Both the news object and its category array must exist; otherwise bingo and news are
		// left as they are.
		if (PlayerContext.news == null) {
			return;
		}

		if (PlayerContext.news.category == null) {
			return;
		}

		//--------------------------------------------
		// ビンゴ更新.
		//--------------------------------------------
		if (PlayerContext.news.bingo_prize_num > 0) {
			// The bingo icon is shown only while there is at least one bingo prize.
			m_BingoObject.SetActive(true);
		} else {
			m_BingoObject.SetActive(false);
		}

		//--------------------------------------------
		// ニュース更新.
		//--------------------------------------------
		bool changed = true;
		// Copies the server categories into a temporary list so they can be sorted without
		// changing PlayerContext.
		BetterList<sbyte> categories = new BetterList<sbyte>(PlayerContext.news.category.Length);
		for (int i = 0; i < PlayerContext.news.category.Length; i++) {
			categories.Add(PlayerContext.news.category[i]);
		}

		// Sorting ascending makes the comparison independent of server order; for example, server
		// [5, 2] becomes [2, 5] and matches a stored [2, 5].
		categories.Sort(delegate(sbyte l, sbyte r) {
			if (l < r) {
				return -1;
			} else if (l > r) {
				return 1;
			} else {
				return 0;
			}
		});

		// The name is inverted: changed stays true only when the sizes match and every element
		// matches, and the rebuild below runs when it ends up false.
		if (categories.size == m_NewsList.size) {
			for (int i = 0; i < m_NewsList.size; i++) {
				if (m_NewsList[i] != categories[i]) {
					changed = false;
					break;
				}

			}
		} else {
			changed = false;
		}

		// On any difference the stored list is replaced with the sorted copy and every news icon
		// is recreated.
		if (!changed) {
			m_NewsList.Clear();

			for (int i = 0; i < categories.size; i++) {
				m_NewsList.Add(categories[i]);
			}

			CreateNews();
		}

		// The temporary list is released after use.
		categories.Release();
		categories = null;
	}

	/// <summary>
	/// クエストを更新する.
	/// </summary>
	private void UpdateQuest()
	{
		// Adds or refreshes the icon for one quest at a priority, keeping m_QuestList ordered by
		// priority with each icon's name and height matching its index.
		System.Action<SSvQuest, int> create = delegate(SSvQuest q, int priority) {
			if (q == null) {
				return;
			}

			// 不可視指定.
			if (q.visible_menu == 0) {
				return;
			}

			SimQuestIcon icon = m_QuestList.Find(delegate(SimQuestIcon t) {
				return (t.Quest.quest_id == q.quest_id);
			}
			);

			// An existing icon for the same quest_id just takes the new quest data and keeps its
			// slot.
			if (icon != null) {
				icon.Quest = q;
				return;
			}

			// 新規作成する.
			int n = priority;
			// The insert index starts at the priority, capped at the list length.
			if (n > m_QuestList.Count) {
				n = m_QuestList.Count;
			}

			// The index then moves up past every icon with a higher priority. For example, with
			// priorities [0, 3] and a new priority 2, n starts at 2, moves to 1 past the 3, and
			// stops at the 0.
			for (; 0 < n && priority < m_QuestList[n - 1].Priority; n--)
				;

			// The new icon is named with its four-digit index, for example "0001", and placed 68 *
			// n below the root.
			icon = UIManager.Instantiate("Assets/Resources/Prefabs/Sim/quest_icon.prefab", "sim_ui", UIAnchor.Side.Center, m_QuestIconRoot, string.Format("{0:D4}", n)).GetComponent<SimQuestIcon>();
			icon.Quest = q;
			icon.Priority = priority;
			icon.OnClickDelegate = OnClickQuestIcon;
			Vector3 pos = icon.transform.localPosition;
			pos.y -= (QUEST_ICON_DISTANCE * n);
			icon.transform.localPosition = pos;

			// Inserting at n keeps m_QuestList ordered by priority.
			m_QuestList.Insert(n, icon);

			// Every icon after the new one is renamed to its new index and moved down one step.
			for (int i = n + 1; i < m_QuestList.Count; i++) {
				m_QuestList[i].name = string.Format("{0:D4}", i);
				m_QuestList[i].TransferDown(QUEST_ICON_DISTANCE);
			}

		};

		//
		// 削除.
		//
		for (int i = 0; i < m_QuestList.Count; ) {
			// Removal pass: an icon whose quest_id is no longer in PlayerContext.quest is removed,
			// a clear effect plays at its slot, and the icons below move up one step and take new
			// names. Array.Find throws when PlayerContext.quest is null, so this pass needs that
			// array whenever icons exist.
			SimQuestIcon icon = m_QuestList[i];
			SSvQuest quest = System.Array.Find(PlayerContext.quest, delegate(SSvQuest t) {
				return (t.quest_id == icon.Quest.quest_id);
			}
			);

			if (quest == null) {
				m_QuestList[i].Remove();
				m_QuestList.RemoveAt(i);

				// クリアエフェクトを発生させる.
				GameObject obj = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/Effects/ef_quest_clear.prefab", m_QuestIconRoot);
				Vector3 pos = obj.transform.localPosition;
				pos.y -= (QUEST_ICON_DISTANCE * i);
				obj.transform.localPosition = pos;

				for (int j = i; j < m_QuestList.Count; j++) {
					m_QuestList[j].name = string.Format("{0:D4}", j);
					m_QuestList[j].TransferUp(QUEST_ICON_DISTANCE);
				}
			} else {
				// i advances only when nothing was removed, because a removal shifts the next icon
				// into slot i.
				++i;
			}
		}

		//
		// クエストアイコン生成.
		//

		// デイリークエスト.
		SSvQuest t_quest;
		// The daily tab uses the top priority, Event (0), then Main (1).
		t_quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)CommonDef.QUEST_CATEGORY.DAILY);
		if (t_quest != null) {
			create(t_quest, (int)QuestOrder.Event);
		}

		// メインクエスト.
		t_quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)CommonDef.QUEST_CATEGORY.MAIN);
		if (t_quest != null) {
			create(t_quest, (int)QuestOrder.Main);
		}

		// Farming, strategy and action icons are added only when sub quests are unlocked, using
		// priorities 2 to 4.
		if (PlayerContext.menuInfo.is_sub_quest != 0) {
			// サブクエストが解放されている場合.

			// 農場クエスト.
			t_quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)CommonDef.QUEST_CATEGORY.FARMING);
			if (t_quest != null) {
				create(t_quest, (int)QuestOrder.Farming);
			}

			// 戦略クエスト.
			t_quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)CommonDef.QUEST_CATEGORY.STRATEGY);
			if (t_quest != null) {
				create(t_quest, (int)QuestOrder.Strategy);
			}

			// アクションクエスト.
			t_quest = CommonDef.GetQuestTab(PlayerContext.quest, (int)CommonDef.QUEST_CATEGORY.ACTION);
			if (t_quest != null) {
				create(t_quest, (int)QuestOrder.Action);
			}
		}
	}

	/// <summary>
	/// クエストアイコンをクリックしたイベント.
	/// </summary>
	/// <param name="quest_icon">Quest icon.</param>
	private void OnClickQuestIcon(SimQuestIcon quest_icon)
	{
		// Hides everything but the quest column while the quest's skit or detail dialog is open;
		// OpenQuestDetailWindow's cleared callback shows it again.
		SSvQuest quest = quest_icon.Quest;

        // The field map's dialog flag is set when a field map exists, and reset in the same way
        // when the quest is cleared.
        if (FieldmapMain.Instance != null)
            FieldmapMain.Instance.Manager.OtherDialogSet(true);
		SimMain.Instance.HideExceptQuestIcon();

		if (quest.skit_flag != 0) {
			// A finished quest with a clear skit replays that skit and then shows the HUD, with no
			// detail dialog.
			if (quest.finished_flg != 0 && quest.skit_clear_id != 0) {
				// クエスト達成済.
				// 最後のスキットを再生.
				SkitPlayer player = SkitPlayer.PlayScene("overlay", quest.skit_clear_id);
				player.onFinish = () =>
				{
					SimMain.Instance.ShowExceptQuestIcon();
				};
			} else if (quest.new_flg != 0 && quest.skit_start_id != 0 && quest.complete_flg != 0 && quest.skit_clear_id != 0) {
				// 新規開放 スキット既読 クエスト達成済.
					// 最初から最後まで再生.
				QuestConnector.Instance.CheckNewQuest(quest, true, null);
				// A new quest whose start and clear skits both exist and which is complete is
				// marked seen, played from beginning to end, and then opened in the detail dialog.
				QuestSkitManager.PlaySkitFromBeginTillEnd(quest, () =>
				{
					OpenQuestDetailWindow(quest);
				});
			} else if (quest.new_flg != 0 && quest.skit_start_id != 0) {
				// A new quest with a start skit is marked seen and plays that skit before the
				// dialog opens.
				QuestConnector.Instance.CheckNewQuest(quest, true, null);
				// クエスト開始スキットを再生.
				SkitPlayer player = SkitPlayer.PlayScene("overlay", quest.skit_start_id);
				player.onFinish = () =>
				{
					OpenQuestDetailWindow(quest);
				};
			} else if (quest.complete_flg != 0 && quest.skit_clear_id != 0) {
				// クエスト達成 クリアスキット再生.
				if (quest.new_flg != 0) {
					// A completed quest with a clear skit is marked seen if it is new, or has its
					// skit flag checked otherwise, and the clear skit plays before the dialog.
					QuestConnector.Instance.CheckNewQuest(quest, true, null);
				} else {
					QuestConnector.Instance.CheckSkitFlag(quest, null);
				}
				SkitPlayer player = SkitPlayer.PlayScene("overlay", quest.skit_clear_id);
				player.onFinish = () =>
				{
					OpenQuestDetailWindow(quest);
				};
			} else {
				// スキットなし.
				OpenQuestDetailWindow(quest);
			}
		} else {
			// スキットなし.
			if (quest.new_flg != 0) {
				// Quests without skits are marked seen if new, and the dialog opens straight away.
				QuestConnector.Instance.CheckNewQuest(quest, false, null);
			}
			OpenQuestDetailWindow(quest);
		}

		// Refreshes the clicked icon right after the branch is chosen, without waiting for any
		// skit to finish.
		quest_icon.UpdateQuest();
	}

	/// <summary>
	/// 軍資金エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutTop()
	{
		// Runs when the slide-out animation ends: the area is deactivated and then the external
		// callback runs.
		m_AnimTop.gameObject.SetActive(false);

		if (m_SlideoutTopDelegate != null) {
			m_SlideoutTopDelegate();
		}
	}

	/// <summary>
	/// 左上エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutTopLeft()
	{
		m_AnimTopLeft.gameObject.SetActive(false);

		if (m_SlideoutTopLeftDelegate != null) {
			m_SlideoutTopLeftDelegate();
		}
	}

	/// <summary>
	/// 右上エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutTopRight()
	{
		m_AnimTopRight.gameObject.SetActive(false);

		if (m_SlideoutTopRightDelegate != null) {
			m_SlideoutTopRightDelegate();
		}
	}

	/// <summary>
	/// 左下エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutBottomLeft()
	{
		m_AnimBottomLeft.gameObject.SetActive(false);

		if (m_SlideoutBottomLeftDelegate != null) {
			m_SlideoutBottomLeftDelegate();
		}
	}

	/// <summary>
	/// 右エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutRight()
	{
		m_AnimRight.gameObject.SetActive(false);

		if (m_SlideoutRightDelegate != null) {
			m_SlideoutRightDelegate();
		}
	}

	/// <summary>
	/// ニュースエリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutNews()
	{
		m_AnimNews.gameObject.SetActive(false);

		if (m_SlideoutNewsDelegate != null) {
			m_SlideoutNewsDelegate();
		}
	}

	/// <summary>
	/// 受注エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutQuest()
	{
		m_AnimQuest.gameObject.SetActive(false);

		if (m_SlideoutQuestDelegate != null) {
			m_SlideoutQuestDelegate();
		}
	}

	/// <summary>
	/// 左エリアがスライドアウトしたことを通知する.
	/// </summary>
	private void SlideoutLeft()
	{
		m_AnimLeft.gameObject.SetActive(false);

		if (m_SlideoutLeftDelegate != null) {
			m_SlideoutLeftDelegate();
		}
	}

	/// <summary>
	/// 軍資金エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinTop()
	{
		// Runs when the slide-in animation ends: the shown flag is set and then the external
		// callback runs.
		m_ShowedTop = true;

		if (m_SlideinTopDelegate != null) {
			m_SlideinTopDelegate();
		}
	}

	/// <summary>
	/// 左上エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinTopLeft()
	{
		m_ShowedTopLeft = true;

		if (m_SlideinTopLeftDelegate != null) {
			m_SlideinTopLeftDelegate();
		}
	}

	/// <summary>
	/// 右上エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinTopRight()
	{
		m_ShowedTopRight = true;

		if (m_SlideinTopRightDelegate != null) {
			m_SlideinTopRightDelegate();
		}
	}

	/// <summary>
	/// 左下エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinBottomLeft()
	{
		m_ShowedBottomLeft = true;

		if (m_SlideinBottomLeftDelegate != null) {
			m_SlideinBottomLeftDelegate();
		}
	}

	/// <summary>
	/// 右エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinRight()
	{
		m_ShowedRight = true;

		if (m_SlideinRightDelegate != null) {
			m_SlideinRightDelegate();
		}
	}

	/// <summary>
	/// ニュースエリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinNews()
	{
		m_ShowedNews = true;

		if (m_SlideinNewsDelegate != null) {
			m_SlideinNewsDelegate();
		}
	}

	/// <summary>
	/// 受注エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinQuest()
	{
		m_ShowedQuest = true;

		if (m_SlideinQuestDelegate != null) {
			m_SlideinQuestDelegate();
		}
	}

	/// <summary>
	/// 左エリアがスライドインしたことを通知する.
	/// </summary>
	private void SlideinLeft()
	{
		m_ShowedLeft = true;

		if (m_SlideinLeftDelegate != null) {
			m_SlideinLeftDelegate();
		}
	}

	/// <summary>
	/// 軍資金ポップアップのフェードアウト完了通知.
	/// </summary>
	private void FinishedPopupCapital()
	{
		// Keeps the object active if this popup was reopened while it was fading out.
		if (m_Popup == Popup.Capital) {
			return;
		}

		m_CapitalPopupObject.SetActive(false);
	}

	/// <summary>
	/// 資材ポップアップのフェードアウト完了通知.
	/// </summary>
	private void FinishedPopupMetal()
	{
		if (m_Popup == Popup.Metal) {
			return;
		}

		m_MetalPopupObject.SetActive(false);
	}

	/// <summary>
	/// 資源ポップアップのフェードアウト完了通知.
	/// </summary>
	private void FinishedPopupOil()
	{
		if (m_Popup == Popup.Oil) {
			return;
		}

		m_OilPopupObject.SetActive(false);
	}

	/// <summary>
	/// 資源受け取りエフェクトのフェード完了通知.
	/// </summary>
	private void FinishedHarvestEffect(UITweener anim)
	{
		// The receive effect hides itself once its tween has finished.
		anim.gameObject.SetActive(false);
	}

	/// <summary>
	/// 軍資金ボタンを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickCapital(GameObject go)
	{
		// Clicking the resource whose popup is already open only restarts the three-second timer.
		if (m_Popup == Popup.Capital) {
			m_PopupTimer = POPUP_TIME;
			return;
		}

		m_CapitalPopupObject.SetActive(true);
		// The previous popup, if any, is faded before m_Popup is switched, because PopupFadeout
		// reads m_Popup.
		PopupFadeout(m_Popup);
		m_TweenAlphaCapitalPopupSprite.Play(true);
		m_TweenAlphaCapitalPopupLabel.Play(true);
		m_TweenAlphaCapitalPopupHourLabel.Play(true);
		m_PopupTimer = POPUP_TIME;
		m_Popup = Popup.Capital;
	}

	/// <summary>
	/// 資材ボタンを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickMetal(GameObject go)
	{
		if (m_Popup == Popup.Metal) {
			m_PopupTimer = POPUP_TIME;
			return;
		}

		m_MetalPopupObject.SetActive(true);
		PopupFadeout(m_Popup);
		m_TweenAlphaMetalPopupSprite.Play(true);
		m_TweenAlphaMetalPopupLabel.Play(true);
		m_TweenAlphaMetalPopupHourLabel.Play(true);
		m_PopupTimer = POPUP_TIME;
		m_Popup = Popup.Metal;
	}

	/// <summary>
	/// 燃料ボタンを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickOil(GameObject go)
	{
		if (m_Popup == Popup.Oil) {
			m_PopupTimer = POPUP_TIME;
			return;
		}

		m_OilPopupObject.SetActive(true);
		PopupFadeout(m_Popup);
		m_TweenAlphaOilPopupSprite.Play(true);
		m_TweenAlphaOilPopupLabel.Play(true);
		m_TweenAlphaOilPopupHourLabel.Play(true);
		m_PopupTimer = POPUP_TIME;
		m_Popup = Popup.Oil;
	}

	/// <summary>
	/// プロフィールボタンを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickProfile(GameObject go)
	{
		// Opens the player's own profile by passing PlayerContext.userID.
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true,
			new KeyValuePair<string, object>("user_id", PlayerContext.userID));
	}

	/// <summary>
	/// 新着プレゼントを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsPresent(GameObject go)
	{
		// The news handlers ignore clicks while a SIM server request is in progress.
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		SceneManager.ChangeScene("presentbox", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// 新着メールを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsMail(GameObject go)
	{
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		SceneManager.ChangeScene("mail", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// 新着同盟発言を押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsAlliance(GameObject go)
	{
		// request_list stays 0 with neither grand prix category, is 3 with both, and otherwise
		// selects the first-rank announcement or the ranking view.
		int request_list = 0;
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		if (m_NewsList.Contains((int)NewsCategory.GRAND_PRIX_RANKER)) {
			if (m_NewsList.Contains((int)NewsCategory.GRAND_PRIX_CONFIRM)) {
				// １位発表 & 結果確定 の２件取れる事があり得る.
				request_list = 3;
			} else {
                // 先に発生しないと結果確定は取れない.
                request_list = (int)AllianceScreen.WhiteBoardReqList.FirstRankAnnounce;
			}
		} else if (m_NewsList.Contains((int)NewsCategory.GRAND_PRIX_CONFIRM)) {
            // 結果確定.
            request_list = (int)AllianceScreen.WhiteBoardReqList.Ranking;
		}

		SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, new KeyValuePair<string, object>("request_list", request_list));
	}

	/// <summary>
	/// 新着ブログを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsBbs(GameObject go)
	{
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		SceneManager.ChangeScene("board", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// 新着バトルログを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsReport(GameObject go)
	{
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		// Report list arguments: a daily war opens the daily list at page 1, any other war with a
		// positive battle_id opens that battle's list with the saved report filter, and with no
		// battle the plain report scene opens.
		List<KeyValuePair<string, object>> param = new List<KeyValuePair<string, object>>();
		param.Add(new KeyValuePair<string, object>("reportListAnimationIndex", 2));

		SSvBattleReportBattleList item = new SSvBattleReportBattleList();
		item.battle_id = PlayerContext.warInfo.battle_id;
		item.name = PlayerContext.warInfo.battle_name;

		param.Add(new KeyValuePair<string, object>("SelectBattleReportBattleList", item));

		if (PlayerContext.warInfo.battle_type == (int)WAR_TYPE.DAILY) {
			param.Add(new KeyValuePair<string, object>("serverApiName", "BattleReportDailyList"));
			param.Add(new KeyValuePair<string, object>("page", 1));
			param.Add(new KeyValuePair<string, object>("daily_begin_day_id", PlayerContext.warInfo.daily_begin_day_id));

			SceneManager.ChangeScene("report_list", SceneManager.Type.Object, true, param.ToArray());
		} else if (PlayerContext.warInfo.battle_id > 0) {
			param.Add(new KeyValuePair<string, object>("serverApiName", "BattleReportList"));
			param.Add(new KeyValuePair<string, object>("battle_id", PlayerContext.warInfo.battle_id));
			param.Add(new KeyValuePair<string, object>("battle_type", PlayerContext.warInfo.battle_type));
			param.Add(new KeyValuePair<string, object>("page", 1));
			param.Add(new KeyValuePair<string, object>("filter", SystemFunction.LoadUserInt("report_filter", 0)));

			SceneManager.ChangeScene("report_list", SceneManager.Type.Object, true, param.ToArray());
		} else {
			SceneManager.ChangeScene("report", SceneManager.Type.Object, true);
		}
	}

	private void OnClickPlatoon(GameObject go)
	{
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		// HERAULT battles open the field map; other types open the quick battle scene with a
		// different scene type flag.
		if (PlayerContext.warInfo.battle_type == (int)WAR_TYPE.HERAULT) {
			SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
		} else {
			SceneManager.ChangeScene("battle_quick_vs", SceneManager.Type.Object, false);
		}
	}

	private void OnClickPlatoonResult(GameObject go)
	{
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		// Opens the result scene for the quick battle id from the news, passed as a HERAULT battle
		// with an empty name.
		List<KeyValuePair<string, object>> param = new List<KeyValuePair<string, object>>();
		param.Add(new KeyValuePair<string, object>("battle_id", PlayerContext.news.quick_battle_id));
		param.Add(new KeyValuePair<string, object>("battle_type", (int)WAR_TYPE.HERAULT));

		SSvBattleReportBattleList item = new SSvBattleReportBattleList();
		item.battle_id = PlayerContext.news.quick_battle_id;
		item.name = string.Empty;

		param.Add(new KeyValuePair<string, object>("SelectBattleReportBattleList", item));

		SceneManager.ChangeScene("fin_result", SceneManager.Type.Object, true, param.ToArray());
	}

	/// <summary>
	/// 友達申請を押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsFriend(GameObject go)
	{
		// 友達申請タブを開けた状態で、シーン移動する.
		SceneManager.ChangeScene("friend", SceneManager.Type.Object, true, new KeyValuePair<string, object>("friend_tab", FriendDef.FriendTab.Notifications));
	}

	/// <summary>
	/// クエスト更新を押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsQuest(GameObject go)
	{
		// Opens the quest scene at the last cleared quest, or with no group if there is none.
		ChangeSceneQuest(PlayerContext.GetLastClearQuest());
	}

	/// <summary>
	/// イベント報酬（共闘）を押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickEventPassive(GameObject go)
	{
		// イベントシーンへ移動.
		SceneManager.ChangeScene("event_passive", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// イベント報酬（共闘）を押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickEventPassiveRaid(GameObject go)
	{
		// イベントシーンへ移動.
		SceneManager.ChangeScene("event_passive_raid", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// 訪問履歴を押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsVisit(GameObject go)
	{
		// 履歴へ移動する.
		SceneManager.ChangeScene("history", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// 拠点が陥落したを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsFall(GameObject go)
	{
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		// The dialog is built inside its own UI group, and the window's close callback clears that
		// group, so closing removes everything the popup created.
		UIManager.BeginGroup("news_castle_broken");

		GameObject popup = UIManager.Instantiate("Assets/Resources/Prefabs/Sim/sim_news_dialog_castle_broken.prefab", "overlay");
		WindowBase window = popup.GetComponentInChildren<WindowBase>();
		window.ClosedDelegate = (WindowBase wb) =>
		{
			UIManager.ClearGroup("news_castle_broken");
		};

		SimNewsDialogCastleBroken dialog = popup.GetComponent<SimNewsDialogCastleBroken>();
		// The dialog gets the revive time from the news, and its OK button closes the window.
		dialog.ReviveTime = PlayerContext.news.revive_time;
		dialog.OKButtonDelegate = () =>
		{
			window.Close();
		};

		UIManager.EndGroup();
	}

	/// <summary>
	/// 拠点復帰クリック.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsRevive(GameObject go)
	{
		// Nothing is sent until the player confirms; the request then stores its handle so
		// OnSingletonDestroy can abort it.
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		ConfirmDialog.Open(Localization.instance.Get("BATTLEFIELD_LABEL_CASTLE_RECOVERY_CONFIRM"), "overlay", null, null, null, () =>
		{
			m_CurrentWebRequest = ServerWebRequestFacade.Request(
			delegate(SERVER_TYPE serverType) {
				ServerWebResponse res = ServerWebAccessManager.Instance(serverType).GetResponseData();
				BattleCastleRecoveryResponse acceptResponse = res as BattleCastleRecoveryResponse;
				// The news is replaced only when the response carries news.
				if (acceptResponse.news != null) {
					PlayerContext.news = acceptResponse.news;
				}

				SimpleDialog.Open(Localization.instance.Get("BATTLEFIELD_LABEL_CASTLE_RECOVERY_RESULT"), "overlay", null,
					() =>
					{
						// CastleRecoveryDelegate runs when the result dialog is dismissed, not
						// when the response arrives.
						if (CastleRecoveryDelegate != null) {
							CastleRecoveryDelegate();
						}
					}, null, null);

				// The handle is cleared once the response is handled, so a later destroy does not
				// abort a finished request.
				m_CurrentWebRequest = null;
			},

			delegate(SERVER_TYPE serverType) {
				// The error path reads the response and clears the handle; retrying is left to the
				// web manager.
				ServerWebAccessManager.Instance(serverType).GetResponseData();

				// エラー時はWebManagerにリトライを任せる.
				m_CurrentWebRequest = null;
			},

			BattleCastleRecoveryRequest.Create(PlayerContext.warInfo.castle_field_id),
				BattleFinCheck.ErrMsgHandler
			);
		}, null);
	}

	/// <summary>
	/// エネミーアラートを押されたイベント.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickNewsAlert(GameObject go)
	{
		// Only forwards the click; without a delegate the click does nothing.
		if (EnemyAlertClickedDelegate != null) {
			EnemyAlertClickedDelegate();
		}
	}

	/// <summary>
	/// 計算処理.
	/// </summary>
	private void Process()
	{
		// The counters are updated before the popup each frame.
		CalcStatus();
		CalcPopup();
	}
}
