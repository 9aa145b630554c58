/*
 * Confirmation dialog for saving favourites, shown in the overlay layer with the three names given
 * to Create. While it is open the favourites dialog is hidden. OK, cancel and the close button
 * show it again and report true or false to the delegate given to Create; OK and cancel then close
 * the window, and its closing destroys this object.
 */
using UnityEngine;

public class ProfileFavoriteCheck : SingletonBase<ProfileFavoriteCheck>
{
    [SerializeField]
    WindowBase m_Window;

    [SerializeField]
    UIEventListener m_BtnOk;
    [SerializeField]
    UIEventListener m_BtnCancel;

    [SerializeField]
    UILabel m_FavoriteTitle;
    [SerializeField]
    UILabel m_FavoriteMobilesuit;
    [SerializeField]
    UILabel m_FavoriteCharacter;

	
    System.Action<bool>	m_Delegate;


    public ProfileFavoriteCheck()
    {
    }

    //生成
    public static bool Create(string title, string mobilesuit, string character, System.Action<bool> dlgt)
    {
        // While a check dialog exists this returns false, and the caller then gets no answer
        // through dlgt.
        if (Instance != null)
        {
            return false;
        }

        UIManager.BeginGroup("profile_favorite_check");

        UIManager.Instantiate(
			"Assets/Resources/Prefabs/Profile/ui_profile_favorite_check.prefab", "overlay"
		);

        // Init is reached through Instance, so the prefab's component must have registered itself
        // as the singleton during Instantiate.
        SingletonBase<ProfileFavoriteCheck>.Instance.Init(title, mobilesuit, character, dlgt);

		UIManager.EndGroup();


        return true;
    }

    protected override void OnSingletonAwake()
    {
    }


    protected override void OnSingletonDestroy()
    {
        m_Window = null;

        UIManager.ClearGroup("profile_favorite_check");
    }

    private void OnClickClose(GameObject go)
    {
        SystemFunction.DisableEvents(gameObject);

        if (SingletonBase<ProfileFavorite>.Instance != null)
        {
            // The close button restores the favourites dialog and reports a cancel through
            // m_Delegate.
            SingletonBase<ProfileFavorite>.Instance.gameObject.SetActive(true);
        }

		if( m_Delegate != null )
		{
			m_Delegate(false);
		}
    }
    void OpenedWindow(WindowBase win)
    {
        // Once this window has finished opening, the favourites dialog's light sprite is reset to
        // alpha 0 and the dialog is hidden.
        if (SingletonBase<ProfileFavorite>.Instance != null)
        {
            SingletonBase<ProfileFavorite>.Instance.ResetAnim();
            SingletonBase<ProfileFavorite>.Instance.gameObject.SetActive(false);
        }
    }


    void ClosedWindow(WindowBase win)
    {
        GameObject.Destroy(gameObject);
    }

    void Init(string title, string mobilesuit, string character, System.Action<bool> dlgt)
    {
        m_Window.CloseButtonDelegate = OnClickClose;
        m_Window.OpenedDelegate = OpenedWindow;
        m_Window.ClosedDelegate = ClosedWindow;

        m_FavoriteTitle.text = title;
        m_FavoriteMobilesuit.text = mobilesuit;
        m_FavoriteCharacter.text = character;

        m_BtnOk.onClick = OnClickOk;
        m_BtnCancel.onClick = OnClickCancel;

		m_Delegate = dlgt;
    }

    void OnClickOk(GameObject go)
    {
        if (SingletonBase<ProfileFavorite>.Instance != null)
        {
            // The favourites dialog is shown again before the delegate runs, so its OnClickFavOk
            // or OnClickFavCancel acts on an active object.
            SingletonBase<ProfileFavorite>.Instance.gameObject.SetActive(true);
        }

		if( m_Delegate != null )
		{
			m_Delegate(true);
		}

        // Closing starts only after the answer is reported; ClosedWindow then destroys this
        // dialog.
        m_Window.Close();
    }

    void OnClickCancel(GameObject go)
    {
        if (SingletonBase<ProfileFavorite>.Instance != null)
        {
            SingletonBase<ProfileFavorite>.Instance.gameObject.SetActive(true);
        }
        
		if( m_Delegate != null )
		{
			m_Delegate(false);
		}

        m_Window.Close();
    }
}
