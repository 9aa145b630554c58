/*
 * Singleton that coordinates the simulation HUD, which is made of SimMainUI and SimMainMenu. When
 * a scene is removed, it looks up the next scene's name in m_SceneList and creates or removes the
 * two parts according to that entry's UI type. It also keeps a 64-bit mask in which each bit is
 * one HUD button or popup, and pushes the whole mask to both parts whenever the mask changes. The
 * show and hide helpers forward to whichever part currently exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// シミュレーション
/// </summary>
public class SimMain : SingletonBase<SimMain>
{
	//----------------------------------------------------
	// 定数
	//----------------------------------------------------
	public const float CAMERA_DEPTH = 35;

	/// <summary>
	/// Bits 1 to 19 are screen UI elements and bits 32 to 61 are menu buttons. Bit 0, bits 20 to 31
	/// and bits 39 to 40 are unused.
	/// </summary>
	public const long MaskNone					= 0;
	public const long MaskUiPopCapital			= 1 << 1;
	public const long MaskUiPopMetal			= 1 << 2;
	public const long MaskUiPopOil				= 1 << 3;
	public const long MaskUiBtnFarmBuild		= 1 << 4;
	public const long MaskUiBtnWarInfo			= 1 << 5;
	public const long MaskUiBtnWarMinimap		= 1 << 6;
	public const long MaskUiProfile				= 1 << 7;
	public const long MaskUiProfileSub			= 1 << 8;
	public const long MaskUiBtnFarmBuildList	= 1 << 9;
	public const long MaskUiBtnSituation		= 1 << 10;
	public const long MaskUiBtnQuest			= 1 << 11;
	public const long MaskUiBtnSortie			= 1 << 12;
	public const long MaskUiBtnShortcut			= 1 << 13;
	public const long MaskUiBtnBingo			= 1 << 14;
	public const long MaskUiBtnReturn			= 1 << 15;
	public const long MaskUiBtnAssign			= 1 << 16;
	public const long MaskUiBtnFarmHarvest		= 1 << 17;
	public const long MaskUiBtnAlert			= 1 << 18;
	public const long MaskUiBtnDuel				= 1 << 19;			// 決闘場ボタン

	/// <summary>
	/// These need 1L: an int shift uses only the low five bits of the count, so 1 &lt;&lt; 32 would
	/// equal 1.
	/// </summary>
	public const long MaskMenuBtnMain			= 1L << 32;
	public const long MaskMenuBtnColony			= 1L << 33;
	public const long MaskMenuBtnSocial			= 1L << 34;
	public const long MaskMenuBtnAction			= 1L << 35;
	public const long MaskMenuBtnUnit			= 1L << 36;
	public const long MaskMenuBtnShop			= 1L << 37;
	public const long MaskMenuBtnAlliance		= 1L << 38;
	public const long MaskMenuBtnPresentBox		= 1L << 41;
	public const long MaskMenuBtnChat			= 1L << 42;
	public const long MaskMenuBtnProfile		= 1L << 43;
	public const long MaskMenuBtnTitle			= 1L << 44;
	public const long MaskMenuBtnHelp			= 1L << 45;
	public const long MaskMenuBanner			= 1L << 46;
	public const long MaskMenuBtnAuction		= 1L << 47;
	public const long MaskMenuBtnFriend			= 1L << 48;
	public const long MaskMenuBtnExchange		= 1L << 49;
	public const long MaskMenuBtnReport			= 1L << 50;
	public const long MaskMenuBtnRanking		= 1L << 51;
	public const long MaskMenuBtnQuest			= 1L << 52;
	public const long MaskMenuBtnNotice			= 1L << 53;
	public const long MaskMenuBtnWar			= 1L << 54;
	public const long MaskMenuBtnProfileSub		= 1L << 55;
	public const long MaskMenuBtnCode			= 1L << 56;
	public const long MaskMenuBtnColosseum		= 1L << 57;			// コロシアムボタン
	public const long MaskMenuBtnDuel			= 1L << 58;			// 決闘場ボタン
	public const long MaskMenuBtnField			= 1L << 59;			// 野戦ボタン
	public const long MaskMenuBtnSynthesis		= 1L << 60;			// 合成ボタン
	public const long MaskMenuBtnWarehouse		= 1L << 61;			// 倉庫ボタン

	/// <summary>
	/// Every bit set, which is -1 as a long.
	/// </summary>
	public const long MaskAll					= ~MaskNone;


	//----------------------------------------------------
	// 変数
	//----------------------------------------------------
	[SerializeField]
	private Scene[]	m_SceneList;

	private long	m_Mask		= MaskNone;

	private UI		m_Ui		= UI.None;

	//----------------------------------------------------
	// プロパティ
	//----------------------------------------------------
	/// <summary>
	/// UIタイプの取得
	/// </summary>
	public	UI			Ui			{	get{	return	m_Ui;	}	}

	public bool			IsHide
	{
		get
		{
            // True when any existing part reports hidden, and false when neither part exists.
            if (SimMainUI.Instance != null && SimMainMenu.Instance != null)
            {
                if (SimMainUI.Instance.IsHide || SimMainMenu.Instance.IsHide)
                {
                    return true;
                }
            }
            else if (SimMainUI.Instance != null)
            {
                if (SimMainUI.Instance.IsHide)
                {
                    return true;
                }
            }
            else if (SimMainMenu.Instance != null)
            {
                if (SimMainMenu.Instance.IsHide)
                {
                    return true;
                }
            }
			return	false;
		}
	}
	//----------------------------------------------------
	// メソッド
	//----------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	void	OnEnable()
	{
		// シーンが削除された後の通知先
		SceneManager.SetRemovedSceneDelegate( ChangeSceneDelegate );
	}

	/// <summary>
	/// 終了
	/// </summary>
	void	OnDisable()
	{
		SceneManager.RemoveRemovedSceneDelegate( ChangeSceneDelegate );
	}

	public		void	ShowAll()
	{
		if(SimMainUI.Instance != null)
		{
			SimMainUI.Instance.ShowAll();
		}

		if(SimMainMenu.Instance != null)
		{
			SimMainMenu.Instance.ShowAll();
		}
	}

	public		void	HideAll()
	{
		if(SimMainUI.Instance != null)
		{
			SimMainUI.Instance.HideAll();
		}

		if(SimMainMenu.Instance != null)
		{
			SimMainMenu.Instance.HideAll();
		}
	}
	
	/// <summary>
	/// The quest-icon variants only change SimMainUI; the menu is shown or hidden in full.
	/// </summary>
	public		void	ShowExceptQuestIcon()
	{
		if(SimMainUI.Instance != null)
		{
			SimMainUI.Instance.ShowExceptQuestIcon();
		}
		
		if(SimMainMenu.Instance != null)
		{
			SimMainMenu.Instance.ShowAll();
		}
	}
	
	public		void	HideExceptQuestIcon()
	{
		if(SimMainUI.Instance != null)
		{
			SimMainUI.Instance.HideExceptQuestIcon();
		}
		
		if(SimMainMenu.Instance != null)
		{
			SimMainMenu.Instance.HideAll();
		}
	}
	
	public		void	ShowExceptChat()
	{
		// Acts on m_Ui from the last scene change. Main, Init and Field use both parts, Social and
		// Quest touch only one corner of SimMainUI, and None and Menu do nothing. Unlike ShowAll
		// there is no null check, so this relies on the parts that ChangeSceneDelegate created for
		// that UI type.
		switch (m_Ui) {
		case UI.None:
			break;
		case UI.Menu:
			break;
		case UI.Main:
		case UI.Init:
		case UI.Field:
			SimMainUI.Instance.ShowAll();
			SimMainMenu.Instance.ShowExceptChat();
			break;
		case UI.Social:
			SimMainUI.Instance.ShowTopLeft();
			break;
		case UI.Quest:
			SimMainUI.Instance.ShowTopRight();
			break;
		}
	}
	
	public		void	HideExceptChat()
	{
		switch (m_Ui) {
		case UI.None:
			break;
		case UI.Menu:
			break;
		case UI.Main:
		case UI.Init:
		case UI.Field:
			SimMainUI.Instance.HideAll();
			SimMainMenu.Instance.HideExceptChat();
			break;
		case UI.Social:
			SimMainUI.Instance.HideTopLeft();
			break;
		case UI.Quest:
			SimMainUI.Instance.HideTopRight();
			break;
		}
	}

	public		bool	IsMask(long mask)
	{
		// True only if every bit of the argument is set. With m_Mask 0b110, IsMask(0b010) is true
		// and IsMask(0b011) is false; IsMask(MaskNone) is always true.
		return ((m_Mask & mask) == mask);
	}

	public		void	SetMask(long mask)
	{
		m_Mask |= mask;
		Masking(m_Mask);
	}

	public		void	SetExceptMask(long mask)
	{
		// Sets every bit except those given; SetExceptMask(MaskMenuBtnChat) leaves only the chat
		// bit clear.
		m_Mask = ~MaskNone;
		m_Mask &= ~mask;
		Masking(m_Mask);
	}
	
	public		void	UnsetMask(long mask)
	{
		m_Mask &= ~mask;
		Masking(m_Mask);
	}
	
	public		void	UnsetExceptMask(long mask)
	{
		// Replaces the whole state so that only the given bits are set.
		m_Mask = MaskNone;
		m_Mask |= mask;
		Masking(m_Mask);
	}

	protected	override	void	OnSingletonAwake()
	{
	}

	protected	override	void	OnSingletonDestroy()
	{
		// Clears the same "sim_ui" group and camera that a None scene removes.
		UIManager.ClearGroup("sim_ui");
		UIManager.RemoveCamera("sim_ui");
	}

	/// <summary>
	/// Passes the full mask, not the change. A part that does not exist at this moment does not
	/// receive the mask from this call.
	/// </summary>
	private	void	Masking(long mask)
	{
		//表示マスク
		if( SimMainUI.Instance != null )
		{
			SimMainUI.Instance.Masking( mask );
		}

		if( SimMainMenu.Instance != null )
		{
			SimMainMenu.Instance.Masking( mask );
		}
	}

	//----------------------------------------------------
	// デリゲート
	//----------------------------------------------------

	/// <summary>
	/// 現在のシーンが削除された後に登録順にコールされる
	/// </summary>
	private void ChangeSceneDelegate()
	{
		// Called after the current scene is removed, and only while registered from OnEnable. With
		// no next scene, nothing changes and m_Ui keeps its old value.
		if (SceneManager.NextScene == null) {
			return;
		}

		// Array.Find returns the first entry whose name matches with a case-sensitive comparison.
		Scene scene = Array.Find( m_SceneList, (t) => { return string.Compare(t.name, SceneManager.NextScene.name) == 0;} );

		if (scene != null) {
			// m_Ui becomes None when the scene is not found. The removal below still runs.
			m_Ui = scene.ui;
		} else {
			m_Ui = UI.None;
		}
		
		// A None entry or an unknown scene removes both parts and the HUD camera.
		if ( scene == null || scene.ui == UI.None ) {
			SimMainUI.Remove();
			SimMainMenu.Remove();
			UIManager.RemoveCamera("sim_ui");
		}
		else if ( scene.ui == UI.Init ) {
			SimMainUI.Create(UI.Init);
			SimMainMenu.Create(UI.Init);
		}
		else if ( scene.ui == UI.Menu ) {
			// Menu scenes keep only the menu. Social and Quest scenes pair their own UI mode with
			// the Menu-mode menu, and Field scenes pair the Field UI with the Main menu.
			SimMainUI.Remove();
			SimMainMenu.Create(UI.Menu);
		}
		else if ( scene.ui == UI.Main ) {
			SimMainUI.Create(UI.Main);
			SimMainMenu.Create(UI.Main);
		}
		else if ( scene.ui == UI.Social ) {
			SimMainUI.Create(UI.Social);
			SimMainMenu.Create(UI.Menu);
		}
		else if ( scene.ui == UI.Quest ) {
			SimMainUI.Create(UI.Quest);
			SimMainMenu.Create(UI.Menu);
		}
		else if ( scene.ui == UI.Field ) {
			SimMainUI.Create(UI.Field);
			SimMainMenu.Create(UI.Main);
		}
	}

	//----------------------------------------------------
	// 列挙体
	//----------------------------------------------------
	/// <summary>
	/// UI 先に登録されているもの優先.
	/// </summary>
	public enum UI
	{
		/// <summary>
		/// Unity serializes these values as integers in the Scene entries, so reordering or
		/// inserting members changes the meaning of existing scene list entries.
		/// </summary>
		None,
		Menu,
		Main,
		Social,
		Init,
		Quest,
		Field,
	}

	//----------------------------------------------------
	// プリミティブ
	//----------------------------------------------------
	/// <summary>
	/// シーン
	/// </summary>
	[Serializable]
	public class Scene
	{
		/// <summary>
		/// Compared against SceneManager.NextScene.name when the scene changes.
		/// </summary>
		public string	name;			// シーン名
		public UI		ui;				// UI
	}
}
