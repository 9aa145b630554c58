/*
 * Builds a debug screen for the Noah SDK through the cached VelreniaNoahFacade singleton. Each
 * OnGUI pass rebuilds two text columns, one with platform, network-probe and SDK values and one
 * with the facade's latest result states, then draws toggle buttons and a scrolled list of
 * operation buttons that call into the facade or NoahUnity.Noah directly. WWWStart runs as a
 * coroutine from Start and from the check button, and its result reaches the screen only through
 * wwwErrorMsg.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class DebugNoahMain : SingletonBase<DebugNoahMain>
{
	/// <summary>
	/// Only tracks which app the switch button last chose; it starts at VELRENIA as the enum's
	/// default value.
	/// </summary>
	enum AppliType
	{
		VELRENIA,
		TIGRE,
	}

    private float buttonHeight = 70.0f;
	private VelreniaNoahFacade  noahFacade;
	private bool   isDebugMode;
	private AppliType currentAppliType;
	/// <summary>
	/// Replaced with a new builder before each column, so text from an earlier pass or the other
	/// column never carries over.
	/// </summary>
	private StringBuilder debugInfoSB = new StringBuilder();
    private string wwwErrorMsg = String.Empty;
    private string url = "http://portal-net.example/";


	protected override void OnSingletonAwake ()
	{
		// Cached in awake so Start can already read IsDebugMode from it.
		this.noahFacade = SingletonBase<VelreniaNoahFacade>.Instance;
	}

	protected override void OnSingletonDestroy ()
	{

	}

	void Start ()
	{
        this.StartCoroutine( WWWStart( url ) );
		// The local flag starts from the facade's mode and is flipped and pushed back by the Debug
		// toggle button.
		this.isDebugMode = this.noahFacade.IsDebugMode;
	}

	Vector2 opeScrollPosition = new Vector2(0, 0);

	void OnGUI()
	{
		GUILayout.BeginHorizontal();

		GUILayout.BeginVertical();
		debugInfoSB = new StringBuilder();
		SetInfoSB("===== Platfomr =====");

		this.SetInfoSB("Appli : " + this.currentAppliType.ToString());
		this.SetInfoSB("Platform : " + Application.platform.ToString());
        this.SetInfoSB("WWW : " + this.wwwErrorMsg );

		SetInfoSB("===== Keys =====");
		SetInfoSB("Consumer : " + VelreniaNoahFacade.Consumer_key);
		SetInfoSB("Secret : " + VelreniaNoahFacade.Secret_key);
		SetInfoSB("Action_id : " + VelreniaNoahFacade.Action_id);

		this.SetInfoSB("===== Noah Info =====");
		this.SetInfoSB("Connection : " + this.noahFacade.ConnectResultState.ToString());
		this.SetInfoSB("Version : " + NoahUnity.Noah.Instance.GetVersion());
		this.SetInfoSB("Debug Mode : " + this.isDebugMode);

		this.SetInfoSB("Verion : " + NoahUnity.Noah.Instance.GetVersion());
		this.SetInfoSB("ID : " + NoahUnity.Noah.Instance.GetNoahID());
		this.SetInfoSB("Offer flag : " + NoahUnity.Noah.Instance.GetOfferFlag());
		this.SetInfoSB("Check Token : " + NoahUnity.Noah.Instance.GetCheckToken());

		GUILayout.Label(debugInfoSB.ToString());


		GUILayout.EndVertical();



		GUILayout.BeginVertical();

		debugInfoSB = new StringBuilder();

		this.SetInfoSB("==== Noah Status ====");
        this.SetInfoSB("SetGUID : " + this.noahFacade.SetGUIDResultState.ToString() + " GUID :" + SaveContext.loginAccount );
		this.SetInfoSB("Commit : " + this.noahFacade.CommitResultState.ToString());
		this.SetInfoSB("Banner View : " + this.noahFacade.BannerResultState.ToString());
		this.SetInfoSB("Review Dialog : " + this.noahFacade.ReviewResultState.ToString());
		this.SetInfoSB("Offer : " + this.noahFacade.OfferResultState.ToString());
		this.SetInfoSB("Reward View : " + this.noahFacade.RewardViewResultState.ToString());
		this.SetInfoSB("Delete :" + this.noahFacade.DeleteReustState.ToString());

		GUILayout.Label(debugInfoSB.ToString());

		GUILayout.EndVertical();

		GUILayout.EndHorizontal();


		GUILayout.BeginHorizontal();

		// Screen.width / 3 is integer division, e.g. 1080 gives 360 per button, so three buttons
		// fill the row.
		if (GUILayout.Button("Debug <-> NonDebug", GUILayout.Width(Screen.width / 3), GUILayout.Height( buttonHeight )))
		{
			this.isDebugMode = !this.isDebugMode;
			this.noahFacade.SetDebugMode(this.isDebugMode);
		}

		if (GUILayout.Button("Switch Tigre <-> Velrenia", GUILayout.Width(Screen.width / 3), GUILayout.Height( buttonHeight )))
		{
			switch(this.currentAppliType)
			{
			case AppliType.VELRENIA:
				this.noahFacade.SetDefaultKey( Application.platform );
				this.currentAppliType = AppliType.TIGRE;
				break;
			case AppliType.TIGRE:
				this.noahFacade.SetDefaultKey( Application.platform );
				this.currentAppliType = AppliType.VELRENIA;
				break;
			}
			
			// Reconnects after the key change so the connection state shown above reflects the
			// newly selected app.
			this.noahFacade.Connect();
		}

        if (GUILayout.Button("check WWW", GUILayout.Width(Screen.width / 3), GUILayout.Height(buttonHeight)))
        {
            // Starts another probe without stopping a running one; whichever finishes last sets
            // the shown message.
            this.StartCoroutine(WWWStart(this.url));
        }


		GUILayout.EndHorizontal();

		GUILayout.Label("===== Operations =====");

		opeScrollPosition = GUILayout.BeginScrollView(opeScrollPosition , GUILayout.Width(Screen.width));

		if (GUILayout.Button("Connect to Noah sever", GUILayout.Height( buttonHeight )))
		{
			this.noahFacade.Connect();
		}

		if (GUILayout.Button("Commit action_id", GUILayout.Height( buttonHeight )))
		{
			this.noahFacade.Commit();
		}

		if (GUILayout.Button("Set GUID :" + SaveContext.loginAccount, GUILayout.Height(buttonHeight)))
		{
			// if guid is empty should set "hoge"
			if (String.IsNullOrEmpty( SaveContext.loginAccount ) == true)
			{
				// Used when the login account is null or empty, so SetGUID always gets a non-empty
				// value.
				this.noahFacade.SetGUID( "hoge" );
			}
			else
			{
				this.noahFacade.SetGUID(SaveContext.loginAccount);
			}
            

		}

		GUILayout.BeginHorizontal();

		// Half plus two quarters of the screen width fill the row, e.g. 540 + 270 + 270 on a
		// 1080-wide screen.
		if (GUILayout.Button("Show banner view", GUILayout.Width(Screen.width / 2), GUILayout.Height(buttonHeight)))
		{
			this.noahFacade.OpenBanner();
		}

		if (GUILayout.Button("Show banner (center)", GUILayout.Width(Screen.width / 4), GUILayout.Height(buttonHeight)))
		{
			this.noahFacade.OpenBanner();
		}
		
		if (GUILayout.Button("Show banner (opposite)", GUILayout.Width(Screen.width / 4), GUILayout.Height(buttonHeight)))
		{
			this.noahFacade.OpenBanner();
		}

		GUILayout.EndHorizontal();

		if (GUILayout.Button("Show Review Dialog", GUILayout.Height( buttonHeight )))
		{
			this.noahFacade.LeadReview();
		}

		if (GUILayout.Button("Show reward view", GUILayout.Height(buttonHeight)))
		{
			this.noahFacade.ShowRewardView();
		}

		if (GUILayout.Button("Offer ", GUILayout.Height(buttonHeight)))
		{
			this.noahFacade.Offer("hoge");
		}

		if (GUILayout.Button("Show AdID dialog ", GUILayout.Height(buttonHeight)))
		{
			this.noahFacade.ShowAdIDDialog( );
		}
		
		if (GUILayout.Button("Delete", GUILayout.Height(buttonHeight)))
		{
			NoahUnity.Noah.Instance.Delete();
		}
		
		if (GUILayout.Button("Quit" , GUILayout.Height(buttonHeight)))
		{
			Application.Quit();
		}

		GUILayout.EndScrollView();
	}

    IEnumerator WWWStart( string url )
    {
        this.wwwErrorMsg = "Connecting... to " + url;

        WWW request = new WWW( url );

        // Suspends the coroutine until the request finishes, whether it succeeded or failed.
        yield return request;

        // Any non-empty error text is shown as is; otherwise the probe reports success.
        if (string.IsNullOrEmpty(request.error) == false)
        {
            this.wwwErrorMsg = request.error;
        }
        else
        {
            this.wwwErrorMsg = "Success";
        }

        // Releases the request once its result is stored in wwwErrorMsg.
        request.Dispose();

    }

	void SetInfoSB(string message)
	{
		this.debugInfoSB.AppendLine(message);
	}


}
