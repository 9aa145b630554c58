/*
 * Wraps the Noah SDK in a scene singleton that picks platform keys, connects on Start and keeps
 * the last result of each Noah request in a ResultState property. Results arrive through delegates
 * on VelreniaNoahHandler, which this class subscribes to before connecting. A successful connect
 * triggers a commit, and a finished commit re-sends the login GUID if one was already accepted.
 * The banner, offer, reward, review and Commit(string) calls check Connected first, so they do
 * nothing until the connect callback reports SUCCESS. Pausing the app suspends Noah; resuming
 * reconnects, and on success this replays the connect-commit chain.
 */
#define NOAH_ENABLE

using UnityEngine;

using NoahUnity;
using NT = NoahUnity.Noah;

public class VelreniaNoahFacade : SingletonBase<VelreniaNoahFacade>
{
	#region Constant member

	// テストフラグ
	[SerializeField]
	bool NOAH_DEBUG_FLAG = false;

	readonly string NOAH_IOS_CONSUMER_KEY = "YOUR_IOS_CONSUMER_KEY";
	readonly string NOAH_IOS_SECRET_KEY = "YOUR_IOS_SECRET_KEY";
	readonly string NOAH_IOS_ACTION_ID = "YOUR_IOS_ACTION_ID";
	
	readonly string NOAH_ANDROID_CONSUMER_KEY = "YOUR_ANDROID_CONSUMER_KEY";
	readonly string NOAH_ANDROID_SECRET_KEY = "YOUR_ANDROID_SECRET_KEY";
	readonly string NOAH_ANDROID_ACTION_ID = "YOUR_ANDROID_ACTION_ID";
	
	#endregion

	#region Settings

	/// <summary>
	/// Static, so it is shared across instances; it is found in OnSingletonAwake and needed by
	/// InitDelegateOnComplete in Start.
	/// </summary>
	static VelreniaNoahHandler noahHandler = null;

	public static string Consumer_key { get; private set; }
	public static string Secret_key { get; private set; }
	public static string Action_id { get; private set; }

	Noah.Orientation orientationOnOffer;
	readonly Noah.BannerEffect noahBannerEffect = Noah.BannerEffect.SlideInOut;
	readonly Noah.RewardEffect noahRewardEffect = Noah.RewardEffect.Pop;

	static bool noahDebug = false;

	string guid = string.Empty;
	bool isWebView = false;

	bool isHDScreen
	{
		// The large banner is chosen when the screen is at least as wide as the width Noah reports
		// for the 320x100 banner.
		get { return (Screen.width >= Noah.Instance.GetBannerSize(Noah.BannerSize.BigBanner320x100).x); }
	}

	Noah.BannerSize BannerSize
	{
		get
		{
			if (isHDScreen)
			{
				return Noah.BannerSize.BigBanner320x100;
			}
			else
			{
				return Noah.BannerSize.SmallBanner320x50;
			}
		}
	}

	/// <summary>
	/// Gets the banner position.
	/// </summary>
	/// <value>The banner position.</value>
	Vector2 BannerPosition
	{
		get
		{
			Vector2 bannerSize = Noah.Instance.GetBannerSize(BannerSize);
			
			switch (noahBannerEffect)
			{
			case Noah.BannerEffect.SlideInOut:
				// SlideInOut centres the banner horizontally at the bottom edge, so a 640x1136
				// screen with a 320x100 banner gives (160, 1036); FadeInOut centres it at the top
				// instead.
				return new Vector2((Screen.width - bannerSize.x) * 0.5f, Screen.height - bannerSize.y);
			
			case Noah.BannerEffect.FadeInOut:
				return new Vector2((Screen.width - bannerSize.x) * 0.5f, 0);
			
			default:
				return Vector2.zero;
			}
		}
	}
	
	/// <summary>
	/// NOAHから取得するNOAHのID.
	/// </summary>
	public static string NoahID
	{
		get { return Noah.Instance.GetNoahID(); }
	}

	#endregion

	#region Result Status

