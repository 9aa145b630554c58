/*
 * Shows a scrolling, centre-snapping list of favourite titles for one FavSelect category and
 * writes the confirmed choice back to ProfileTop. Create instantiates the prefab inside a UI group
 * and calls Init, which sets the heading, wires the window and button callbacks, and starts the
 * scroll panel at the index last saved in user prefs. The window's opened callback assigns Process
 * to m_Proc, and the OK and Cancel handlers act only after that. Both handlers then close the
 * window and open the next screen, and the closed callback destroys the object and clears the
 * group.
 */
using System;
using UnityEngine;


public class ProfileSelectTitle : SingletonBase<ProfileSelectTitle>
{
	[SerializeField]
	public WindowBase m_Window;

	[SerializeField]
	public UIEventListener m_BtnOk;

	[SerializeField]
	public UIEventListener m_BtnCancel;

	[SerializeField]
	public UICenterOnChild m_Center;

	[SerializeField]
	public UILabel m_TitleLabel;

	private NGUIScrollPanel m_ScrollPanel;

	/// <summary>
	/// Update runs this every frame, and its Func also serves as the window-opened flag that the OK
	/// and Cancel handlers check.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	private ProfileMain.FavSelect m_Type;

	private void Start()
	{
	}

	private void Update()
	{
		this.m_Proc.Execute();
	}

	/// <summary>
	/// Returns false and does nothing when an instance already exists, so only one selector can be
	/// open at a time.
	/// </summary>
	public static bool Create(ProfileMain.FavSelect type)
	{
		if (SingletonBase<ProfileSelectTitle>.Instance != null)
		{
			return false;
		}
		UIManager.BeginGroup("profile_select_title");
		UIManager.Instantiate("Assets/Resources/Prefabs/Profile/ui_profile_select_title.prefab", "ui_fore");
		// Init runs on the Instance that the instantiated prefab provides, inside the same UI
		// group that ClosedWindow later clears.
		SingletonBase<ProfileSelectTitle>.Instance.Init(type);
		UIManager.EndGroup();
		return true;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		this.m_ScrollPanel = null;
		this.m_Window = null;
		// m_Proc is nulled here, which is why the button handlers test it for null before
		// comparing its Func.
		this.m_Proc = null;
	}

	private void Init(ProfileMain.FavSelect type)
	{
		this.m_Type = type;
		if (type == ProfileMain.FavSelect.AllFavorite)
		{
			this.m_TitleLabel.text = Localization.instance.Get("PROFILE_RECOMMEND_TITLE_SELECT");
		}
		else if (type == ProfileMain.FavSelect.Chara)
		{
			this.m_TitleLabel.text = Localization.instance.Get("PROFILE_APPEAR_TITLE_SELECT");
		}
		else if (type == ProfileMain.FavSelect.Monster)
		{
			this.m_TitleLabel.text = Localization.instance.Get("PROFILE_MS_APPEAR_TITLE_SELECT");
		}
		this.m_ScrollPanel = base.GetComponent<NGUIScrollPanel>();
		this.m_ScrollPanel.ReplaceDelegate = new Action<int, int, GameObject>(this.LoadItem);
		this.m_Window.CloseButtonDelegate = new Action<GameObject>(this.OnClickClose);
		this.m_Window.OpenedDelegate = new Action<WindowBase>(this.OpenedWindow);
		this.m_Window.ClosedDelegate = new Action<WindowBase>(this.ClosedWindow);
		this.m_BtnOk.onClick = new UIEventListener.VoidDelegate(this.OnClickOk);
		this.m_BtnCancel.onClick = new UIEventListener.VoidDelegate(this.OnClickCancel);
		// Each key holds the list index last confirmed in OnClickOk, and StartLoad receives it as
		// the starting item; when nothing has been saved yet the default 0 is used.
		switch (this.m_Type)
		{
		case ProfileMain.FavSelect.Chara:
		{
			int num = SystemFunction.LoadUserInt("favorite_chara_title", 0);
			this.m_ScrollPanel.StartLoad(DataContext.GetFavoriteCharaTitleBaseDataArray.Length, num);
			break;
		}
		case ProfileMain.FavSelect.Monster:
		{
			int num = SystemFunction.LoadUserInt("favorite_monster_title", 0);
			this.m_ScrollPanel.StartLoad(DataContext.GetFavoriteCharaTitleBaseDataArray.Length, num);
			break;
		}
		case ProfileMain.FavSelect.Title:
		{
			int num = SystemFunction.LoadUserInt("favorite_title", 0);
			this.m_ScrollPanel.StartLoad(DataContext.GetFavoriteTitleBaseDataArray.Length, num);
			break;
		}
		}
	}

