/*
 * Shows a scrolling picker of favorite characters or monsters for the title selected on
 * ProfileTop. Init picks the category from the FavSelect type, wires the window and buttons, and
 * loads one row per entry of DataContext.GetFavoriteCharaBaseDataAllay. OK and select act only
 * after OpenedWindow sets m_Proc.Func to Process. OK writes the centered entry's id into
 * ProfileTop.CharaId or MonsId and returns to ProfileFavorite; Cancel and the title button go to
 * ProfileSelectTitle instead.
 */
using UnityEngine;
using System;

/// <summary>
/// 好きなキャラクター選択ダイアログ
/// </summary>
public class ProfileSelectChara : SingletonBase<ProfileSelectChara>
{
	[SerializeField] private ProfileSelectCharaWindowBase m_Window;
	[SerializeField] private UIEventListener m_BtnOk;
	[SerializeField] private UIEventListener m_BtnCancel;
	[SerializeField] private UIEventListener m_BtnTitle;
	[SerializeField] private UILabel m_TitleLabel;
	[SerializeField] private UICenterOnChild m_Center;

	private NGUIScrollPanel m_ScrollPanel;
	/// <summary>
	/// Chooses between the character and monster flows and is passed on to ProfileSelectTitle.
	/// </summary>
	private ProfileMain.FavSelect m_Type;

	// カテゴリ(キャラクター、モンスター)
	private int m_Category;

	/// <summary>
	/// プロシージャ
	/// </summary>
	private Procedure m_Proc = new Procedure();

	// Use this for initialization
	void Start()
	{
	}

	void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// データ表示
	/// </summary>
	public static bool Create(ProfileMain.FavSelect type)
	{
		// 生成済み
		if (SingletonBase<ProfileSelectChara>.Instance != null)
		{
			return false;
		}

		// 初期化
		UIManager.BeginGroup("profile_select_chara");
		UIManager.Instantiate("Assets/Resources/Prefabs/Profile/ui_profile_select_chara.prefab", "ui_fore");
		SingletonBase<ProfileSelectChara>.Instance.Init(type);
		UIManager.EndGroup();

		return true;
	}

	/// <summary>
	/// 選択ボタン押下
	/// </summary>
	/// <param name="go"></param>
	public void OnClickSelect(GameObject go)
	{
		// Ignored until the window has opened or after destruction cleared m_Proc.
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{ return; }

		m_Window.Close();
		SystemFunction.DisableEvents(this.gameObject);
		// Hands over to the title picker with the same FavSelect type.
		ProfileSelectTitle.Create(m_Type);
	}


	// -------- private --------

	protected override void OnSingletonAwake() { }

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		m_ScrollPanel = null;
		m_Window = null;
		m_Proc = null;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init(ProfileMain.FavSelect type)
	{
		m_Type = type;

		// Chara maps to category 1 and Monster to 0. Any other type leaves the title label unset
		// and the category at 0.
		if (type == ProfileMain.FavSelect.Chara)
		{
			// キャラクター選択
			m_TitleLabel.text = Localization.instance.Get("PROFILE_RECOMMEND_CHARACTER_SELECT");
			m_Category = 1;
		}
		else if (type == ProfileMain.FavSelect.Monster)
		{
			// モンスター選択
			m_TitleLabel.text = Localization.instance.Get("PROFILE_RECOMMEND_MS_SELECT");
			m_Category = 0;
		}

		m_ScrollPanel = GetComponent<NGUIScrollPanel>();
		m_ScrollPanel.ReplaceDelegate = LoadItem;
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		m_BtnOk.onClick = OnClickOk;
		m_BtnCancel.onClick = OnClickSelect;
		// Reads ProfileTop's selected title, so ProfileTop must exist before Create.
		m_BtnTitle.GetComponentInChildren<UILabel>().text = DataContext.GetFavoriteCharaTitleBaseData(ProfileTop.Instance.SelectId).name;
		m_BtnTitle.onClick = OnClickSelect;

		m_ScrollPanel.StartLoad(
				DataContext.GetFavoriteCharaBaseDataAllay(
					ProfileTop.Instance.SelectId,
					m_Category).Length
				);
	}

	/// <summary>
	/// 終了
	/// </summary>
	/// <param name="go"></param>
	private void OnClickClose(GameObject go)
	{
		// The window's close button returns to ProfileFavorite without changing the stored ids.
		SystemFunction.DisableEvents(this.gameObject);
		ProfileFavorite.Create();
	}

	/// <summary>
	/// ウィンドウが開いた時
	/// </summary>
	/// <param name="win"></param>
	private void OpenedWindow(WindowBase win)
	{
		m_Proc.Func = new Action(Process);
	}

	/// <summary>
	/// ウィンドウが閉じた時
	/// </summary>
	/// <param name="win"></param>
	private void ClosedWindow(WindowBase win)
	{
		// Also clears the UI group created in Create.
		Destroy(base.gameObject);
		UIManager.ClearGroup("profile_select_chara");
	}
	

	/// <summary>
	/// プロシージャ
	/// </summary>
	private void Process()
	{
	}


	/// <summary>
	/// キャラ名シート作成完了
	/// </summary>
	/// <param name="go"></param>
	private void OnClickOk(GameObject go)
	{
		// Recentering first snaps the scroll view so centeredObject names the item that will be
		// used.
		m_Center.Recenter();

		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{ return; }

		switch (m_Type)
		{
			case ProfileMain.FavSelect.Chara:
				// The centered object's name must parse as an index into the same list LoadItem
				// used. For example, a name of "3" stores the id of entry 3.
				ProfileTop.Instance.CharaId = DataContext.GetFavoriteCharaBaseDataAllay(
					ProfileTop.Instance.SelectId,
					m_Category
					)[int.Parse(m_Center.centeredObject.name)].id;
				break;

			case ProfileMain.FavSelect.Monster:
				ProfileTop.Instance.MonsId = DataContext.GetFavoriteCharaBaseDataAllay(
					ProfileTop.Instance.SelectId,
					m_Category
					)[int.Parse(m_Center.centeredObject.name)].id;
				break;
		}

		m_Window.Close();
		SystemFunction.DisableEvents(this.gameObject);
		ProfileFavorite.Create();
	}

	/// <summary>
	/// キャラ名表示
	/// </summary>
	/// <param name="src"></param>
	/// <param name="dst"></param>
	/// <param name="go"></param>
	private void LoadItem(int src, int dst, GameObject go)
	{
		SSvFavoriteCharaBaseData item = null;
		// Rows past the end of the list keep their existing label.
		if (dst < DataContext.GetFavoriteCharaBaseDataAllay(
					ProfileTop.Instance.SelectId,
					m_Category
					).Length)
		{ item = DataContext.GetFavoriteCharaBaseDataAllay(
					ProfileTop.Instance.SelectId,
					m_Category
					)[dst]; }

		if (item != null)
		{
			go.transform.FindChild("txt_title").GetComponent<UILabel>().text = item.name;
		}
	}
}
