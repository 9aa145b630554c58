/*
 * Shows the favourite title, monster and character of the profile held in ProfileMain.Connector,
 * and allows editing only when that profile is the local player's. Create builds the prefab inside
 * the "profile_favorite" UI group. Init takes ProfileTop's TitleId, MonsId and CharaId for the
 * texts and the logo. Choosing a slot closes this dialog and opens ProfileSelectTitle. OK opens
 * ProfileFavoriteCheck, whose answer either sends the save request with
 * ProfileTop.callback_FavoriteDialog as its completion or re-enables the buttons.
 */
using UnityEngine;

public class ProfileFavorite : SingletonBase<ProfileFavorite>
{
    [SerializeField]
	WindowBase m_Window;

    [SerializeField]
	UILabel m_Label;

    [SerializeField]
    UIEventListener m_BtnOk;
    [SerializeField]
    UIEventListener m_BtnCancel;

    [SerializeField]
    UIEventListener m_FavoriteTitle;
    [SerializeField]
    UIEventListener m_FavoriteMonster;
    [SerializeField]
    UIEventListener m_FavoriteCharacter;

	[SerializeField]
	UITexture	m_TitleLogo;

    [SerializeField]
    UISprite m_SprLight;


    void Start()
    {
    }

    void Update()
    {
    }

    //生成
    public static bool Create()
    {
        // Only one dialog can exist at a time: while an instance exists, this returns false
        // without building anything.
        if (Instance != null)
        {
            return false;
        }

		UIManager.BeginGroup("profile_favorite");

        GameObject window_obj = UIManager.Instantiate(
			"Assets/Resources/Prefabs/Profile/ui_profile_favorite.prefab", "ui_fore"
		);
        var inst = window_obj.GetComponent<ProfileFavorite>();
        inst.Init();

		UIManager.EndGroup();

        return true;
    }

    public void ResetAnim()
    {
        m_SprLight.alpha = 0;
    }


    protected override void OnSingletonAwake()
    {
    }


    protected override void OnSingletonDestroy()
    {
        m_Window = null;

		UIManager.ClearGroup("profile_favorite");
    }

    /// <summary>
    /// Close button: tells ProfileTop the dialog ended without saving and blocks further input, but
    /// unlike OnClickCancel it does not call m_Window.Close itself.
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        SingletonBase<ProfileTop>.Instance.callback_FavoriteDialog(false);