	private void OnClickClose(GameObject go)
	{
		// Input on this selector is disabled before the favourites screen is created over it.
		SystemFunction.DisableEvents(base.gameObject);
		ProfileFavorite.Create();
	}

	private void OpenedWindow(WindowBase win)
	{
		this.m_Proc.Func = new Action(this.Process);
	}

	private void ClosedWindow(WindowBase win)
	{
		UnityEngine.Object.Destroy(base.gameObject);
		UIManager.ClearGroup("profile_select_title");
	}

	private void Process()
	{
	}

	private void OnClickOk(GameObject go)
	{
		// Recenter runs first so that centeredObject is the item snapped to the centre when it is
		// read below.
		this.m_Center.Recenter();
		// Delegate equality compares both target and method, so this check passes only after
		// OpenedWindow has set Func to Process; clicks that come before the window reports opened,
		// or after teardown, are ignored.
		if (this.m_Proc == null || this.m_Proc.Func != new Action(this.Process))
		{
			return;
		}
		switch (this.m_Type)
		{
		case ProfileMain.FavSelect.Chara:
			// Each item's GameObject name holds its index in the data array: a name of "3" selects
			// element 3 and saves 3 for Init to restore next time.
			SingletonBase<ProfileTop>.Instance.SelectId = DataContext.GetFavoriteCharaTitleBaseDataArray[int.Parse(this.m_Center.centeredObject.name)].id;
			SystemFunction.SaveUserInt("favorite_chara_title", int.Parse(this.m_Center.centeredObject.name));
			// An id of 0 clears the chosen character and returns straight to the favourites screen
			// instead of moving on to character selection.
			if (SingletonBase<ProfileTop>.Instance.SelectId == 0)
			{
				SingletonBase<ProfileTop>.Instance.CharaId = 0;
				ProfileFavorite.Create();
			}
			else
			{
				ProfileSelectChara.Create(ProfileMain.FavSelect.Chara);
			}
			break;
		case ProfileMain.FavSelect.Monster:
			SingletonBase<ProfileTop>.Instance.SelectId = DataContext.GetFavoriteCharaTitleBaseDataArray[int.Parse(this.m_Center.centeredObject.name)].id;
			SystemFunction.SaveUserInt("favorite_monster_title", int.Parse(this.m_Center.centeredObject.name));
			if (SingletonBase<ProfileTop>.Instance.SelectId == 0)
			{
				SingletonBase<ProfileTop>.Instance.MonsId = 0;
				ProfileFavorite.Create();
			}
			else
			{
				ProfileSelectChara.Create(ProfileMain.FavSelect.Monster);
			}
			break;
		case ProfileMain.FavSelect.Title:
			SystemFunction.SaveUserInt("favorite_title", int.Parse(this.m_Center.centeredObject.name));
			SingletonBase<ProfileTop>.Instance.TitleId = DataContext.GetFavoriteTitleBaseDataArray[int.Parse(this.m_Center.centeredObject.name)].id;
			ProfileFavorite.Create();
			break;
		}
		this.m_Window.Close();
		SystemFunction.DisableEvents(base.gameObject);
	}

	private void OnClickCancel(GameObject go)
	{
		if (this.m_Proc == null || this.m_Proc.Func != new Action(this.Process))
		{
			return;
		}
		this.m_Window.Close();
		SystemFunction.DisableEvents(base.gameObject);
		ProfileFavorite.Create();
	}

	/// <summary>
	/// dst is the data index for the recycled item go, and an index past the end of the array
	/// leaves that item's label unchanged.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		switch (this.m_Type)
		{
		case ProfileMain.FavSelect.Chara:
		case ProfileMain.FavSelect.Monster:
		{
			SSvFavoriteCharaTitleBaseData ssvFavoriteCharaTitleBaseData = null;
			if (dst < DataContext.GetFavoriteCharaTitleBaseDataArray.Length)
			{
				ssvFavoriteCharaTitleBaseData = DataContext.GetFavoriteCharaTitleBaseDataArray[dst];
			}
			if (ssvFavoriteCharaTitleBaseData != null)
			{
				go.transform.FindChild("txt_title").GetComponent<UILabel>().text = ssvFavoriteCharaTitleBaseData.name;
			}
			break;
		}
		case ProfileMain.FavSelect.Title:
		{
			SSvFavoriteTitleBaseData ssvFavoriteTitleBaseData = null;
			if (dst < DataContext.GetFavoriteTitleBaseDataArray.Length)
			{
				ssvFavoriteTitleBaseData = DataContext.GetFavoriteTitleBaseDataArray[dst];
			}
			if (ssvFavoriteTitleBaseData != null)
			{
				go.transform.FindChild("txt_title").GetComponent<UILabel>().text = ssvFavoriteTitleBaseData.name;
			}
			break;
		}
		}
	}
}
