/*
 * Runs the sim screen's main menu overlay as a singleton: Create builds the prefab and the chat
 * view once and calls Initialize, and later Create calls only Reload the existing instance for a
 * new SimMain.UI mode. Four bottom panels (bottom, bottom-left, bottom-right, chat) slide in and
 * out through nested hide counters, slide flags and shown flags, which IsSlide and IsHide expose
 * to callers. The menu button toggles m_Open and plays m_MenuClipName forward or reverse;
 * FinishedMenu, or HideClose directly, then restores the other UI, and StaticManager Push/Pop
 * calls bracket each open period. Opening rebuilds the banner page view and its page markers, and
 * most feature buttons change scene and then call Rewind to fold the menu back. PlayerContext
 * update delegates are subscribed in OnSingletonAwake and removed in OnSingletonDestroy, so
 * resource, war, telop and menu-info updates reach this object only while it exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// メインメニュー
/// </summary>
public class SimMainMenu : SingletonBase<SimMainMenu>
{
	/// <summary>
	/// バナー種類
	/// </summary>
	enum BannerType : int
	{
		/// <summary>
		/// Chosen in SetSlideinActivity: Default when in tutorial or when there are no banners,
		/// Single for exactly one banner, Multi for two or more; UpdateBanner and OnClickBanner
		/// branch on it.
		/// </summary>
		Default = 0,
		Single,
		Multi,
	}

	/// <summary>最小ボタン枠幅.</summary>
	private const float FRAME_WIDTH_MIN = 16.0f;
	/// <summary>1文字ごとのボタン枠幅.</summary>
	private const float FRAME_WIDTH_PER_CHAR = 16.0f;

	/// <summary>メニューボタン戻り押下時間.</summary>
	private const float MENU_BACK_PRESS_TIME = 0.5f;

	/// <summary>クエストアイコンのオフセット座標.</summary>
	private const float QUEST_ICON_OFFSET_X = 60.0f;
	/// <summary>クエストアイコンのオフセット座標.</summary>
	private const float QUEST_ICON_OFFSET_Y = 120.0f;

	/// <summary>メニュースワイプ判定（横）.</summary>
	private const float MAIN_MENU_DRAG_DISTANCE_X = -8f;
	/// <summary>作戦スワイプ判定（縦）.</summary>
	private const float WAR_DRAG_DISTANCE_Y = 8f;
	/// <summary>選択スワイプ速度.</summary>
	private const float MENU_SWIPE_VELOCITY = 1.0f;
	/// <summary>バナーチェック間隔.</summary>
	private const float BANNER_CHECK_DISTANCE_X = 9f;

	//=========================================================================
	// 変数(SerializeField)
	//=========================================================================
	/// <summary>
	/// テロップ
	/// </summary>
	[SerializeField] SimMainMenuTelop m_Telop = null;
	/// <summary>
	/// 時刻表示パネル
	/// </summary>
	[SerializeField] UILabel    m_LabelTime = null;
	/// <summary>
	/// 壁表示パネル
	/// </summary>
	[SerializeField] UISprite   m_SpriteWall = null;

	/// <summary>
	/// AP表示用オブジェクト.
	/// </summary>
	[SerializeField] GameObject m_ActPlayObject = null;
	/// <summary>
	/// AP表示用文字列.
	/// </summary>
	[SerializeField] UILabel m_LabelActPlay = null;
	/// <summary>
	/// AP表示用枠.
	/// </summary>
	[SerializeField] UISprite m_SpriteActPlay = null;

	/// <summary>
	/// 下部アニメ
	/// </summary>
	[SerializeField] Animation  m_AnimBottom = null;
	/// <summary>
	/// 左下アニメ
	/// </summary>
	[SerializeField] Animation  m_AnimBottomLeft = null;
	/// <summary>
	/// 右下アニメ
	/// </summary>
	[SerializeField] Animation  m_AnimBottomRight = null;
	/// <summary>
	/// チャットアニメ
	/// </summary>
	[SerializeField] Animation  m_AnimChat = null;

	/// <summary>
	/// 壁のオブジェクト.
	/// </summary>
	[SerializeField] GameObject m_WallObject = null;
	/// <summary>
	/// メニュー関連.
	/// </summary>
	[SerializeField] GameObject m_MainMenuObject = null;
	/// <summary>
	/// メニュー関連.
	/// </summary>
	[SerializeField] GameObject m_SubMenuObject = null;
	/// <summary>
	/// メニュー関連.
	/// </summary>
	[SerializeField] GameObject m_TopLeftObject = null;
	/// <summary>
	/// メニュー関連.
	/// </summary>
	[SerializeField] GameObject m_TopRightObject = null;

	/// <summary>
	/// ハロメニューアニメ
	/// </summary>
	[SerializeField] Animation       m_HaroAnimation = null;
	/// <summary>
	/// 停止処理用
	/// </summary>
	[SerializeField] ActiveAnimation m_HaroActiveAnim = null;
	/// <summary>
	/// メニューアニメ
	/// </summary>
	[SerializeField] Animation       m_MenuAnimation = null;
	/// <summary>
	/// 停止処理用
	/// </summary>
	[SerializeField] ActiveAnimation m_MenuActiveAnim = null;

	/// <summary>
	/// イベントバナーの表示オブジェクト
	/// </summary>
	[SerializeField] GameObject m_BannerEventObject = null;
	/// <summary>
	/// イベントバナーのテクスチャ
	/// </summary>
	[SerializeField] UITexture m_TextureEventBanner = null;
	/// <summary>
	/// イベントバナーボタン
	/// </summary>
	[SerializeField] UIEventListener m_EventBannerEvent = null;

	/// <summary>
	/// ページ表示コンポーネント.
	/// </summary>
	[SerializeField] PageView  m_BannerPageView = null;
	/// <summary>
	/// ページ表示オブジェクト.
	/// </summary>
	[SerializeField] GameObject m_BannerPageObject = null;
	/// <summary>
	/// 矢印表示.
	/// </summary>
	[SerializeField] GameObject m_BannerArrowObject = null;

	/// <summary>
	/// 戦争状態表示用オブジェクト.
	/// </summary>
	[SerializeField] GameObject m_WarEntryObject = null;
	/// <summary>
	/// 戦争状態表示用スプライト.
	/// </summary>
	[SerializeField] UISprite   m_SpriteWarEntry = null;
	/// <summary>
	/// 戦争状態表示用文字列.
	/// </summary>
	[SerializeField] UILabel    m_LabelWarEntry = null;
	/// <summary>
	/// 戦争状態表示用色.
	/// </summary>
	[SerializeField] Color      m_WarEntryEnableColor;
	/// <summary>
	/// 戦争状態表示用色.
	/// </summary>
	[SerializeField] Color      m_WarEntryAlreadyColor;
	/// <summary>
	/// 戦争状態表示用色.
	/// </summary>
	[SerializeField] Color      m_WarStandEnableColor;
	/// <summary>
	/// 戦争状態表示用色.
	/// </summary>
	[SerializeField] Color      m_WarStandingColor;

	/// <summary>遠征座標.</summary>
	[SerializeField] Transform m_FieldTransform = null;
	/// <summary>戻るオブジェクト.</summary>
	[SerializeField] GameObject m_MenuBackObject = null;
	/// <summary>
	/// イベント表示の親.
	/// </summary>
	[SerializeField] Transform[] m_EventRoot = null;

	/// <summary>ターゲットメニュー位置.</summary>
	[SerializeField] Transform m_BottomTargetTransform = null;
	/// <summary>メインメニュー位置.</summary>
	[SerializeField] Transform m_BottomMainTransform = null;
	/// <summary>サブメニュー位置.</summary>
	[SerializeField] Transform m_BottomMenuTransform = null;

	/// <summary>ターゲットメニュー位置.</summary>
	[SerializeField] Transform m_BottomLeftTargetTransform = null;
	/// <summary>メインメニュー位置.</summary>
	[SerializeField] Transform m_BottomLeftMainTransform = null;
	/// <summary>サブメニュー位置.</summary>
	[SerializeField] Transform m_BottomLeftMenuTransform = null;

	/// <summary>ターゲットメニュー位置.</summary>
	[SerializeField] Transform m_BottomRightTargetTransform = null;
	/// <summary>メインメニュー位置.</summary>
	[SerializeField] Transform m_BottomRightMainTransform = null;
	/// <summary>サブメニュー位置.</summary>
	[SerializeField] Transform m_BottomRightMenuTransform = null;

	/// <summary>メインメニュー位置.</summary>
	[SerializeField] Transform m_ChatMainTransform = null;
	/// <summary>サブメニュー位置.</summary>
	[SerializeField] Transform m_ChatMenuTransform = null;

	/// <summary>メインメニュー背景表示用オブジェクト.</summary>
	[SerializeField] GameObject m_BottomRightPlateMainObject = null;
	/// <summary>サブメニュー背景表示用オブジェクト.</summary>
	[SerializeField] GameObject m_BottomRightPlateMenuObject = null;

	/// <summary>自軍玩家アイコン.</summary>
	[SerializeField] UITexture m_TexturePlayer = null;
	/// <summary>自軍玩家名.</summary>
	[SerializeField] UILabel m_LabelPlayerName = null;
	/// <summary>自軍所属連合名.</summary>
	[SerializeField] UILabel m_LabelAllianceName = null;
	/// <summary>自軍ランキング.</summary>
	[SerializeField] UILabel m_LabelRanking = null;
	/// <summary>自軍戦闘レベル.</summary>
	[SerializeField] UILabel m_LabelRank = null;
	/// <summary>CP文字.</summary>
	[SerializeField] UILabel m_LabelCp = null;
	/// <summary>DP文字.</summary>
	[SerializeField] UILabel m_LabelDp = null;
	/// <summary>枠色.</summary>
	[SerializeField] UISprite m_SpriteColor = null;

	/// <summary>キャラクター情報・出撃編成下部.</summary>
	[SerializeField] GameObject m_BottomObject = null;
	/// <summary>キャラクター情報・出撃編成左下.</summary>
	[SerializeField] GameObject m_BottomLeftObject = null;
	/// <summary>キャラクター情報・出撃編成右下.</summary>
	[SerializeField] GameObject m_BottomRightObject = null;
	/// <summary>チャット.</summary>
	[SerializeField] GameObject m_ChatObject = null;

	/// <summary>イベント：メインボタン.</summary>
	[SerializeField] UIEventListener m_EventMain = null;
	/// <summary>イベント：募集ボタン.</summary>
	[SerializeField] UIEventListener m_EventQuest = null;
	/// <summary>イベント：C&Cボタン.</summary>
	[SerializeField] UIEventListener m_EventColony = null;
	/// <summary>イベント：作戦ボタン.</summary>
	[SerializeField] UIEventListener m_EventWar = null;
	/// <summary>イベント：行動ボタン.</summary>
	[SerializeField] UIEventListener m_EventAction = null;
	/// <summary>イベント：出撃編成ボタン.</summary>
	[SerializeField] UIEventListener m_EventUnit = null;
	/// <summary>イベント：ショップボタン.</summary>
	[SerializeField] UIEventListener m_EventShop = null;
	/// <summary>イベント：プロフィールボタン.</summary>
	[SerializeField] UIEventListener m_EventProfile = null;
	/// <summary>イベント：プロフィールボタン.</summary>
	[SerializeField] UIEventListener m_EventProfileSub = null;
	/// <summary>イベント：コミュニティ.</summary>
	[SerializeField] UIEventListener m_EventSocial = null;
	/// <summary>イベント：オークション.</summary>
	[SerializeField] UIEventListener m_EventAuction = null;
	/// <summary>イベント：プレゼントボックス.</summary>
	[SerializeField] UIEventListener m_EventPresentBox = null;
	/// <summary>イベント：報告.</summary>
	[SerializeField] UIEventListener m_EventReport = null;
	/// <summary>イベント：WisMAL（行商）.</summary>
	[SerializeField] UIEventListener m_EventExchange = null;
	/// <summary>イベント：連合ボタン.</summary>
	[SerializeField] UIEventListener m_EventAlliance = null;
	/// <summary>イベント：ランキング.</summary>
	[SerializeField] UIEventListener m_EventRanking = null;
	/// <summary>イベント：タイトルボタン.</summary>
	[SerializeField] UIEventListener m_EventTitle = null;
	/// <summary>イベント：お知らせ.</summary>
	[SerializeField] UIEventListener m_EventNotice = null;
	/// <summary>イベント：チュートリアルボタン.</summary>
	[SerializeField] UIEventListener m_EventHelp = null;
	/// <summary>イベント：シリアルコード.</summary>
	[SerializeField] UIEventListener m_EventCode = null;
	/// <summary>イベント：闘技場.</summary>
	[SerializeField] UIEventListener m_EventColosseum = null;
	/// <summary>イベント：一本勝負.</summary>
	[SerializeField] UIEventListener m_EventDuel = null;
	/// <summary>イベント：遠征.</summary>
	[SerializeField] UIEventListener m_EventField = null;
	/// <summary>イベント：合成.</summary>
	[SerializeField] UIEventListener m_EventSynthesis = null;
	/// <summary>イベント：倉庫.</summary>
	[SerializeField] UIEventListener m_EventWarehouse = null;

	/// <summary>メインボタン.</summary>
	[SerializeField] SimMainMenuSwitch m_SwitchMain = null;
	/// <summary>募集ボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchQuest = null;
	/// <summary>C&Cボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchColony = null;
	/// <summary>作戦ボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchWar = null;
	/// <summary>行動ボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchAction = null;
	/// <summary>出撃編成ボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchUnit = null;
	/// <summary>ショップボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchShop = null;
	/// <summary>プロフィールボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchProfile = null;
	/// <summary>プロフィールボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchProfileSub = null;
	/// <summary>コミュニティ.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchSocial = null;
	/// <summary>オークション.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchAuction = null;
	/// <summary>プレゼントボックス.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchPresentBox = null;
	/// <summary>報告.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchReport = null;
	/// <summary>WisMAL（行商）.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchExchange = null;
	/// <summary>連合.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchAlliance = null;
	/// <summary>ランキング.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchRanking = null;
	/// <summary>タイトルボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchTitle = null;
	/// <summary>お知らせ.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchNotice = null;
	/// <summary>チュートリアルボタン.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchHelp = null;
	/// <summary>シリアルコード.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchCode = null;
	/// <summary>闘技場.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchColosseum = null;
	/// <summary>一本勝負.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchDuel = null;
	/// <summary>遠征.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchField = null;
	/// <summary>合成.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchSynthesis = null;
	/// <summary>倉庫.</summary>
	[SerializeField] NGUIWidgetSwitch m_SwitchWarehouse = null;

	/// <summary>C&Cエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectColony = null;
	/// <summary>作戦エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectWar = null;
	/// <summary>行動エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectAction = null;
	/// <summary>出撃編成エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectUnit = null;
	/// <summary>ショップエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectShop = null;
	/// <summary>コミュニティエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectSocial = null;
	/// <summary>オークションエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectAuction = null;
	/// <summary>プレゼントボックスエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectPresentBox = null;
	/// <summary>報告エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectReport = null;
	/// <summary>WisMAL（行商）エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectExchange = null;
	/// <summary>連合エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectAlliance = null;
	/// <summary>ランキングエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectRanking = null;
	/// <summary>タイトルエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectTitle = null;
	/// <summary>お知らせエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectNotice = null;
	/// <summary>シリアルコードエフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectCode = null;
	/// <summary>闘技場エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectColosseum = null;
	/// <summary>一本勝負エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectDuel = null;
	/// <summary>遠征エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectField = null;
	/// <summary>合成エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectSynthesis = null;
	/// <summary>倉庫エフェクト.</summary>
	[SerializeField] UISprite m_SpriteEffectWarehouse = null;

	//=========================================================================
	// 変数
	//=========================================================================
	/// <summary>Open.</summary>
	private bool m_Open = false;
	/// <summary>HIDEカウント.</summary>
	private int  m_HideBottom = 0;
	/// <summary>HIDEカウント.</summary>
	private int m_HideBottomLeft = 0;
	/// <summary>HIDEカウント.</summary>
	private int m_HideBottomRight = 0;
	/// <summary>HIDEカウント.</summary>
	private int m_HideChat = 0;
	/// <summary>表示状態.</summary>
	private bool m_ShowedBottom = false;
	/// <summary>表示状態.</summary>
	private bool m_ShowedBottomLeft = false;
	/// <summary>表示状態.</summary>
	private bool m_ShowedBottomRight = false;
	/// <summary>表示状態.</summary>
	private bool m_ShowedChat = false;
	/// <summary>スライド中フラグ.</summary>
	private bool m_SlideBottom = false;
	/// <summary>スライド中フラグ.</summary>
	private bool m_SlideBottomLeft = false;
	/// <summary>スライド中フラグ.</summary>
	private bool m_SlideBottomRight = false;
	/// <summary>スライド中フラグ.</summary>
	private bool m_SlideChat = false;
	/// <summary>下部メニューのイベント受付状態.</summary>
	private bool m_EnableBottomEvents = true;
	/// <summary>左下メニューのイベント受付状態.</summary>
	private bool m_EnableBottomLeftEvents = true;
	/// <summary>右下メニューのイベント受付状態.</summary>
	private bool m_EnableBottomRightEvents = true;
	/// <summary>チャットのイベント受付状態.</summary>
	private bool m_EnableChatEvents = true;
	/// <summary>表示UI.</summary>
	private SimMain.UI	m_Current;
	/// <summary>メニュー押下.</summary>
	private bool m_MenuPress = false;
	/// <summary>作戦押下.</summary>
	private bool m_WarPress = false;
	/// <summary>クリップ名.</summary>
	private string m_MenuClipName = null;
	/// <summary>イベント：チャット.</summary>
	private UIEventListener m_EventChat = null;
	/// <summary>チャット.</summary>
	private NGUIWidgetSwitch m_SwitchChat = null;
	/// <summary>チャット.</summary>
	private ChatView    m_ChatView = null;
	/// <summary>
	/// Set to the chat view's transform in Initialize; Reload copies either the main or the menu
	/// chat position into it, so it stays null if no chat view was created.
	/// </summary>
	private Transform   m_ChatTargetTransform = null;
	/// <summary>チャット制御.</summary>
	private ChatViewController m_ChatViewController = null;
	/// <summary>通信.</summary>
	private ColonyVisitConnect m_Connect = null;
	/// <summary>プレイヤーアイコン.</summary>
	private int m_PlayerIcon = 0;
	/// <summary>バナー形式.</summary>
	BannerType m_BannerType = BannerType.Default;
	/// <summary>現在のバナーページ.</summary>
	private int m_CurrentPage = -1;
	/// <summary>表示通知.</summary>
	private System.Action<bool> m_OnClickMenuDelegate;
	/// <summary>表示通知.</summary>
	private System.Action<bool> m_OnSlideMenuDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideinBottomDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideinBottomRightDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideinBottomLeftDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideinChatDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideoutBottomDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideoutBottomRightDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideoutBottomLeftDelegate;
	/// <summary>スライド完了通知.</summary>
	private System.Action m_SlideoutChatDelegate;

	//=========================================================================
	// プロパティ
	//=========================================================================
	/// <summary>開閉状態.</summary>
	public bool IsOpen { get { return m_Open; } }
	/// <summary>表示通知.</summary>
	public System.Action<bool> OnClickMenuDelegate { set { m_OnClickMenuDelegate = value; } get { return m_OnClickMenuDelegate; } }
	/// <summary>表示通知.</summary>
	public System.Action<bool> OnSlideMenuDelegate { set { m_OnSlideMenuDelegate = value; } get { return m_OnSlideMenuDelegate; } }
	/// <summary>表示状態.</summary>
	public bool ShowedBottom { get { return m_ShowedBottom; } }
	/// <summary>表示状態.</summary>
	public bool ShowedBottomRight { get { return m_ShowedBottomRight; } }
	/// <summary>表示状態.</summary>
	public bool ShowedBottomLeft { get { return m_ShowedBottomLeft; } }
	/// <summary>表示状態.</summary>
	public bool ShowedChat { get { return m_ShowedChat; } }
	/// <summary>HIDE状態.</summary>
	public bool IsHide { get { return m_HideBottom > 0 || m_HideBottomRight > 0 || m_HideBottomLeft > 0 || m_HideChat > 0; } }
	/// <summary>スライドイン完了通知.</summary>
	public System.Action SlideinBottomDelegate { set { m_SlideinBottomDelegate = value; } get { return m_SlideinBottomDelegate; } }
	/// <summary>スライドイン完了通知.</summary>
	public System.Action SlideinBottomRightDelegate { set { m_SlideinBottomRightDelegate = value; } get { return m_SlideinBottomRightDelegate; } }
	/// <summary>スライドイン完了通知.</summary>
	public System.Action SlideinBottomLeftDelegate { set { m_SlideinBottomLeftDelegate = value; } get { return m_SlideinBottomLeftDelegate; } }
	/// <summary>スライドイン完了通知.</summary>
	public System.Action SlideinChatDelegate { set { m_SlideinChatDelegate = value; } get { return m_SlideinChatDelegate; } }
	/// <summary>スライドアウト完了通知.</summary>
	public System.Action SlideoutBottomDelegate { set { m_SlideoutBottomDelegate = value; } get { return m_SlideoutBottomDelegate; } }
	/// <summary>スライドアウト完了通知.</summary>
	public System.Action SlideoutBottomRightDelegate { set { m_SlideoutBottomRightDelegate = value; } get { return m_SlideoutBottomRightDelegate; } }
	/// <summary>スライドアウト完了通知.</summary>
	public System.Action SlideoutBottomLeftDelegate { set { m_SlideoutBottomLeftDelegate = value; } get { return m_SlideoutBottomLeftDelegate; } }
	/// <summary>スライドアウト完了通知.</summary>
	public System.Action SlideoutChatDelegate { set { m_SlideoutChatDelegate = value; } get { return m_SlideoutChatDelegate; } }
	/// <summary>メインボタン.</summary>
	public Transform TransformMain { get { return m_SwitchMain.transform; } }
	/// <summary>C&Cボタン.</summary>
	public Transform TransformColony { get { return m_SwitchColony.transform; } }
	/// <summary>コミュニティ.</summary>
	public Transform TransformSocial { get { return m_SwitchSocial.transform; } }
	/// <summary>行動ボタン.</summary>
	public Transform TransformAction { get { return m_SwitchAction.transform; } }
	/// <summary>出撃編成ボタン.</summary>
	public Transform TransformUnit { get { return m_SwitchUnit.transform; } }
	/// <summary>ショップボタン.</summary>
	public Transform TransformShop { get { return m_SwitchShop.transform; } }
	/// <summary>連合ボタン.</summary>
	public Transform TransformAlliance { get { return m_SwitchAlliance.transform; } }
	/// <summary>プレゼントボックス.</summary>
	public Transform TransformPresentBox { get { return m_SwitchPresentBox.transform; } }
	/// <summary>プロフィールボタン.</summary>
	public Transform TransformProfile { get { return m_SwitchProfile.transform; } }
	/// <summary>プロフィールボタン.</summary>
	public Transform TransformProfileSub { get { return m_SwitchProfileSub.transform; } }
	/// <summary>タイトルボタン.</summary>
	public Transform TransformTitle { get { return m_SwitchTitle.transform; } }
	/// <summary>チュートリアルボタン.</summary>
	public Transform TransformHelp { get { return m_SwitchHelp.transform; } }
	/// <summary>オークションボタン.</summary>
	public Transform TransformAuction { get { return m_SwitchAuction.transform; } }
	/// <summary>報告ボタン.</summary>
	public Transform TransformReport { get { return m_SwitchReport.transform; } }
	/// <summary>ランキングボタン.</summary>
	public Transform TransformRanking { get { return m_SwitchRanking.transform; } }
	/// <summary>募集ボタン.</summary>
	public Transform TransformQuest { get { return m_SwitchQuest.transform; } }
	/// <summary>お知らせ.</summary>
	public Transform TransformNotice { get { return m_SwitchNotice.transform; } }
	/// <summary>チャット.</summary>
	public Transform TransformChat { get { return m_SwitchChat.transform; } }
	/// <summary>作戦ボタン.</summary>
	public Transform TransformWar { get { return m_SwitchWar.transform; } }
	/// <summary>WisMAL（行商）.</summary>
	public Transform TransformExhange { get { return m_SwitchExchange.transform; } }
	/// <summary>シリアルコード.</summary>
	public Transform TransformCode { get { return m_SwitchCode.transform; } }
	/// <summary>闘技場.</summary>
	public Transform TransformColosseum { get { return m_SwitchColosseum.transform; } }
	/// <summary>一本勝負.</summary>
	public Transform TransformDuel { get { return m_SwitchDuel.transform; } }
	/// <summary>遠征.</summary>
	public Transform TransformField { get { return m_SwitchField.transform; } }
	/// <summary>合成.</summary>
	public Transform TransformSynthesis { get { return m_SwitchSynthesis.transform; } }
	/// <summary>倉庫.</summary>
	public Transform TransformWarehouse { get { return m_SwitchWarehouse.transform; } }

	/// <summary>チャットができるインスタンスを取得.</summary>
	public ChatView ChatInstance { get { return m_ChatView; } }
	/// <summary>チャットのHide判定.</summary>
	public bool IsHideChat { get { return m_ChatView != null && m_ChatView.IsHide; } }
	/// <summary>アニメーション再生中かどうか.</summary>
	public bool IsSlide { get { return m_SlideBottom || m_SlideBottomLeft || m_SlideBottomRight || m_SlideChat; } }


	//=========================================================================
	// Unity固定
	//=========================================================================
	/// <summary>
	/// 毎フレーム更新.
	/// </summary>
	private void Update()
	{
		// Rewrites the clock label every frame from the server time, so the label follows
		// StaticManager.CurrentTime with no timer of its own.
		CalcTime();
	}

	//=========================================================================
	// 公開関数
	//=========================================================================
	/// <summary>
	/// メインメニュー（シングルトン）.
	/// </summary>
	public static void Create(SimMain.UI ui)
	{
		//==============================================
		// インスタンスの確認
		if (UIManager.IsExist("main_menu"))
		{
			//==============================================
			// 初期化
			SimMainMenu instance = UIManager.GetUIObject("main_menu").GetComponent<SimMainMenu>();
			// An existing "main_menu" object is reused: only Reload runs, so the listeners wired
			// by Initialize on first creation stay in place and no second copy is built.
			instance.Reload(ui);
			// Returning here skips the camera creation and instantiation below, which would
			// otherwise create a duplicate panel.
			return;
		}

		//==============================================
		// 生成作業
		SimMainMenu instance2 = null;

		//カメラ
		UIManager.CreateCamera("sim_ui", 35.0f);

		//取得
		UIManager.BeginGroup("sim_ui");
		// Instantiation happens between BeginGroup and EndGroup on the "sim_ui" group, and the
		// camera for that layer is created first so the panel has a camera to render with.
		instance2 = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Sim/main_menu.prefab", "sim_ui").GetComponent<SimMainMenu>();
		// The chat prefab is parented under m_ChatObject and stored before Initialize runs,
		// because Initialize reads m_ChatView to wire the chat button and controller.
		instance2.m_ChatView = ObjectUtils.Instantiate<ChatView>("Assets/Resources/Prefabs/View/chat.prefab", instance2.m_ChatObject.transform, "chat");
		// The group is closed before Initialize, so objects that Initialize or Reload create are
		// not added to "sim_ui" by this call.
		UIManager.EndGroup();

		//==============================================
		// 初期化
		instance2.Initialize(ui);
	}

	/// <summary>
	/// メインメニュー（シングルトン）.
	/// </summary>
	public static void Remove()
	{
		// When no instance exists nothing happens; otherwise the UI manager removes the object,
		// and OnSingletonDestroy then unsubscribes the delegates.
		if (SimMainMenu.Instance != null)
		{
			//破棄
			UIManager.RemoveUIObject(SimMainMenu.Instance.gameObject);
		}
	}

	/// <summary>
	/// リソースの適用.
	/// </summary>
	public void ApplyResource()
	{
		// With no resource data the labels and the AP frame keep their previous values; this path
		// also runs from Reload on every reuse.
		if (PlayerContext.resource == null)
		{
			return;
		}

		// APを更新
		m_ActPlayObject.SetActive(true);
		// The AP text is the free count, and the cp count is appended after a plus sign only when
		// it is positive.
		m_LabelActPlay.text = PlayerContext.resource.actplay_free.ToString();
		if (PlayerContext.resource.actplay_cp > 0)
		{
			// Example: actplay_free 12 and actplay_cp 3 give "12+3"; with actplay_cp 0 the text is
			// just "12".
			m_LabelActPlay.text += "+" + PlayerContext.resource.actplay_cp.ToString();
		}
		// The frame sprite is resized by scale rather than width, so only the x component of its
		// local scale changes.
		Vector3 scale = m_SpriteActPlay.transform.localScale;
		// The width grows linearly with the character count: "12+3" has 4 characters, so 16 + 16 *
		// 4 = 80, and an empty text would still give the minimum of 16.
		scale.x = FRAME_WIDTH_MIN + FRAME_WIDTH_PER_CHAR * m_LabelActPlay.text.Length;
		m_SpriteActPlay.transform.localScale = scale;
		// "N0" formats with group separators and no decimals under the current culture, e.g. 12345
		// becomes "12,345" in an English culture.
		m_LabelCp.text = string.Format("{0:N0}", PlayerContext.resource.cp);
		m_LabelDp.text = string.Format("{0:N0}", PlayerContext.resource.dp);
	}

	/// <summary>
	/// 全パネル表示
	/// </summary>
	public void ShowAll()
	{
		// Shows all four bottom panels, chat included; each panel only slides in once its own hide
		// counter reaches zero.
		ShowDown();
	}

	/// <summary>
	/// チャット以外を全パネル表示.
	/// </summary>
	public void ShowExceptChat()
	{
		//z下から積み上がる順番じゃないと表示がおかしくなる
		ShowBottom();
		// Order matters for layering: bottom, then bottom-right, then bottom-left are shown in z
		// stacking order, with chat left untouched.
		ShowBottomRight();
		ShowBottomLeft();
	}

	/// <summary>
	/// 下段パネル表示
	/// </summary>
	public void ShowDown()
	{
		//z下から積み上がる順番じゃないと表示がおかしくなる
		ShowBottom();
		// Same stacking order as ShowExceptChat, with chat shown last.
		ShowBottomRight();
		ShowBottomLeft();
		// ShowChat only undoes one hide level; if HideChat ran more often than ShowChat, chat
		// stays hidden.
		ShowChat();
	}

	/// <summary>
	/// 下部パネルを表示
	/// </summary>
	public void ShowBottom()
	{
		// Hide requests are counted so nested callers can each hide and show; a call with the
		// counter at zero is ignored, so the counter never goes negative.
		if (m_HideBottom <= 0)
		{
			return;
		}

		// Example: two HideBottom calls leave the counter at 2; the first ShowBottom drops it to 1
		// and returns, and the second drops it to 0 and starts the slide-in.
		--m_HideBottom;
		if (m_HideBottom > 0)
		{
			return;
		}

		// The object is activated before playing because the reverse clip needs an active target
		// to run on.
		m_AnimBottom.gameObject.SetActive(true);
		// Reverse direction undoes the forward hide clip, giving the slide-in; the finished
		// callback is found by method name on this GameObject.
		ActiveAnimation tween = ActiveAnimation.Play(m_AnimBottom, AnimationOrTween.Direction.Reverse);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideinBottom";
		// The slide flag stays set until SlideinBottom runs, and while it is set IsSlide blocks
		// OnClickMenu.
		m_SlideBottom = true;

		// Input is re-enabled at the start of the slide-in, while m_ShowedBottom only becomes true
		// when the animation finishes.
		EnableBottomEvents();
	}

	/// <summary>
	/// 左下部パネルを表示
	/// </summary>
	public void ShowBottomLeft()
	{
		// Same counter rule as ShowBottom: a call at zero is ignored and only the call that brings
		// the count to zero animates.
		if (m_HideBottomLeft <= 0)
		{
			return;
		}

		--m_HideBottomLeft;
		if (m_HideBottomLeft > 0)
		{
			return;
		}

		// Activated before the reverse clip plays, for the same reason as the bottom panel.
		m_AnimBottomLeft.gameObject.SetActive(true);
		ActiveAnimation tween = ActiveAnimation.Play(m_AnimBottomLeft, AnimationOrTween.Direction.Reverse);
		tween.eventReceiver = base.gameObject;
		// SlideinBottomLeft clears m_SlideBottomLeft and sets the shown flag when the clip ends.
		tween.callWhenFinished = "SlideinBottomLeft";
		m_SlideBottomLeft = true;

		EnableBottomLeftEvents();
	}

	/// <summary>
	/// 下部パネルを表示
	/// </summary>
	public void ShowBottomRight()
	{
		// Same counter rule as the other Show methods, applied to the bottom-right panel.
		if (m_HideBottomRight <= 0)
		{
			return;
		}

		--m_HideBottomRight;
		if (m_HideBottomRight > 0)
		{
			return;
		}

		m_AnimBottomRight.gameObject.SetActive(true);
		// The reverse clip slides the bottom-right panel back in; SlideinBottomRight finishes the
		// state change.
		ActiveAnimation tween = ActiveAnimation.Play(m_AnimBottomRight, AnimationOrTween.Direction.Reverse);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideinBottomRight";
		m_SlideBottomRight = true;

		// Events come back before the slide ends, as for the other panels.
		EnableBottomRightEvents();
	}

	/// <summary>
	/// チャットを表示
	/// </summary>
	public void ShowChat()
	{
		// Same counter rule, applied to the chat panel.
		if (m_HideChat <= 0)
		{
			return;
		}

		--m_HideChat;
		if (m_HideChat > 0)
		{
			return;
		}

		// The chat panel is activated before its reverse clip plays.
		m_AnimChat.gameObject.SetActive(true);
		ActiveAnimation tween = ActiveAnimation.Play(m_AnimChat, AnimationOrTween.Direction.Reverse);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideinChat";
		m_SlideChat = true;
		
		// Chat input is enabled at the start of the slide-in; m_ShowedChat waits for SlideinChat.
		EnableChatEvents();
	}

	/// <summary>
	/// 全パネル非表示
	/// </summary>
	public void HideAll()
	{
		//メインメニューを閉じる
		HideDown();
	}

	/// <summary>
	/// チャット以外を全パネル非表示.
	/// </summary>
	public void HideExceptChat()
	{
		//z下から積み上がる順番じゃないと表示がおかしくなる
		HideBottom();
		// Hides in the same z order used when showing, with chat left visible.
		HideBottomRight();
		HideBottomLeft();
	}
	
	/// <summary>
	/// 下段のパネルを非表示
	/// </summary>
	public void HideDown()
	{
		// HideClose runs first so an open menu folds without going through FinishedMenu, which
		// would call SimMainUI.ShowAll and undo this hide.
		HideClose();
		//z下から積み上がる順番じゃないと表示がおかしくなる
		HideBottom();
		HideBottomRight();
		HideBottomLeft();
		// Each Hide call raises that panel's counter by one, so every HideDown needs a matching
		// ShowDown before the panels return.
		HideChat();
	}

	/// <summary>
	/// 下部のパネルを非表示
	/// </summary>
	public void HideBottom()
	{
		// The counter is raised before the check, so only the first hide (count 0 to 1) plays the
		// slide-out, and later calls just add nesting depth with no upper bound.
		++m_HideBottom;
		if (m_HideBottom > 1)
		{
			return;
		}

		// Forward direction is the slide-out; SlideoutBottom clears the slide flag when it ends.
		ActiveAnimation tween = ActiveAnimation.Play(m_AnimBottom, AnimationOrTween.Direction.Forward);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideoutBottom";
		m_SlideBottom = true;
		// The shown flag drops as soon as hiding starts, so ShowedBottom reads false for the whole
		// slide-out.
		m_ShowedBottom = false;
		// Input is cut at once so taps during the slide-out reach no button.
		DisableBottomEvents();
	}

	/// <summary>
	/// 左下部のパネルを非表示
	/// </summary>
	public void HideBottomLeft()
	{
		// Same counting as HideBottom: only the transition from 0 to 1 animates.
		++m_HideBottomLeft;
		if (m_HideBottomLeft > 1)
		{
			return;
		}

		ActiveAnimation tween = ActiveAnimation.Play(m_AnimBottomLeft, AnimationOrTween.Direction.Forward);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideoutBottomLeft";
		m_SlideBottomLeft = true;
		// The shown flag is cleared immediately, so callers see the panel as hidden during the
		// slide.
		m_ShowedBottomLeft = false;
		DisableBottomLeftEvents();
	}

	/// <summary>
	/// 下部のパネルを非表示
	/// </summary>
	public void HideBottomRight()
	{
		// Same counting rule for the bottom-right panel.
		++m_HideBottomRight;
		if (m_HideBottomRight > 1)
		{
			return;
		}

		ActiveAnimation tween = ActiveAnimation.Play(m_AnimBottomRight, AnimationOrTween.Direction.Forward);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideoutBottomRight";
		m_SlideBottomRight = true;
		// ShowedBottomRight becomes false at the start of the slide-out.
		m_ShowedBottomRight = false;
		DisableBottomRightEvents();
	}

	/// <summary>
	/// チャットを非表示
	/// </summary>
	public void HideChat()
	{
		// Same counting rule for the chat panel.
		++m_HideChat;
		if (m_HideChat > 1)
		{
			return;
		}

		ActiveAnimation tween = ActiveAnimation.Play(m_AnimChat, AnimationOrTween.Direction.Forward);
		tween.eventReceiver = base.gameObject;
		tween.callWhenFinished = "SlideoutChat";
		m_SlideChat = true;
		m_ShowedChat = false;
		// The chat view is told to hide as well as being slid out, so its own IsHide state (read
		// by IsHideChat) follows.
		m_ChatView.Hide();
		DisableChatEvents();
	}

	/// <summary>
	/// メインメニューを巻き戻す
	/// </summary>
	public void Rewind()
	{
		// Does nothing while the menu is closed, so the many handlers that call Rewind after a
		// scene change are harmless when the menu is not open.
		if (m_Open == false)
		{
			return;
		}

		// Pops the entry that OnClickMenu pushed when opening, keeping StaticManager pushes and
		// pops paired.
		StaticManager.Pop(base.gameObject);
		// Plays the clip chosen by Reload in reverse; FinishedMenu then sees m_Open false and
		// restores the other UI.
		m_MenuActiveAnim = ActiveAnimation.Play(m_MenuAnimation, m_MenuClipName, AnimationOrTween.Direction.Reverse);
		m_MenuActiveAnim.eventReceiver = base.gameObject;
		m_MenuActiveAnim.callWhenFinished = "FinishedMenu";
		// m_Open is cleared before the animation ends, so a FinishedMenu call from this clip takes
		// the closed branch.
		m_Open = false;
	}

	/// <summary>
	/// イベントの受付状態有効化.
	/// </summary>
	public void EnableEvents()
	{
		// Turns on input for all four panels; each call is skipped when its panel already accepts
		// events.
		EnableBottomEvents();
		EnableBottomLeftEvents();
		EnableBottomRightEvents();
		EnableChatEvents();
	}
	/// <summary>
	/// イベントの受付状態有効化.
	/// </summary>
	public void EnableBottomEvents()
	{
		// The flag makes the call idempotent, so SystemFunction.EnableEvents runs only on a real
		// change; all four flags start true.
		if (m_EnableBottomEvents == true)
		{
			return;
		}

		// Re-enables input below m_BottomObject, then records the state so a repeated call does
		// nothing.
		SystemFunction.EnableEvents(m_BottomObject);
		m_EnableBottomEvents = true;
	}
	/// <summary>
	/// イベントの受付状態有効化.
	/// </summary>
	public void EnableBottomLeftEvents()
	{
		if (m_EnableBottomLeftEvents == true)
		{
			return;
		}

		// Same guarded toggle for the bottom-left subtree.
		SystemFunction.EnableEvents(m_BottomLeftObject);
		m_EnableBottomLeftEvents = true;
	}
	/// <summary>
	/// イベントの受付状態有効化.
	/// </summary>
	public void EnableBottomRightEvents()
	{
		if (m_EnableBottomRightEvents == true)
		{
			return;
		}

		// Same guarded toggle for the bottom-right subtree.
		SystemFunction.EnableEvents(m_BottomRightObject);
		m_EnableBottomRightEvents = true;
	}
	/// <summary>
	/// イベントの受付状態有効化.
	/// </summary>
	public void EnableChatEvents()
	{
		if (m_EnableChatEvents == true)
		{
			return;
		}

		// Same guarded toggle for the chat subtree.
		SystemFunction.EnableEvents(m_ChatObject);
		m_EnableChatEvents = true;
	}

	/// <summary>
	/// イベントの受付状態無効化.
	/// </summary>
	public void DisableEvents()
	{
		// Turns off input on all four panels; panels already disabled are skipped.
		DisableBottomEvents();
		DisableBottomLeftEvents();
		DisableBottomRightEvents();
		DisableChatEvents();
	}
	/// <summary>
	/// イベントの受付状態無効化.
	/// </summary>
	public void DisableBottomEvents()
	{
		// Mirror of EnableBottomEvents: skipped when input is already off.
		if (m_EnableBottomEvents == false)
		{
			return;
		}

		SystemFunction.DisableEvents(m_BottomObject);
		m_EnableBottomEvents = false;
	}
	/// <summary>
	/// イベントの受付状態無効化.
	/// </summary>
	public void DisableBottomLeftEvents()
	{
		if (m_EnableBottomLeftEvents == false)
		{
			return;
		}

		// Disables input below the bottom-left object and records it.
		SystemFunction.DisableEvents(m_BottomLeftObject);
		m_EnableBottomLeftEvents = false;
	}
	/// <summary>
	/// イベントの受付状態無効化.
	/// </summary>
	public void DisableBottomRightEvents()
	{
		if (m_EnableBottomRightEvents == false)
		{
			return;
		}

		// Disables input below the bottom-right object and records it.
		SystemFunction.DisableEvents(m_BottomRightObject);
		m_EnableBottomRightEvents = false;
	}
	/// <summary>
	/// イベントの受付状態無効化.
	/// </summary>
	public void DisableChatEvents()
	{
		if (m_EnableChatEvents == false)
		{
			return;
		}

		// Disables input below the chat object and records it.
		SystemFunction.DisableEvents(m_ChatObject);
		m_EnableChatEvents = false;
	}

	/// <summary>
	/// 表示ビット指定.
	/// </summary>
	public void Masking(long mask)
	{
		// Each set bit hides one control and each clear bit shows it again, so the call sets every
		// listed control's state rather than adding to earlier calls. Bits used are 32–38, 41–45,
		// 47 and 49–61; other bits are not read here. Example: a mask of only 1L << 37 hides the
		// shop switch and shows every other listed switch.
		if ((mask & (1L << 32)) != 0)
		{
			m_SwitchMain.SetActive(false);
		}
		else
		{
			m_SwitchMain.SetActive(true);
		}
		if ((mask & (1L << 33)) != 0)
		{
			m_SwitchColony.SetActive(false);
		}
		else
		{
			m_SwitchColony.SetActive(true);
		}
		if ((mask & (1L << 34)) != 0)
		{
			m_SwitchSocial.SetActive(false);
		}
		else
		{
			m_SwitchSocial.SetActive(true);
		}
		if ((mask & (1L << 35)) != 0)
		{
			m_SwitchAction.SetActive(false);
		}
		else
		{
			m_SwitchAction.SetActive(true);
		}
		if ((mask & (1L << 36)) != 0)
		{
			m_SwitchUnit.SetActive(false);
		}
		else
		{
			m_SwitchUnit.SetActive(true);
		}
		if ((mask & (1L << 37)) != 0)
		{
			m_SwitchShop.SetActive(false);
		}
		else
		{
			m_SwitchShop.SetActive(true);
		}
		if ((mask & (1L << 38)) != 0)
		{
			m_SwitchAlliance.SetActive(false);
		}
		else
		{
			m_SwitchAlliance.SetActive(true);
		}
		if ((mask & (1L << 41)) != 0)
		{
			m_SwitchPresentBox.SetActive(false);
		}
		else
		{
			m_SwitchPresentBox.SetActive(true);
		}
		if ((mask & (1L << 43)) != 0)
		{
			m_SwitchProfile.SetActive(false);
		}
		else
		{
			m_SwitchProfile.SetActive(true);
		}
		// The sub profile button is bit 55, separate from the main profile button's bit 43.
		if ((mask & (1L << 55)) != 0)
		{
			m_SwitchProfileSub.SetActive(false);
		}
		else
		{
			m_SwitchProfileSub.SetActive(true);
		}
		if ((mask & (1L << 44)) != 0)
		{
			m_SwitchTitle.SetActive(false);
		}
		else
		{
			m_SwitchTitle.SetActive(true);
		}
		if ((mask & (1L << 45)) != 0)
		{
			m_SwitchHelp.SetActive(false);
		}
		else
		{
			m_SwitchHelp.SetActive(true);
		}
		if ((mask & (1L << 47)) != 0)
		{
			m_SwitchAuction.SetActive(false);
		}
		else
		{
			m_SwitchAuction.SetActive(true);
		}
		//WisMAL（行商）
		if ((mask & (1L << 49)) != 0)
		{
			m_SwitchExchange.SetActive(false);
		}
		else
		{
			m_SwitchExchange.SetActive(true);
		}
		if ((mask & (1L << 50)) != 0)
		{
			m_SwitchReport.SetActive(false);
		}
		else
		{
			m_SwitchReport.SetActive(true);
		}
		if ((mask & (1L << 51)) != 0)
		{
			m_SwitchRanking.SetActive(false);
		}
		else
		{
			m_SwitchRanking.SetActive(true);
		}
		if ((mask & (1L << 52)) != 0)
		{
			m_SwitchQuest.SetActive(false);
		}
		else
		{
			m_SwitchQuest.SetActive(true);
		}
		if ((mask & (1L << 53)) != 0)
		{
			m_SwitchNotice.SetActive(false);
		}
		else
		{
			m_SwitchNotice.SetActive(true);
		}

		// Bit 42 does not hide a button; it sets the chat controller's IsEnable, which requires
		// m_ChatViewController to exist.
		if ((mask & (1L << 42)) != 0)
		{
			m_ChatViewController.IsEnable = false;
		}
		else
		{
			m_ChatViewController.IsEnable = true;
		}

		//作戦
		if ((mask & (1L << 54)) != 0)
		{
			m_SwitchWar.SetActive(false);
		}
		else
		{
			m_SwitchWar.SetActive(true);
		}
		//シリアルコード
		if ((mask & (1L << 56)) != 0)
		{
			m_SwitchCode.SetActive(false);
		}
		else
		{
			m_SwitchCode.SetActive(true);
		}
		//闘技場
		if ((mask & (1L << 57)) != 0)
		{
			m_SwitchColosseum.SetActive(false);
		}
		else
		{
			m_SwitchColosseum.SetActive(true);
		}
		//一本勝負
		if ((mask & (1L << 58)) != 0)
		{
			m_SwitchDuel.SetActive(false);
		}
		else
		{
			m_SwitchDuel.SetActive(true);
		}
		//遠征
		if ((mask & (1L << 59)) != 0)
		{
			m_SwitchField.SetActive(false);
		}
		else
		{
			m_SwitchField.SetActive(true);
		}
		//合成
		if ((mask & (1L << 60)) != 0)
		{
			m_SwitchSynthesis.SetActive(false);
		}
		else
		{
			m_SwitchSynthesis.SetActive(true);
		}
		//倉庫
		if ((mask & (1L << 61)) != 0)
		{
			m_SwitchWarehouse.SetActive(false);
		}
		else
		{
			m_SwitchWarehouse.SetActive(true);
		}
	}

	/// <summary>
	/// クエスト用チュートリアルフィンガーを生成.
	/// </summary>
	public GameObject CreateQuestFinger()
	{
		// The finger points down at the quest button with a (60, 120) offset on the "overlay"
		// layer; TutorialManager handles where it is placed.
		return TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(QUEST_ICON_OFFSET_X, QUEST_ICON_OFFSET_Y), TransformQuest);
	}
	/// <summary>
	/// チュートリアルフィンガーを破棄
	/// </summary>
	public void RemoveQuestFinger()
	{
		// Removal goes through TutorialManager and no finger object is passed in here.
		TutorialManager.RemoveFinger();
	}

	/// <summary>
	/// モードを戻す
	/// </summary>
	public void Close()
	{
		// Same guard as in Rewind; with the menu closed nothing is played or popped.
		if (m_Open == false)
		{
			return;
		}

		//スライドシーケンス実行
		Rewind();
	}

	/// <summary>
	/// 下段のパネルを非表示
	/// </summary>
	public void HideClose()
	{
		// Folds the menu with no finished callback, for callers such as HideDown that are hiding
		// everything and must not have FinishedMenu show SimMainUI again.
		if (m_Open == false)
		{
			return;
		}

		// Pops the StaticManager entry pushed when the menu opened, as Rewind does.
		StaticManager.Pop(base.gameObject);

		m_MenuActiveAnim = ActiveAnimation.Play(m_MenuAnimation, m_MenuClipName, AnimationOrTween.Direction.Reverse);
		// Clearing the receiver and callback name means FinishedMenu is not called when this
		// reverse clip ends.
		m_MenuActiveAnim.eventReceiver = null;
		m_MenuActiveAnim.callWhenFinished = string.Empty;

		// The closed-state objects are applied at once instead of in FinishedMenu, since that
		// callback was just detached.
		SetSlideoutActivity();

		m_Open = false;
		//折りたたみ中
		if (m_OnSlideMenuDelegate != null)
		{
			// The slide delegate receives false synchronously here, where on the Rewind path it
			// would come from FinishedMenu after the animation.
			m_OnSlideMenuDelegate(m_Open);
		}
	}

	//=========================================================================
	// protected/private関数
	//=========================================================================

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// On lower quality settings the wall sprite is turned off; the wall object itself is still
		// toggled by the slide-in and slide-out methods.
		if (OptionContext.IsQualityHigh == false)
		{
			m_SpriteWall.enabled = false;
		}
		// These subscriptions must match the removals in OnSingletonDestroy, or PlayerContext
		// would keep calling into a destroyed menu.
		PlayerContext.resourceUpdateDelegate += ApplyResource;
		PlayerContext.warInfoUpdateDelegate += UpdateWarInfo;
		PlayerContext.telopUpdateDelegate += UpdateTelop;
		PlayerContext.updateMenuInfo += UpdateMenuInfo;
		// The page view is set up before the page handlers are attached, and SetSlideinActivity
		// later calls Restart to build real pages.
		m_BannerPageView.Setup(null);
		// Page lifecycle: CreateBanner builds a page, UpdateBanner loads its texture, and
		// Activate/Deactivate switch its collider so only the current page takes clicks.
		m_BannerPageView.onSetupPage += CreateBanner;
		m_BannerPageView.onUpdatePage += UpdateBanner;
		m_BannerPageView.onActivatePage += ActivateBanner;
		m_BannerPageView.onDeactivatePage += DeactivateBanner;
	}

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Destroys the banner page markers created under the "page_check" group in
		// SetSlideinActivity.
		UIManager.ClearGroup("page_check");

		// Handlers come off in the reverse order of subscription, page view first, then
		// PlayerContext.
		m_BannerPageView.onDeactivatePage -= DeactivateBanner;
		m_BannerPageView.onActivatePage -= ActivateBanner;
		m_BannerPageView.onUpdatePage -= UpdateBanner;
		m_BannerPageView.onSetupPage -= CreateBanner;
		PlayerContext.updateMenuInfo -= UpdateMenuInfo;
		PlayerContext.telopUpdateDelegate -= UpdateTelop;
		PlayerContext.warInfoUpdateDelegate -= UpdateWarInfo;
		PlayerContext.resourceUpdateDelegate -= ApplyResource;
		// References are nulled after unsubscribing, so any later use of them on this destroyed
		// instance hits null.
		m_Telop = null;
		m_LabelTime = null;
		m_ActPlayObject = null;
		m_LabelActPlay = null;
		m_SpriteActPlay = null;
		m_AnimBottom = null;
		m_AnimBottomRight = null;

		m_WallObject = null;
		m_MainMenuObject = null;
		m_SubMenuObject = null;
		m_TopLeftObject = null;
		m_TopRightObject = null;

		m_EventRoot = null;

		m_EventMain = null;
		m_EventColony = null;
		m_EventSocial = null;
		m_EventAction = null;
		m_EventUnit = null;
		m_EventShop = null;
		m_EventAlliance = null;
		m_EventPresentBox = null;
		m_EventProfile = null;
		m_EventProfileSub = null;
		m_EventTitle = null;
		m_EventHelp = null;
		m_EventCode = null;
		m_EventAuction = null;
		m_EventReport = null;
		m_EventRanking = null;
		m_EventField = null;
		m_EventQuest = null;
		m_EventNotice = null;
		m_EventChat = null;
		m_EventWar = null;
		m_EventExchange = null;

		m_SwitchMain = null;
		m_SwitchColony = null;
		m_SwitchSocial = null;
		m_SwitchAction = null;
		m_SwitchUnit = null;
		m_SwitchShop = null;
		m_SwitchAlliance = null;
		m_SwitchPresentBox = null;
		m_SwitchProfile = null;
		m_SwitchTitle = null;
		m_SwitchHelp = null;
		m_SwitchAuction = null;
		m_SwitchReport = null;
		m_SwitchRanking = null;
		m_SwitchQuest = null;
		m_SwitchNotice = null;
		m_SwitchChat = null;
		m_SwitchWar = null;
		m_SwitchExchange = null;
		//通知
		m_OnClickMenuDelegate = null;
		m_OnSlideMenuDelegate = null;

		// A connection still in progress is aborted before the reference is dropped.
		if( m_Connect != null && m_Connect.IsConnecting ==true)
		{
			m_Connect.Abort();
		}
		// The reference is cleared whether or not an abort was needed.
		m_Connect = null;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Initialize(SimMain.UI ui)
	{
		// Listener wiring runs once per instance, from Create; Reload does not repeat it, so these
		// assignments persist across mode changes.
		m_EventMain.onClick = this.OnClickMenu;
		m_EventMain.onPress = this.OnPressMenu;
		// The main button takes clicks (toggle), press (back hint) and swipe (back) through three
		// separate handlers.
		m_EventMain.onSwipe = this.OnSwipeMenu;
		//作戦
		m_EventWar.onClick = this.OnClickWar;
		//WisMAL（行商）
		m_EventExchange.onClick = this.OnClickExchange;
		//C&C
		m_EventColony.onClick = this.OnClickColony;
		//社交
		m_EventSocial.onClick = this.OnClickSocial;
		//行動
		m_EventAction.onClick = this.OnClickAction;
		//出撃編成
		m_EventUnit.onClick = this.OnClickUnit;
		//ショップ
		m_EventShop.onClick = this.OnClickShop;
		//連合
		m_EventAlliance.onClick = this.OnClickAlliance;
		//プレゼントボックス
		m_EventPresentBox.onClick = this.OnClickPresentBox;
		//プロフィール
		m_EventProfile.onClick = this.OnClickProfile;
		// Both profile buttons share one handler and open the same profile scene.
		m_EventProfileSub.onClick = this.OnClickProfile;
		//ゲームトップ
		m_EventTitle.onClick = this.OnClickTitle;
		//ヘルプ
		m_EventHelp.onClick = this.OnClickHelp;
		//シリアルコード
		m_EventCode.onClick = this.OnClickCode;
		//オークション
		m_EventAuction.onClick = this.OnClickAuction;
		//報告
		m_EventReport.onClick = this.OnClickReport;
		//ランキング
		m_EventRanking.onClick = this.OnClickRanking;
		//募集
		m_EventQuest.onClick = this.OnClickQuest;
		//お知らせ
		m_EventNotice.onClick = this.OnClickNotice;
		//闘技場
		m_EventColosseum.onClick = this.OnClickColosseum;
		//一本勝負
		m_EventDuel.onClick = this.OnClickDuel;
		//遠征
		m_EventField.onClick = this.OnClickField;
		//合成
		m_EventSynthesis.onClick = this.OnClickSynthesis;
		//倉庫
		m_EventWarehouse.onClick = this.OnClickWarehouse;

		// The chat wiring runs only when the chat prefab was created; Masking and OnClickChat
		// later use the controller made here.
		if (m_ChatView != null)
		{
			m_ChatTargetTransform = m_ChatView.transform;

			// The chat button switch comes from the chat view prefab, not from a serialized field
			// on this menu.
			m_SwitchChat = m_ChatView.ChatButton;
			m_EventChat = m_SwitchChat.GetComponent<UIEventListener>();
			m_EventChat.onClick = this.OnClickChat;

			// The controller is added as a component on this GameObject, so it shares the menu's
			// lifetime.
			m_ChatViewController = gameObject.AddComponent<ChatViewController>();
			m_ChatViewController.Setup(m_ChatView);

			// Coroutines are started by name so that each one can stop the other with
			// StopCoroutine on a string; with typed starts those string stops would not match.
			m_ChatView.onToggleInput = (isShow) =>
			{
				if (isShow)
				{
					StartCoroutine("ShowInputProcess");
				}
				else
				{
					StartCoroutine("HideInputProcess");
				}
			};
		}

		// Initialization ends with the same Reload that reuse runs, so first creation and reuse
		// end in the same state.
		Reload(ui);
	}
	/// <summary>
	/// 入力ボード表示中処理.
	/// </summary>
	private IEnumerator ShowInputProcess()
	{
		// Cancels a pending hide-input routine so the two routines never run together.
		StopCoroutine("HideInputProcess");

		if (IsOpen == true)
		{
			// In Main or Init mode an open menu is folded first, and the routine waits for the
			// reverse clip so panels are not hidden while the menu is still moving.
			if (m_Current == SimMain.UI.Main || m_Current == SimMain.UI.Init)
			{
				Close();
				while (m_MenuActiveAnim != null && m_MenuActiveAnim.isPlaying == true)
				{
					yield return null;
				}
			}
		}

		// Hides everything except chat through SimMain once the menu is settled, leaving room for
		// the input board.
		SimMain.Instance.HideExceptChat();
	}
	/// <summary>
	/// 入力ボード終了処理.
	/// </summary>
	private IEnumerator HideInputProcess()
	{
		// Cancels a pending show-input routine that may still be waiting on the menu animation.
		StopCoroutine("ShowInputProcess");

		// Waits for any running menu animation, polling once per frame, before panels come back.
		while (m_MenuActiveAnim != null && m_MenuActiveAnim.isPlaying == true)
		{
			yield return null;
		}

		// Shows the non-chat panels again through SimMain, which is expected to undo the hide made
		// in ShowInputProcess.
		SimMain.Instance.ShowExceptChat();
	}

	/// <summary>
	/// 再利用
	/// </summary>
	private void Reload(SimMain.UI ui)
	{
		//イベントを解除
		if (m_MenuActiveAnim != null)
		{
			// Detaches the previous menu clip's callback so an old FinishedMenu cannot fire after
			// the reset below.
			m_MenuActiveAnim.eventReceiver = null;
			m_MenuActiveAnim.callWhenFinished = string.Empty;
		}

		//初期化
		if( string.IsNullOrEmpty(m_MenuClipName) == false )
		{
			// Skipped on the first Reload because no clip name is set yet; otherwise every state
			// is rewound to time 0 and sampled, snapping the menu to its closed pose.
			m_MenuAnimation.Stop();
			foreach( AnimationState pAnimState in m_MenuAnimation )
			{
				pAnimState.time = 0.0f;
			}
			m_MenuAnimation.Sample();
		}

		//再生予約
		while (m_HideBottom > 0)
		{
			// Each ShowBottom call lowers the counter by one, and only the last one starts the
			// slide-in. Example: a counter of 3 gives three calls and one animation on the third.
			ShowBottom();
		}
		while (m_HideBottomRight > 0)
		{
			// Same draining loop for the bottom-right counter.
			ShowBottomRight();
		}
		while (m_HideBottomLeft > 0)
		{
			// Same draining loop for the bottom-left counter.
			ShowBottomLeft();
		}
		while (m_HideChat > 0)
		{
			// Same draining loop for the chat counter, so all four counters are zero after these
			// loops.
			ShowChat();
		}

		//クリップ名
		if (ui == SimMain.UI.Main || ui == SimMain.UI.Init)
		{
			// Main and Init share the main clip and the main layout positions; a mode other than
			// Main, Init or Menu keeps the clip name and positions set by the previous Reload.
			m_MenuClipName = "main_menu_main";

			// Each target transform takes the local position of its layout marker, and the menu
			// clip moves these targets.
			m_BottomTargetTransform.localPosition = m_BottomMainTransform.localPosition;
			m_BottomLeftTargetTransform.localPosition = m_BottomLeftMainTransform.localPosition;
			m_BottomRightTargetTransform.localPosition = m_BottomRightMainTransform.localPosition;
			m_ChatTargetTransform.localPosition = m_ChatMainTransform.localPosition;

			// The main-mode plate is shown and the menu-mode plate hidden; Menu mode does the
			// reverse.
			m_BottomRightPlateMainObject.SetActive(true);
			m_BottomRightPlateMenuObject.SetActive(false);
		}
		else if (ui == SimMain.UI.Menu)
		{
			// Menu mode uses the common clip and the menu layout positions.
			m_MenuClipName = "main_menu_common";

			m_BottomTargetTransform.localPosition = m_BottomMenuTransform.localPosition;
			m_BottomLeftTargetTransform.localPosition = m_BottomLeftMenuTransform.localPosition;
			m_BottomRightTargetTransform.localPosition = m_BottomRightMenuTransform.localPosition;
			m_ChatTargetTransform.localPosition = m_ChatMenuTransform.localPosition;

			//装飾を表示
			m_BottomRightPlateMainObject.SetActive(false);
			// Only the menu-mode bottom-right plate stays visible in this mode.
			m_BottomRightPlateMenuObject.SetActive(true);
		}

		// m_Current must be set before SetSlideoutActivity, which branches on it to decide whether
		// the main menu object stays active.
		m_Current = ui;
		SetSlideoutActivity();
		// The shown flags are set here directly, even though slide-ins started by the loops above
		// may still be playing.
		m_ShowedBottom = true;
		m_ShowedBottomRight = true;
		m_ShowedBottomLeft = true;
		m_ShowedChat = true;
		// Refreshes the AP, CP and DP labels and the war badge so a reused menu shows current
		// data.
		ApplyResource();
		UpdateWarInfo();
		// Clears a press state left over from before the reload, and the back hint is hidden to
		// match.
		m_MenuPress = false;
		m_MenuBackObject.SetActive(false);

		//シリアルコード表示可能
		if (PlayerContext.menuInfo.is_serialcode_enable != 0)
		{
			// A non-zero is_serialcode_enable shows the serial code button and zero hides it; this
			// reads menuInfo with no null check.
			m_EventCode.gameObject.SetActive(true);
		}
		//シリアルコード表示不可能
		else
		{
			m_EventCode.gameObject.SetActive(false);
		}

		// Init mode hides all panels right after showing them, leaving each hide counter at 1 so
		// one ShowDown brings them back.
		if (ui == SimMain.UI.Init)
		{
			HideAll();
		}
	}

	/// <summary>
	/// スライドインするアクティブ状態
	/// </summary>
	private void SetSlideinActivity()
	{
		// Called from OnClickMenu just before the open clip plays, so these objects are active
		// while the menu slides in.
		m_MainMenuObject.SetActive(true);
		m_SubMenuObject.SetActive(true);
		m_TopLeftObject.SetActive(true);
		m_TopRightObject.SetActive(true);

		// Default is the fallback for tutorials and for missing or empty banner data.
		m_BannerType = BannerType.Default;
		if (!TutorialManager.IsTutorial
		&&  PlayerContext.menuInfo != null
		&&  PlayerContext.menuInfo.banner != null)
		{
			// Example: 3 banners give Multi, 1 banner gives Single, and 0 or null gives Default.
			if (PlayerContext.menuInfo.banner.Length > 1)
			{
				m_BannerType = BannerType.Multi;
			}
			else if (PlayerContext.menuInfo.banner.Length > 0)
			{
				m_BannerType = BannerType.Single;
			}
		}
		if (m_BannerType == BannerType.Multi)
		{
			// Each open moves to the next banner. The page starts at -1, so the first open shows
			// page 0; with 3 banners and the page at 2, it becomes 3 and wraps to 0.
			++m_CurrentPage;
			if (m_CurrentPage >= PlayerContext.menuInfo.banner.Length)
			{//ループ
				m_CurrentPage = 0;
			}
		}

		// Old markers are cleared on every open, because the loop below creates a new set each
		// time.
		UIManager.ClearGroup("page_check");

		if (m_BannerType == BannerType.Multi)
		{
			// Markers are created inside the "page_check" group so the ClearGroup calls here and
			// in OnSingletonDestroy can remove them together.
			UIManager.BeginGroup("page_check");
			for (int page_index = 0; page_index < PlayerContext.menuInfo.banner.Length; ++page_index)
			{//選択状態表示用
				// Each marker is named by its page index, and ActivateBanner finds it again by
				// that name.
				Transform check = UIManager.Instantiate("Assets/Resources/Prefabs/Sim/main_menu_banner_check.prefab", "sim_ui", UIAnchor.Side.Center, m_BannerPageObject.transform, page_index.ToString()).transform;
				//位置
				Vector3 pos = check.localPosition;
				// Markers are spaced 9 units apart on x: page 0 at the prefab's x, page 2 at that
				// x plus 18.
				pos.x += BANNER_CHECK_DISTANCE_X * page_index;
				check.localPosition = pos;
				//非選択ならグレー
				if (page_index != m_CurrentPage)
				{
					// Only the current page's marker keeps its prefab color; the others are tinted
					// gray.
					UISprite sprite = check.GetComponent<UISprite>();
					sprite.color = Color.gray;
				}
			}
			// The arrow is shown only when there is more than one banner to move between.
			m_BannerArrowObject.SetActive(true);
			UIManager.EndGroup();
		}
		else
		{
			m_BannerArrowObject.SetActive(false);
		}

		//ページを作成
		if (m_BannerType == BannerType.Multi)
		{
			// Multi restarts at the current page with one page per banner; Single and Default
			// restart with one page at index 0, which UpdateBanner fills.
			m_BannerPageView.Restart(PlayerContext.menuInfo.banner.Length, m_CurrentPage);
		}
		else
		{
			m_BannerPageView.Restart(1, 0);
		}


		//イベントバナー
		if (!TutorialManager.IsTutorial
		&&  PlayerContext.menuInfo.event_banner != null
		&&  PlayerContext.menuInfo.event_banner.id != 0)
		{
			// The event banner appears only outside the tutorial, when event_banner exists with a
			// non-zero id; this check assumes menuInfo itself is not null.
			m_BannerEventObject.SetActive(true);
			// The file name is the id padded to six digits, e.g. id 42 gives "mm_bnr_000042.png".
			TextureLoader.Set(m_TextureEventBanner, TextureUtil.Path.MENU, string.Format("mm_bnr_{0:D6}.png", PlayerContext.menuInfo.event_banner.id));
			m_EventBannerEvent.onClick = this.OnClickBannerEvent;
		}
		else
		{
			m_BannerEventObject.SetActive(false);
			// The click handler is cleared together with hiding the banner, so no stale handler is
			// left on the hidden button.
			m_EventBannerEvent.onClick = null;
		}

		m_LabelPlayerName.text = PlayerContext.menuInfo.user_name;
		m_LabelAllianceName.text = PlayerContext.menuInfo.alliance_name;
		// A rank of 0 is shown as "-"; other ranks use group separators, e.g. 1234 becomes
		// "1,234".
		string rank = PlayerContext.menuInfo.user_defeat_rank == 0 ? "-" : string.Format("{0:N0}", PlayerContext.menuInfo.user_defeat_rank);
		m_LabelRanking.text = rank;
		// The level label is the localized prefix followed directly by battle_level.
		m_LabelRank.text = Localization.Localize("OTHER_LV") + PlayerContext.resource.battle_level;
		m_LabelCp.text = string.Format("{0:N0}", PlayerContext.resource.cp);
		m_LabelDp.text = string.Format("{0:N0}", PlayerContext.resource.dp);

		//玩家アイコン
		SSvPlayerIconItem icon = DataContext.GetPlayerIcon(PlayerContext.resource.user_icon_id);
		// The icon texture is reloaded only when the icon id differs from the cached m_PlayerIcon,
		// so repeated opens with the same icon skip the load.
		if (icon != null && m_PlayerIcon != icon.id)
		{
			TextureLoader.Set(m_TexturePlayer, TextureUtil.Path.PLAYER_ICON, icon.pic_id + ".png");
			m_PlayerIcon = icon.id;
		}
		//所属陣営枠
		m_SpriteColor.spriteName = NationSymbol.GetNationColorIconName(PlayerContext.nationID);

		// The wall is active only while the menu is open; SetSlideoutActivity turns it off.
		m_WallObject.SetActive(true);
	}
	/// <summary>
	/// スライドアウトしたアクティブ状態
	/// </summary>
	private void SetSlideoutActivity()
	{
		// In Main and Init the main menu object stays visible when closed; in Menu mode it and the
		// chat view are hidden.
		if (m_Current == SimMain.UI.Main || m_Current == SimMain.UI.Init)
		{
			m_MainMenuObject.SetActive(true);
		}
		else if (m_Current == SimMain.UI.Menu)
		{
			ClosedMainMenu();
			m_ChatView.Hide();
		}

		// The sub menu and both top corners are hidden in every mode when the menu folds.
		ClosedSubMenu();

		// The wall turned on by SetSlideinActivity is turned off again here.
		m_WallObject.SetActive(false);
	}

	/// <summary>
	/// 各ページごとのアナウンスを非アクティブ
	/// </summary>
	private void ClosedMainMenu()
	{
		// Only the action, colony and unit effects are reset here; ClosedSubMenu resets the full
		// set.
		m_SpriteEffectAction.alpha = 0f;
		m_SpriteEffectColony.alpha = 0f;
		m_SpriteEffectUnit.alpha = 0f;

		m_MainMenuObject.SetActive(false);
	}

	/// <summary>
	/// 各ページごとのアナウンスを非アクティブ
	/// </summary>
	private void ClosedSubMenu()
	{
		// Every feature effect's alpha is zeroed, so no highlight is left over when the menu
		// reopens.
		m_SpriteEffectColony.alpha = 0f;
		m_SpriteEffectWar.alpha = 0f;
		m_SpriteEffectAction.alpha = 0f;
		m_SpriteEffectUnit.alpha = 0f;
		m_SpriteEffectShop.alpha = 0f;
		m_SpriteEffectSocial.alpha = 0f;
		m_SpriteEffectAuction.alpha = 0f;
		m_SpriteEffectPresentBox.alpha = 0f;
		m_SpriteEffectReport.alpha = 0f;
		m_SpriteEffectExchange.alpha = 0f;
		m_SpriteEffectAlliance.alpha = 0f;
		m_SpriteEffectRanking.alpha = 0f;
		m_SpriteEffectTitle.alpha = 0f;
		m_SpriteEffectNotice.alpha = 0f;
		m_SpriteEffectCode.alpha = 0f;
		m_SpriteEffectColosseum.alpha = 0f;
		m_SpriteEffectDuel.alpha = 0f;
		m_SpriteEffectField.alpha = 0f;
		m_SpriteEffectSynthesis.alpha = 0f;
		m_SpriteEffectWarehouse.alpha = 0f;

		m_SubMenuObject.SetActive(false);
		m_TopLeftObject.SetActive(false);
		m_TopRightObject.SetActive(false);
	}

	/// <summary>
	/// シミュレーション用UIヒット検査.
	/// </summary>
	private bool IsSimUiHit(ref Vector2 screen_pos, out RaycastHit hit)
	{
		// Returns false when anything on ui_fore, overlay or system is hit first, and true only if
		// the ray then hits the sim_ui layer.
		Camera ui_cam = UIManager.GetCamera("sim_ui");

		//タップ対象の存在を検査する
		Vector3 camera_pos = ui_cam.ScreenToWorldPoint(screen_pos);
		// The screen point is pushed to the near clip plane along the camera's forward, then cast
		// along world +Z rather than the camera direction.
		camera_pos += ui_cam.transform.forward * ui_cam.nearClipPlane;
		Ray ui_cam_ray = new Ray(camera_pos, Vector3.forward);
		// This first cast checks the layers drawn in front of the menu; a hit there means the tap
		// belongs to them.
		int ui_layer_mask = (1 << LayerMask.NameToLayer("ui_fore")) | (1 << LayerMask.NameToLayer("overlay")) | (1 << LayerMask.NameToLayer("system"));//メニュー画面より手前にある場合はtrue
		if (Physics.Raycast(ui_cam_ray, out hit, Mathf.Infinity, ui_layer_mask))
		{
			return false;
		}

		//メニューボタン存在検査
		ui_layer_mask = (1 << LayerMask.NameToLayer("sim_ui"));
		// The same ray is reused on the sim_ui layer; a hit means a menu element lies under the
		// point.
		if (Physics.Raycast(ui_cam_ray, out hit, Mathf.Infinity, ui_layer_mask))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// メニュースライド終了通知.
	/// </summary>
	private void FinishedMenu()
	{
		// Runs from the menu clip's finished callback; when the menu has just closed, it restores
		// the rest of the sim UI to match SimMain's current mode.
		if (m_Open == false)
		{
			//表示状態へ
			if (SimMain.Instance.Ui == SimMain.UI.Main || SimMain.Instance.Ui == SimMain.UI.Init || SimMain.Instance.Ui == SimMain.UI.Field)
			{
				// In Main, Init or Field mode the field map's other-dialog state is cleared, if a
				// field map exists, before every SimMainUI panel is shown.
				if (FieldmapMain.Instance != null)
				{
					FieldmapMain.Instance.Manager.OtherDialogSet(false);
				}
				SimMainUI.Instance.ShowAll();
			}
			//ソーシャル画面時だけ特別な挙動
			else if (SimMain.Instance.Ui == SimMain.UI.Social)
			{
				// Social mode restores only the top-left area, matching the part OnClickMenu hid
				// on open.
				SimMainUI.Instance.ShowTopLeft();
			}
			//クエスト画面時だけ特別な挙動
			else if (SimMain.Instance.Ui == SimMain.UI.Quest)
			{
				// Quest mode restores only the top-right area, again matching what was hidden on
				// open.
				SimMainUI.Instance.ShowTopRight();
			}

			//表示状態を合わせる
			SetSlideoutActivity();
		}
		//折りたたみ中
		if (m_OnSlideMenuDelegate != null)
		{
			// The slide delegate is notified after both opening and closing, carrying the current
			// open state.
			m_OnSlideMenuDelegate(m_Open);
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideoutBottom()
	{
		// The slide-out callback only clears the slide flag; m_ShowedBottom was already cleared
		// when hiding began.
		m_SlideBottom = false;
		if (m_SlideoutBottomDelegate != null)
		{
			m_SlideoutBottomDelegate();
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideoutBottomRight()
	{
		// Same completion step for the bottom-right slide-out.
		m_SlideBottomRight = false;
		if (m_SlideoutBottomRightDelegate != null)
		{
			m_SlideoutBottomRightDelegate();
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideoutBottomLeft()
	{
		// Same completion step for the bottom-left slide-out.
		m_SlideBottomLeft = false;
		if (m_SlideoutBottomLeftDelegate != null)
		{
			m_SlideoutBottomLeftDelegate();
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideoutChat()
	{
		// Same completion step for the chat slide-out.
		m_SlideChat = false;
		if (m_SlideoutChatDelegate != null)
		{
			m_SlideoutChatDelegate();
		}
	}

	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideinBottom()
	{
		// The shown flag becomes true only once the slide-in has finished, unlike hiding, which
		// clears it at the start.
		m_SlideBottom = false;
		m_ShowedBottom = true;
		if (m_SlideinBottomDelegate != null)
		{
			m_SlideinBottomDelegate();
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideinBottomRight()
	{
		// Same completion step for the bottom-right slide-in.
		m_SlideBottomRight = false;
		m_ShowedBottomRight = true;
		if (m_SlideinBottomRightDelegate != null)
		{
			m_SlideinBottomRightDelegate();
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideinBottomLeft()
	{
		// Same completion step for the bottom-left slide-in.
		m_SlideBottomLeft = false;
		m_ShowedBottomLeft = true;
		if (m_SlideinBottomLeftDelegate != null)
		{
			m_SlideinBottomLeftDelegate();
		}
	}
	/// <summary>
	/// スライドさせ中ではなくなった通知
	/// </summary>
	private void SlideinChat()
	{
		// Same completion step for the chat slide-in.
		m_SlideChat = false;
		m_ShowedChat = true;
		if (m_SlideinChatDelegate != null)
		{
			m_SlideinChatDelegate();
		}
	}

	/// <summary>
	/// 終了イベント
	/// </summary>
	private void FinishedEventAnimation(UITweener pTween)
	{
		// Named as the finished callback of the event effects made in UpdateMenuInfo, so each
		// effect destroys its own object once its tween ends.
		Destroy(pTween.gameObject);
	}

	#region MenuEvent
	//メニュー
	private void OnClickMenu(GameObject go)
	{
		// Taps are dropped while the button animation, the menu clip or any panel slide is
		// playing, which keeps m_Open in step with the animations.
		if (m_HaroActiveAnim.isPlaying == true)
		{
			return;
		}
		if (m_MenuActiveAnim.isPlaying == true)
		{
			return;
		}
		if (IsSlide == true)
		{
			return;
		}

		// The button animation is replaced on every accepted tap, and its isPlaying state gates
		// the next tap.
		m_HaroActiveAnim = ActiveAnimation.Play(m_HaroAnimation, "main_menu_btn_menu", AnimationOrTween.Direction.Forward);

		// The open state flips before any animation plays, so the handlers below and FinishedMenu
		// see the new state.
		m_Open = !m_Open;
		if (m_Open == true)
		{
			//表示状態を合わせる
			if (SimMain.Instance.Ui == SimMain.UI.Main || SimMain.Instance.Ui == SimMain.UI.Init || SimMain.Instance.Ui == SimMain.UI.Field)
			{
				// When opening in Main, Init or Field mode, the field map is told a dialog is up
				// and all SimMainUI panels are hidden; FinishedMenu undoes this on close.
				if (FieldmapMain.Instance != null)
				{
					FieldmapMain.Instance.Manager.OtherDialogSet(true);
				}
				SimMainUI.Instance.HideAll();
			}
			//ソーシャル画面時だけ特別な挙動
			else if (SimMain.Instance.Ui == SimMain.UI.Social)
			{
				// Social mode hides only the top-left area.
				SimMainUI.Instance.HideTopLeft();
			}
			//募集画面時だけ特別な挙動
			else if (SimMain.Instance.Ui == SimMain.UI.Quest)
			{
				// Quest mode hides only the top-right area.
				SimMainUI.Instance.HideTopRight();
			}

			// Banner, profile labels and menu objects are rebuilt before the clip plays, so they
			// are ready as the menu slides in.
			SetSlideinActivity();

			m_MenuActiveAnim = ActiveAnimation.Play(m_MenuAnimation, m_MenuClipName, AnimationOrTween.Direction.Forward);
			m_MenuActiveAnim.eventReceiver = base.gameObject;
			m_MenuActiveAnim.callWhenFinished = "FinishedMenu";
			// The push onto StaticManager is paired with the pops in Rewind, HideClose and the
			// closing branch below.
			StaticManager.Push(base.gameObject);
		}
		else
		{
			// Closing by tap plays the same clip in reverse, and FinishedMenu restores the other
			// UI when it ends.
			m_MenuActiveAnim = ActiveAnimation.Play(m_MenuAnimation, m_MenuClipName, AnimationOrTween.Direction.Reverse);
			m_MenuActiveAnim.eventReceiver = base.gameObject;
			m_MenuActiveAnim.callWhenFinished = "FinishedMenu";
			StaticManager.Pop(base.gameObject);
		}
		//折りたたみ中
		if (m_OnClickMenuDelegate != null)
		{
			// The click delegate gets the new open state right away, before the clip finishes.
			m_OnClickMenuDelegate(m_Open);
		}
	}

	//メニュー長押し
	private void OnPressMenu(GameObject go, bool isPressed)
	{
		// Pressing is ignored during the tutorial, so the back hint never shows there.
		if (TutorialManager.IsTutorial == true)
		{
			return;
		}

		m_MenuPress = isPressed;
		if (m_MenuPress == true)
		{
			// The back hint is visible only while the button is held, and Reload also hides it.
			m_MenuBackObject.SetActive(true);
		}
		else
		{
			m_MenuBackObject.SetActive(false);
		}
	}

	//作戦
	private void OnClickWar(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("war_selection", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}
	//C&C
	private void OnClickColony(GameObject go)
	{
		//シーン切り替え
		if (TutorialManager.IsBattleWatch == true)
		{
			// During the tutorial branches the third ChangeScene argument is false, where the
			// normal path passes true.
			SceneManager.ChangeScene("tutorial_colony_start", SceneManager.Type.Object, false);
		}
		else if (TutorialManager.IsUnitRepair == true)
		{
			// The tutorial sequence advances before the scene change, and the repair mode is
			// passed to the colony scene as a scene argument.
			TutorialManager.NextSequence();
			SceneManager.ChangeScene("colony", SceneManager.Type.Object, false, new KeyValuePair<string, object>("tutorial_type", (int)ColonyTopDef.TutorialType.UNIT_REPAIR));
		}
		else
		{
			// Outside the tutorial steps the colony scene opens with no extra arguments; Rewind
			// then folds the menu, doing nothing if it is already closed.
			SceneManager.ChangeScene("colony", SceneManager.Type.Object, true);
		}
		//メニュー戻す
		Rewind();
	}

	//行動
	private void OnClickAction(GameObject go)
	{
		//シーン切り替え
		if (TutorialManager.IsTutorial == true)
		{
			// The tutorial sends the action button to its own start scene instead of the action
			// room.
			SceneManager.ChangeScene("tutorial_action_start", SceneManager.Type.Object, false);
		}
		else
		{
			SceneManager.ChangeScene("action_top_room", SceneManager.Type.Object, true);
		}
		//メニュー戻す
		Rewind();
	}

	//出撃編成
	private void OnClickUnit(GameObject go)
	{
		//シーン切り替え
		if (TutorialManager.IsTutorial == true)
		{
			// At either the gacha-end or the colony-end tutorial step the sequence advances once
			// before TutorialManager opens unit compose.
			if (TutorialManager.IsGashaEnd == true)
			{
				TutorialManager.NextSequence();
			}
			else if (TutorialManager.IsColonyEnd == true)
			{
				TutorialManager.NextSequence();
			}

			// In the tutorial the scene change is left to TutorialManager rather than
			// SceneManager.
			TutorialManager.ChangeUnitCompose();
		}
		else
		{
			SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true);
		}
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// ヘルプ.
	/// </summary>
	private void OnClickHelp(GameObject go)
	{
		// Help is loaded additively on top of the current scene rather than replacing it.
		SceneManager.LoadAdditive("help");

		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// シリアルコード.
	/// </summary>
	private void OnClickCode(GameObject go)
	{
		//ダイアログ表示
		SerialCodeDialog.Open("ui_fore");
		//メニュー戻す
		Rewind();
	}
	
	/// <summary>
	/// 報告.
	/// </summary>
	private void OnClickReport(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("report", SceneManager.Type.Object, true, new KeyValuePair<string, object>("battle_id", 0));
		//メニュー戻す
		Rewind();
	}
	
	/// <summary>
	/// 連合.
	/// </summary>
	private void OnClickAlliance(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, new KeyValuePair<string, object>("alliance_id", PlayerContext.resource.alliance_id));
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// ホームに戻る.
	/// </summary>
	private void OnClickTitle(GameObject go)
	{
		//確認ダイアログ
		ConfirmDialog.Open(Localization.instance.Get("MAIN_RETURN_TITLE_MSG"), "system", null, null, null, OnClickTitleOk);
	}
	
	/// <summary>
	/// コミュニティ.
	/// </summary>
	private void OnClickSocial(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("social", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// プレゼントボックス.
	/// </summary>
	private void OnClickPresentBox(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("presentbox", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// ガチャ.
	/// </summary>
	private void OnClickShop(GameObject go)
	{
		//シーン切り替え
		if (TutorialManager.IsTutorial == true)
		{
			// At the action-end tutorial step the sequence advances before the gacha scene opens.
			if (TutorialManager.IsActionEnd == true)
			{
				TutorialManager.NextSequence();
			}

			// The gacha scene opens in both branches; only the third argument differs in the
			// tutorial.
			SceneManager.ChangeScene("gacha", SceneManager.Type.Object, false);
		}
		else
		{
			SceneManager.ChangeScene("gacha", SceneManager.Type.Object, true);
		}

		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// ランキング.
	/// </summary>
	private void OnClickRanking(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("ranking", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// チャット.
	/// </summary>
	private void OnClickChat(GameObject go)
	{
		//モード切り替え
		m_ChatViewController.ToggleMode();
	}

	/// <summary>
	/// プロフィール.
	/// </summary>
	private void OnClickProfile(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", PlayerContext.userID));
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// オークション.
	/// </summary>
	private void OnClickAuction(GameObject go)
	{
		//オークションが無効な場合
		if (PlayerContext.menuInfo.is_auction == 0)
		{
			// When the auction is disabled, the server's message is shown and the menu is not
			// rewound, so it stays open behind the dialog.
			SimpleDialog.Open(PlayerContext.menuInfo.auction_disable_msg, "ui_fore");
		}
		//オークションが出来る場合は
		else
		{
			//シーン切り替え
			SceneManager.ChangeScene("auction", SceneManager.Type.Object, true);
			//メニュー戻す
			Rewind();
		}
	}

	/// <summary>
	/// クエスト.
	/// </summary>
	private void OnClickQuest(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("quest", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// お知らせ.
	/// </summary>
	private void OnClickNotice(GameObject go)
	{
		// The menu folds before the web view opens.
		Rewind();
		UIManager.BeginGroup("title_webview");
		// The web view panel is created inside the "title_webview" group so the whole panel can be
		// removed as one group.
		TitleWebView webview = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Title/panel_title_webview.prefab", "overlay").GetComponentInChildren<TitleWebView>();
		webview.ButtonCloseDelegate += () =>
			{
				// The close button clears that group, removing the panel it created.
				UIManager.ClearGroup("title_webview");
			};
		// The group is closed right after setup; the close handler clears it later by name.
		UIManager.EndGroup();
	}

	/// <summary>
	/// イベントバナー押下通知.
	/// </summary>
	private void OnClickBannerEvent(GameObject go)
	{
		//ボタンを戻しておく
		Rewind();
		//イベントページを開く
		if (PlayerContext.menuInfo.event_banner.banner_url_type == 2)
		{//イベントポイント確認へ
			// banner_url_type 2 opens the event point window for the banner's event id, and any
			// other value opens the event banner URL in a web view.
			EventPointWindow.Create(PlayerContext.menuInfo.event_banner.event_id, "ui_fore", null);
		}
		else
		{
			CommonWebView.Create(WebViewURLDef.GetEventBannerUrl(), string.Empty, "overlay");
		}
	}

	/// <summary>
	/// EXCHANGE.
	/// </summary>
	private void OnClickExchange(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("exchange", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// 闘技場.
	/// </summary>
	private void OnClickColosseum(GameObject go)
	{
		//闘技場が開放されていない場合
		if (PlayerContext.menuInfo.is_arena == 0)
		{
			// When the arena is not open, the server's message is shown and the menu stays open.
			SimpleDialog.Open(PlayerContext.menuInfo.arena_disable_msg, "ui_fore");
		}
		//開放されていれば
		else
		{
			//シーン切り替え
			SceneManager.ChangeScene("colosseum_top", SceneManager.Type.Object, true);
			//メニュー戻す
			Rewind();
		}
	}

	/// <summary>
	/// 一本勝負.
	/// </summary>
	private void OnClickDuel(GameObject go)
	{
		//一本勝負が開放されていない場合
		if (PlayerContext.menuInfo.is_battle_quick == 0)
		{
			// When quick battle is not open, the server's message is shown and the menu stays
			// open.
			SimpleDialog.Open(PlayerContext.menuInfo.battle_quick_disable_msg, "ui_fore");
		}
		//開放されていれば
		else
		{
			//シーン切り替え
			SceneManager.ChangeScene("battle_quick", SceneManager.Type.Object, true);
			//メニュー戻す
			Rewind();
		}
	}

	/// <summary>
	/// 遠征.
	/// </summary>
	private void OnClickField(GameObject go)
	{
		//遠征シーンへ
		if (TutorialManager.IsTutorial == true)
		{
			// At the unit-set tutorial step the sequence advances before the field map opens.
			if (TutorialManager.IsUnitSet == true)
			{
				TutorialManager.NextSequence();
			}

			// Both branches pass the scene arguments built by FieldUtil; only the third argument
			// differs in the tutorial.
			SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, false, FieldUtil.GetSceneArgs());
		}
		else
		{
			//シーン切り替え
			SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
		}
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// 合成.
	/// </summary>
	private void OnClickSynthesis(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("synthesis", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// 倉庫.
	/// </summary>
	private void OnClickWarehouse(GameObject go)
	{
		//シーン切り替え
		SceneManager.ChangeScene("warehouse", SceneManager.Type.Object, true);
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// タイトルに戻る.
	/// </summary>
	private void OnClickTitleOk()
	{
		// The title return is requested before Rewind, which still folds the menu if it is open.
		SceneManager.ReturnTitle();
		//メニュー戻す
		Rewind();
	}

	/// <summary>
	/// 戻る通知.
	/// </summary>
	private void SendMessageBack()
	{
		//メニュー戻す
		Close();
	}
	#endregion

	/// <summary>
	/// 時間の確認
	/// </summary>
	private void CalcTime()
	{
		// The server time is converted to a DateTime and formatted with the TIME_S type; CalcTime
		// runs every frame.
		m_LabelTime.text = TimeUtil.Date2String(TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime), TimeUtil.DATE_TYPE.TIME_S);
	}

	/// <summary>
	/// 戦争状態更新.
	/// </summary>
	private void UpdateWarInfo()
	{
		// Without war data the badge and field button keep their current state.
		if (PlayerContext.warInfo == null)
		{
			return;
		}

		// State 0 hides the badge; states 1–4 show it with their own color and localized text; any
		// other value leaves the badge as it was.
		switch (PlayerContext.warInfo.battle_sche_view_state)
		{
		case 0:
			m_WarEntryObject.SetActive(false);
			break;
		case 1:
			// The sprite and the label share one serialized color per state.
			m_WarEntryObject.SetActive(true);
			m_SpriteWarEntry.color = m_WarEntryEnableColor;
			m_LabelWarEntry.color = m_WarEntryEnableColor;
			m_LabelWarEntry.text = Localization.Localize("MAIN_BADGE_ENTRY");
			break;
		case 2:
			m_WarEntryObject.SetActive(true);
			m_SpriteWarEntry.color = m_WarEntryAlreadyColor;
			m_LabelWarEntry.color = m_WarEntryAlreadyColor;
			m_LabelWarEntry.text = Localization.Localize("MAIN_BADGE_ENTRY_DONE");
			break;
		case 3:
			m_WarEntryObject.SetActive(true);
			m_SpriteWarEntry.color = m_WarStandEnableColor;
			m_LabelWarEntry.color = m_WarStandEnableColor;
			m_LabelWarEntry.text = Localization.Localize("MAIN_BADGE_STAND");
			break;
		case 4:
			m_WarEntryObject.SetActive(true);
			m_SpriteWarEntry.color = m_WarStandingColor;
			m_LabelWarEntry.color = m_WarStandingColor;
			m_LabelWarEntry.text = Localization.Localize("MAIN_BADGE_STANDING");
			break;
		}
		//戦場参加中のみ遠征を表示
		if (CommonDef.IsJoinedWar == true)
		{
			// The field button is visible only while the player is in a war, and this runs on
			// every war info update and on Reload.
			m_EventField.gameObject.SetActive(true);
		}
		else
		{
			m_EventField.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// テロップ更新.
	/// </summary>
	private void UpdateTelop()
	{
		// Restarts the telop whenever PlayerContext reports a telop update.
		m_Telop.Startup();
	}

	/// <summary>
	/// メニュー情報更新.
	/// </summary>
	private void UpdateMenuInfo()
	{
		//メニュー削除
		for (int i = 0; i < m_EventRoot.Length; i++)
		{
			// Find returns only one direct child named "spr_btn_event", so a root holding two such
			// effects keeps one after this pass.
			Transform root = m_EventRoot[i].Find("spr_btn_event");
			if (root != null)
			{
				GameObject.Destroy(root.gameObject);
			}
		}

		//表示を確認
		if (PlayerContext.menuInfo == null 
		    || PlayerContext.menuInfo.event_menu == null)
		{//表示データがないので終了
			// Without menu info or an event list, the old effects are still removed above and no
			// new ones are added.
			return;
		}
				
		//必要なボタンを表示
		for (int i = 0; i < PlayerContext.menuInfo.event_menu.Length; i++)
		{
			// Each entry indexes m_EventRoot; a repeated entry creates a second effect under the
			// same root.
			int index = PlayerContext.menuInfo.event_menu[i];
			//範囲外を弾く
			if (index < 0 || index >= m_EventRoot.Length)
			{
				// Example: with 3 roots, an event_menu of {0, 5, -1} creates one effect under root
				// 0 and skips 5 and -1.
				continue;
			}
			//生成
			TweenAlpha effect = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/spr_btn_event.prefab", m_EventRoot[index]).GetComponent<TweenAlpha>();
			// The tween's finished callback destroys the effect, so each one disappears once its
			// fade completes.
			effect.eventReceiver = base.gameObject;
			effect.callWhenFinished = "FinishedEventAnimation";
		}
	}

	/// <summary>
	/// バナー作成.
	/// </summary>
	private void CreateBanner(int page, Transform container)
	{
		// Each page gets a fresh banner prefab inside the container the page view supplies.
		GameObject go = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/main_menu_banner.prefab", container);
		BoxCollider collider = go.GetComponent<BoxCollider>();
		// The collider starts disabled and ActivateBanner enables it, so only the current page
		// receives clicks.
		collider.enabled = false;
		UIEventListener listener = go.GetComponent<UIEventListener>();
		// Every page shares the same click and swipe handlers; OnClickBanner uses m_CurrentPage,
		// not the tapped object, to pick the banner.
		listener.onClick = this.OnClickBanner;
		listener.onSwipe = this.OnSwipeBanner;
	}

	/// <summary>
	/// バナー更新.
	/// </summary>
	private bool UpdateBanner(int page, Transform container)
	{
		// With no banner data the single page loads the texture formatted from id 0 and returns
		// false; other types return true after loading their banner.
		if (m_BannerType == BannerType.Default)
		{
			UITexture tex = container.GetComponentInChildren<UITexture>();
			TextureLoader.Set(tex, TextureUtil.Path.MENU, string.Format("mm_bnr_{0:D6}.png", 0));
			return false;
		}
		else
		{
			var banners = PlayerContext.menuInfo.banner;
			UITexture tex = container.GetComponentInChildren<UITexture>();
			// For Single the page is 0, so banners[0] is used; for Multi the page index comes from
			// the page view's Restart count.
			TextureLoader.Set(tex, TextureUtil.Path.MENU, string.Format("mm_bnr_{0:D6}.png", banners[page].id));
			return true;
		}
	}

	/// <summary>
	/// バナー更新.
	/// </summary>
	private void ActivateBanner(int page, Transform container)
	{
		// The page now shown becomes clickable, and its index is stored for OnClickBanner.
		BoxCollider collider = container.GetComponentInChildren<BoxCollider>();
		collider.enabled = true;

		m_CurrentPage = page;
		if (m_BannerType == BannerType.Multi)
		{
			for (int page_index = 0; page_index < PlayerContext.menuInfo.banner.Length; ++page_index)
			{//選択状態表示用
				// Markers are found by the page-index names given in SetSlideinActivity; the
				// current one turns white and the rest gray.
				Transform check = m_BannerPageObject.transform.FindChild(page_index.ToString());
				UISprite check_sprite = check.GetComponent<UISprite>();
				//非選択ならグレー
				if (page_index != m_CurrentPage)
				{
					check_sprite.color = Color.gray;
				}
				else
				{
					check_sprite.color = Color.white;
				}
			}
		}
	}

	/// <summary>
	/// バナー更新.
	/// </summary>
	private void DeactivateBanner(int page, Transform container)
	{
		// A page moving out of view loses its collider so it cannot receive clicks.
		BoxCollider collider = container.GetComponentInChildren<BoxCollider>();
		collider.enabled = false;
	}

	/// <summary>
	/// メニュースワイプ.
	/// </summary>
	private void OnSwipeMenu(GameObject go, Vector2 deltaPerSec, UIEventListener.DeltaDirection dir)
	{
		// Swipes are ignored while either animation plays or during the tutorial, and only left
		// swipes are considered.
		if (m_HaroActiveAnim.isPlaying == true)
		{
			return;
		}
		if (m_MenuActiveAnim.isPlaying == true)
		{
			return;
		}
		if (TutorialManager.IsTutorial == true)
		{
			//チュートリアル中は実行不可
			return;
		}
		// Any direction other than left returns here.
		if (dir != UIEventListener.DeltaDirection.Left)
		{
			return;
		}
		//指定幅以上動いたら
		if (deltaPerSec.x < -200f)
		{
			//戻る
			m_HaroActiveAnim = ActiveAnimation.Play(m_HaroAnimation, "main_menu_btn_back", AnimationOrTween.Direction.Forward);
			// Only a fast left swipe goes back: deltaPerSec.x of -250 triggers it, while -150 does
			// nothing.
			SeManager.PlaySE(SeManager.SE.CMN_BACK_BUTTON);
			//クリアの確認
			if (PlayerContext.isQuestClientAction(14)) {
				// If client-action quest 14 is active, it is reported cleared and the local flag
				// is lowered so it is not reported again.
				QuestMain.Connector.ClearClientActionQuest(14);
				PlayerContext.downQuestClientAction(14);
			}
			// The back action goes through StaticManager, which works from the entries pushed with
			// StaticManager.Push.
			StaticManager.Back();
		}
	}

	/// <summary>
	/// バナースワイプ.
	/// </summary>
	private void OnSwipeBanner(GameObject go, Vector2 deltaPerSec, UIEventListener.DeltaDirection dir)
	{
		// Banner swiping is disabled during the tutorial.
		if (TutorialManager.IsTutorial == true)
		{
			//チュートリアル中は実行不可
			return;
		}
		//指定幅以上動いたら
		if (Mathf.Abs(deltaPerSec.x) > 200f)
		{
			// A speed above 200 either way pages the view: a left swipe goes to the next page and
			// a right swipe to the previous one.
			switch (dir)
			{
			case UIEventListener.DeltaDirection.Left:
				m_BannerPageView.MoveNextPage(true);
				break;
			case UIEventListener.DeltaDirection.Right:
				m_BannerPageView.MovePrevPage(true);
				break;
			}
		}
	}

	/// <summary>
	/// バナー押下通知.
	/// </summary>
	private void OnClickBanner(GameObject go)
	{
		// Clicks are ignored during the tutorial, for Default banners with no data, and while the
		// page view is moving, so m_CurrentPage is settled before it is used.
		if (TutorialManager.IsTutorial)
		{
			return;
		}
		if (m_BannerType == BannerType.Default)
		{
			return;
		}
		//切替中は処理をしない
		if (m_BannerPageView.IsMoving)
		{
			return;
		}

		//ボタンを戻しておく
		Rewind();
		//イベントページを開く
		if (PlayerContext.menuInfo.banner[m_CurrentPage].banner_url_type == 2)
		{//イベントポイント確認へ
			// banner_url_type 2 on the current banner opens its event point window, and any other
			// value opens the URL for that page index.
			EventPointWindow.Create(PlayerContext.menuInfo.banner[m_CurrentPage].event_id, "ui_fore", null);
		}
		else
		{
			// The web view URL is looked up by the current page index rather than by banner id.
			CommonWebView.Create(WebViewURLDef.GetBannerUrl(m_CurrentPage), string.Empty, "overlay");
		}
	}
}