        SystemFunction.DisableEvents(gameObject);
    }
    void OpenedWindow(WindowBase win)
    {

    }


    /// <summary>
    /// The dialog is destroyed only once the window has finished closing, so OK, cancel and the
    /// slot buttons all end here after they call m_Window.Close.
    /// </summary>
    void ClosedWindow(WindowBase win)
    {
        GameObject.Destroy(gameObject);
    }


    void Init()
    {
        m_Window.CloseButtonDelegate = OnClickClose;
        m_Window.OpenedDelegate = OpenedWindow;
        m_Window.ClosedDelegate = ClosedWindow;

        m_BtnCancel.onClick = OnClickCancel;

        // With no cached profile, only the cancel button and the window delegates are wired; OK
        // and the slot buttons get no handler and the labels keep their prefab text.
        if (ProfileMain.Connector.UserProfile != null)
        {
            // Owner check: a user_id equal to PlayerContext.userID makes the dialog editable, and
            // any other id makes it read-only.
            if (ProfileMain.Connector.UserProfile.user_id == PlayerContext.userID)
            {
                m_BtnOk.onClick = OnClickOk;

                m_FavoriteTitle.onClick = OnClickTitle;
                m_FavoriteCharacter.onClick = OnClickChara;
                m_FavoriteMonster.onClick = OnClickMonster;
                m_Label.text = Localization.instance.Get("PROFILE_YOUR_RECOMMEND_GUNDAM_SETTING");
            }
            else
            {
				// Read-only view: the [PLAYER_01] token is replaced by the owner's name, OK is
				// hidden, and cancel is moved to x = 0 and relabelled as a close button. The three
				// slot buttons' UIButton components are also disabled.
				m_Label.text = Localization.instance.Get("PROFILE_PLAYER_RECOMMEND_GUNDAM").Replace("[PLAYER_01]", ProfileMain.Connector.UserProfile.user_name);
                m_BtnOk.gameObject.SetActive(false);
                Vector3 pos = m_BtnCancel.transform.localPosition;
                pos.x = 0;
                m_BtnCancel.transform.localPosition = pos;
                m_BtnCancel.GetComponentInChildren<UILocalize>().key = "OTHER_BUTTON_CLOSE";
                m_BtnCancel.GetComponentInChildren<UILocalize>().Localize();

                m_FavoriteTitle.GetComponent<UIButton>().enabled = false;
                m_FavoriteCharacter.GetComponent<UIButton>().enabled = false;
                m_FavoriteMonster.GetComponent<UIButton>().enabled = false;
            }

			// タイトルによって変わってくるので、前面に出してきた.
			TextureLoader.Set(m_TitleLogo, TextureUtil.Path.TITLE_LOGO, DataContext.GetFavoriteTitleBaseData(SingletonBase<ProfileTop>.Instance.TitleId).pic_id + ".psd");

            // An id of 0 or below means no character is chosen, so the localized none text is
            // shown instead of a data lookup.
            if (SingletonBase<ProfileTop>.Instance.CharaId > 0)
            {
                m_FavoriteCharacter.GetComponentInChildren<UILabel>().text = DataContext.GetFavoriteCharaBaseData(SingletonBase<ProfileTop>.Instance.CharaId, 1).name;
            }
            else
            {
                m_FavoriteCharacter.GetComponentInChildren<UILabel>().text = Localization.instance.Get("PROFILE_SELECT_NONE");
            }
            if (SingletonBase<ProfileTop>.Instance.MonsId > 0)
            {
                m_FavoriteMonster.GetComponentInChildren<UILabel>().text = DataContext.GetFavoriteCharaBaseData(SingletonBase<ProfileTop>.Instance.MonsId, 0).name;
            }
            else
            {
                m_FavoriteMonster.GetComponentInChildren<UILabel>().text = Localization.instance.Get("PROFILE_SELECT_NONE");
            }

        }
    }
 
    /// <summary>
    /// Blocks this dialog's buttons until the check dialog answers. The monster and character names
    /// passed on are the label texts, so an unset slot shows the none text.
    /// </summary>
    private void OnClickOk(GameObject go)
    {
        SystemFunction.DisableButton( gameObject );

        ProfileFavoriteCheck.Create(
            DataContext.GetFavoriteTitleBaseData(SingletonBase<ProfileTop>.Instance.TitleId).name,
            m_FavoriteMonster.GetComponentInChildren<UILabel>().text,
            m_FavoriteCharacter.GetComponentInChildren<UILabel>().text,
            (bool success)=>
            {
                if(success)
                {
                    OnClickFavOk();
                }
                else
                {
                    OnClickFavCancel();
                }
            }
        );
    }

    private void OnClickCancel(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);

        SingletonBase<ProfileTop>.Instance.callback_FavoriteDialog(false);
        m_Window.Close();
    }

    private void OnClickFavOk()
    {
        // Saves ProfileTop's current ids and closes at once without waiting; the server result
        // reaches ProfileTop through callback_FavoriteDialog.
        ProfileMain.Connector.RequestUserProfileSetFavorite( SingletonBase<ProfileTop>.Instance.TitleId, SingletonBase<ProfileTop>.Instance.MonsId, SingletonBase<ProfileTop>.Instance.CharaId, SingletonBase<ProfileTop>.Instance.callback_FavoriteDialog );
        m_Window.Close();
    }

    private void OnClickFavCancel()
    {
        // Re-enables the buttons that OnClickOk disabled, so the player can change the choice.
        SystemFunction.EnableButton( gameObject );
    }

    private void OnClickTitle(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);
        m_Window.Close();
        ProfileSelectTitle.Create( ProfileMain.FavSelect.Title );
    }

    private void OnClickChara(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);
        m_Window.Close();
        ProfileSelectTitle.Create( ProfileMain.FavSelect.Chara );
    }

    private void OnClickMonster(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);
        m_Window.Close();
            ProfileSelectTitle.Create( ProfileMain.FavSelect.Monster );
    }

}