	public Noah.ResultState ConnectResultState { get; private set; }
	public Noah.ResultState CommitResultState { get; private set; }
	public Noah.ResultState BannerResultState { get; private set; }
	public Noah.ResultState ReviewResultState { get; private set; }
	public Noah.ResultState SetGUIDResultState { get; private set; }
	public Noah.ResultState OfferResultState { get; private set; }
	public Noah.ResultState RewardViewResultState { get; private set; }
	public Noah.ResultState DeleteReustState { get; private set; }

	#endregion
	
	#region Properties

	/// <summary>
	/// Gets the enabled.
	/// </summary>
	/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
	public static bool Enabled
	{
        get
        {
            return true;
        }
    }

	/// <summary>
	/// returns true if the Noah connection is completed.
	/// </summary>
	public bool Connected
	{
		get { return ConnectResultState == Noah.ResultState.SUCCESS; }
	}

	/// <summary>
	/// returns true if the GUID is set into the Noah.
	/// </summary>
	public bool HasSetGUID
	{
		// True only when SetGUID(string) has stored a GUID locally and Noah's last SetGUID
		// callback was SUCCESS.
		get { return (!string.IsNullOrEmpty(guid) && SetGUIDResultState == Noah.ResultState.SUCCESS); }
	}

	/// <summary>
	/// Gets the noah debug.
	/// </summary>
	/// <value>The noah debug.</value>
	public bool IsDebugMode 
	{ 
		get { return noahDebug; } 
	}

	#endregion

	#region MonoBehaviour Functions

	protected override void OnSingletonAwake()
	{	
		noahHandler = GetComponent<VelreniaNoahHandler>();
		if (noahHandler == null)
		{
			// Falls back to a GameObject named "Noah"; if no such object exists, GameObject.Find
			// returns null and this line throws.
			noahHandler = GameObject.Find("Noah").GetComponent<VelreniaNoahHandler>(); 
		}
		
		noahDebug = NOAH_DEBUG_FLAG;
	}

	void Start()
	{
		// The order matters: states are reset to WAIT so Connected starts false, callbacks are
		// subscribed before Connect so its result is caught, and keys and debug mode are set
		// before Connect uses them.
		InitResultStatus();
		InitDelegateOnComplete();
		
		SetKey(Application.platform);
		
		Noah.Instance.SetDebugMode(noahDebug);
		
		Connect();
	}

	/// <summary>
	/// When application is paused.
	/// </summary>
	/// <param name="flag"></param>
	public void OnApplicationPause(bool flag)
	{
		if (flag)
		{
			Noah.Instance.CloseBanner();
			Noah.Instance.Suspend();
		}
		else
		{
			Noah.Instance.Resume();
			// Resuming reconnects, and a SUCCESS reply runs Commit again through the connect
			// callback.
			VelreniaNoahFacade.Instance.Connect();
		}
	}

	protected override void OnSingletonDestroy()
	{
		Noah.Instance.Suspend();
		Noah.Instance.Close();
		
		base.OnSingletonDestroy();
	}

	#endregion
	
	#region Public Functions

	public void Connect()
	{
		Noah.Instance.Connect(Consumer_key, Secret_key, Action_id);
	}

	public void Commit()
	{
		Noah.Instance.Commit(Action_id);
	}

	public void Commit(string action_id)
	{
		if (Connected)
			Noah.Instance.Commit(action_id);
	}

	public void OpenBanner()
	{
		// 操作誘導リーダー表示中はバナー表示禁止
		if(isWebView){ return; }

		if (Connected)
		{
			Noah.Instance.SetBannerEffect(noahBannerEffect);
			Noah.Instance.ShowBannerView(BannerSize, (int)BannerPosition.x, (int)BannerPosition.y);
		}
	}

	public void Offer()
	{
		// Uses the GUID stored by SetGUID(string), and does nothing until Noah has confirmed that
		// GUID.
		if (HasSetGUID)
			Offer(guid);
	}

	public void Offer(string _guid)
	{
		if (Connected)
			Noah.Instance.Offer(_guid, orientationOnOffer);
	}

	public void ShowRewardView()
	{
		if(Connected)
		{
			Noah.Instance.SetRewardEffect(noahRewardEffect);
			Noah.Instance.GetRewardView(0, 0);
		}
	}

	public void SetGUID()
	{
		// A null or empty login account is skipped, so this overload never pushes an empty GUID to
		// Noah.
		if (!string.IsNullOrEmpty(SaveContext.loginAccount))
		{
			SetGUID(SaveContext.loginAccount);
		}
	}

	public void SetGUID(string guid)
	{
		// The GUID is stored before the push, so HasSetGUID can turn true once the SetGUID
		// callback reports SUCCESS.
		this.guid = guid;
		PushGUID(guid);
	}

	public void LeadReview()
	{
		if (Connected)
			Noah.Instance.Review();
	}

	#endregion

	#region Overridable Functions

	public void SetDebugMode(bool isDebug)
	{
		// Keeps the static flag and Noah's own setting in step, because IsDebugMode reads the
		// static flag.
		noahDebug = isDebug;
		Noah.Instance.SetDebugMode(isDebug);
	}

	public void SetDefaultKey(RuntimePlatform platform)
	{
		SetKey(platform);
	}

	public void ShowAdIDDialog()
	{
		Noah.Instance.AdAlert();
	}

	#endregion

	#region Private Override Functions

	// GUIDをセット
	void PushGUID(string guid)
	{
		Noah.Instance.SetGUID(guid);
	}

	// NOAHキーをセット
	protected void SetKey(RuntimePlatform platform)
	{
		// Only Android and iPhone are mapped; on any other platform the keys keep their earlier
		// values, which are null if they were never set.
		switch (platform)
		{
			case RuntimePlatform.Android:
				{
					Consumer_key = NOAH_ANDROID_CONSUMER_KEY;
					Secret_key = NOAH_ANDROID_SECRET_KEY;
					Action_id = NOAH_ANDROID_ACTION_ID;
				}
				break;

			case RuntimePlatform.IPhonePlayer:
				{
					Consumer_key = NOAH_IOS_CONSUMER_KEY;
					Secret_key = NOAH_IOS_SECRET_KEY;
					Action_id = NOAH_IOS_ACTION_ID;
				}
				break;
		}
	}

	#endregion

	#region Subscriber Functions

	void InitResultStatus()
	{
		// WAIT is the starting state for every request, so each property shows SUCCESS only after
		// its own callback reports it.
		ConnectResultState = Noah.ResultState.WAIT;
		CommitResultState = Noah.ResultState.WAIT;
		BannerResultState = Noah.ResultState.WAIT;
		ReviewResultState = Noah.ResultState.WAIT;
		SetGUIDResultState = Noah.ResultState.WAIT;
		OfferResultState = Noah.ResultState.WAIT;
		RewardViewResultState = Noah.ResultState.WAIT;
		DeleteReustState = Noah.ResultState.WAIT;
	}

	void InitDelegateOnComplete()
	{
		// Each lambda is added to the handler's delegate, so calling this method again would
		// register a second copy and run every step twice.
		noahHandler.OnConnectCompleted += (Noah.ResultState resultState, string action_id) => 
		{
			ConnectResultState = resultState;

			if(ConnectResultState == Noah.ResultState.SUCCESS)
			{
				// Commit sends the stored Action_id as soon as the connect succeeds.
				Commit();
			}
		};

		noahHandler.OnCommitCompleted += (Noah.ResultState resultState, string msg) => 
		{
			CommitResultState = resultState;

			// Re-sends SaveContext.loginAccount only when a GUID was already accepted, so the
			// first GUID has to come from a SetGUID call.
			if(HasSetGUID)
			{
				SetGUID();
			}
		};

		noahHandler.OnBannerViewCompleted += (Noah.ResultState resultState, string msg) =>
		{
			BannerResultState = resultState;
		};

		noahHandler.OnReviewCompleted += (Noah.ResultState resultState, string msg) =>
		{
			ReviewResultState = resultState;
		};

		noahHandler.OnSetGUIDCompleted += (Noah.ResultState resultState, string msg) =>
		{
			SetGUIDResultState = resultState;
		};

		noahHandler.OnOfferCompleted += (Noah.ResultState resultState, string msg) =>
		{
			OfferResultState = resultState;
		};

		noahHandler.OnRewardCompleted += (Noah.ResultState resultState, string msg) =>
		{
			RewardViewResultState = resultState;
		};

		noahHandler.OnDeleteCompleted += (Noah.ResultState resultState, string msg) =>
		{
			DeleteReustState = resultState;
		};
	}

	#endregion
}
