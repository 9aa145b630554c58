/*
 * Drives the waiting panel shown while asset bundles are downloaded and loaded. OnSingletonAwake
 * instantiates the panel and caches its widgets, Start picks the initial mode and a tip, and
 * LateUpdate redraws the bar each frame from the combined counts and progress of
 * AssetBundleDownload and AssetBundleLoad. AssetBundleManager reports failures through Error,
 * which freezes the bar, and retries through Retry, which stores an offset so items finished
 * before the failure still count. Callers set Action, FirstLoad and AllCountMode before Start
 * reads them, and may call Complete to pin the bar at 100%. Taps cycle through the localized tips.
 */
using System;
using UnityEngine;

public class AssetBundleWaitMain : SingletonBase<AssetBundleWaitMain>
{
	private UISlider m_Slider;

	private UILabel m_LabelComment;

	private UILabel m_LabelLoading;

	private UILabel m_LabelProgress;

	private UILabel m_LabelMessage;

	private UIButton m_ButtonAbort;

	private GameObject m_MessageObject;

	private GameObject m_ProgressObject;

	private Transform m_HaroTransform;

	private Transform m_BottomTransform;

	/// <summary>
	/// Index of the tip on screen. Start picks it at random and HandlerTap advances it, keeping it
	/// below 12 in action mode and below 10 otherwise, the same counts as CommonDef.ACT_TIPS_MAX
	/// and SIM_TIPS_MAX.
	/// </summary>
	private int m_TipsIndex;

	private bool m_Action;

	private bool m_FirstLoad;

	/// <summary>
	/// Set by Error and cleared by Retry; while it is true, LateUpdate leaves the bar as it was.
	/// </summary>
	private bool m_Error;

	/// <summary>
	/// Denominator of the progress: the sum of both loaders' TotalCount. Start takes it, and
	/// UpdateDownloadDataNum and Reload refresh it, but Retry does not.
	/// </summary>
	private int m_DataNum;

	private int m_CurrentNum;

	/// <summary>
	/// Items counted as finished before the last retry; LateUpdate adds them to the live counts.
	/// </summary>
	private int m_PrevNum;

	private bool m_AllCountMode;

	/// <summary>
	/// Used only in AllCountMode, so the bar measures against the whole ABD.Data list instead of
	/// just this batch.
	/// </summary>
	private int m_AllDataNum;

	/// <summary>
	/// Becomes true on the first LateUpdate while enabled and false again in OnDisable.
	/// </summary>
	private bool m_Displaying;

	/// <summary>
	/// Set by Complete; makes LateUpdate keep showing 100% instead of recomputing.
	/// </summary>
	private bool m_Complete;

	public bool Action
	{
		get
		{
			return this.m_Action;
		}
		set
		{
			this.m_Action = value;
		}
	}

	public bool FirstLoad
	{
		get
		{
			return this.m_FirstLoad;
		}
		set
		{
			this.m_FirstLoad = value;
		}
	}

	/// <summary>
	/// Reads activeInHierarchy, so it reports false while any parent of the button is inactive,
	/// even if the button itself is active.
	/// </summary>
	public bool CancelButtonEnable
	{
		get
		{
			return this.m_ButtonAbort.gameObject.activeInHierarchy;
		}
		set
		{
			this.m_ButtonAbort.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// The listener added in Start reads this at click time, so it may be assigned or replaced
	/// later; a null value makes clicks do nothing.
	/// </summary>
	public System.Action CancelButtonDelegate { get; set; }

	public bool AllCountMode
	{
		get
		{
			return this.m_AllCountMode;
		}
		set
		{
			this.m_AllCountMode = value;
		}
	}

	public bool Displaying
	{
		get
		{
			return this.m_Displaying;
		}
	}

	private void Start()
	{
		int totalCount = AssetBundleDownload.Instance.TotalCount;
		int totalCount2 = AssetBundleLoad.Instance.TotalCount;
		this.m_DataNum = totalCount + totalCount2;
		if (this.m_AllCountMode)
		{
			this.m_AllDataNum = ABD.Data.Count;
		}
		int currentCount = AssetBundleDownload.Instance.GetCurrentCount();
		// A stored first-download value of 0 selects the first-time message; any other value
		// selects the update message.
		if (SystemFunction.LoadInt("first-download", 0) == 0)
		{
			this.m_LabelMessage.text = Localization.Localize("OTHER_DOWNLOAD_MESSAGE");
		}
		else
		{
			this.m_LabelMessage.text = Localization.Localize("OTHER_DOWNLOAD_MESSAGE_UPDATE");
		}
		// A pending download (fewer downloaded than the total) or a first load shows the
		// downloading text and the message. If there is nothing to load at all, the progress bar
		// is hidden. Otherwise only loading remains and the bar starts at zero.
		if (currentCount < totalCount || this.m_FirstLoad)
		{
			this.m_LabelLoading.text = Localization.instance.Get("OTHER_DOWNLOADING");
			this.m_MessageObject.SetActive(true);
			this.m_Slider.sliderValue = 0f;
			this.m_LabelProgress.text = "0%";
		}
		else if (this.m_DataNum <= 0)
		{
			this.m_LabelLoading.text = Localization.instance.Get("OTHER_NOW_LOADING");
			this.m_MessageObject.SetActive(false);
			this.HideProgress();
		}
		else
		{
			this.m_LabelLoading.text = Localization.instance.Get("OTHER_NOW_LOADING");
			this.m_MessageObject.SetActive(false);
			this.m_Slider.sliderValue = 0f;
			this.m_LabelProgress.text = "0%";
		}
		int num = 0;
		if (this.m_Action)
		{
			num = 12;
		}
		else
		{
			num = 10;
		}
		// Random.Range with int bounds excludes the upper bound, giving 0 to 11 in action mode or
		// 0 to 9 otherwise.
		this.m_TipsIndex = UnityEngine.Random.Range(0, num);
		string text = null;
		if (this.m_Action)
		{
			text = "OTHER_ACT_TIPS_";
		}
		else
		{
			text = "OTHER_SIM_TIPS_";
		}
		// The key is the prefix plus the index as two digits, so index 3 with Action false gives
		// OTHER_SIM_TIPS_03.
		this.m_LabelComment.text = Localization.instance.Get(text + string.Format("{0:D2}", this.m_TipsIndex));
		this.m_ButtonAbort.GetComponent<UIEventListener>().onClick += delegate(GameObject go)
		{
			if (this.CancelButtonDelegate != null)
			{
				this.CancelButtonDelegate();
			}
		};
	}

	private void Update()
	{
	}

	private void LateUpdate()
	{
		this.m_Displaying = true;
		if (this.m_Error)
		{
			return;
		}
		int currentCount = AssetBundleDownload.Instance.GetCurrentCount();
		int currentCount2 = AssetBundleLoad.Instance.GetCurrentCount();
		int num = currentCount + currentCount2;
		// The live counts are added to the offset from Retry; for example, 4 items done before a
		// retry plus 2 + 1 counted now gives 7.
		this.m_CurrentNum = this.m_PrevNum + num;
		float progress = AssetBundleDownload.Instance.GetProgress();
		float progress2 = AssetBundleLoad.Instance.GetProgress();
		// Adds each loader's fractional progress on its current item, so 7 finished with
		// progresses 0.5 and 0 gives 7.5.
		float num2 = (float)this.m_CurrentNum + progress + progress2;
		if (this.m_Complete)
		{
			this.m_Slider.sliderValue = 1f;
			this.m_LabelProgress.text = "100%";
		}
		else if (this.m_AllCountMode)
		{
			// An empty ABD.Data leaves the bar untouched rather than dividing by zero.
			if (this.m_AllDataNum > 0)
			{
				// Items outside this batch count as already done: with 50 in ABD.Data, a batch of
				// 10 and 7.5 finished, the bar is (50 - 2.5) / 50 = 0.95 and the label reads 95%.
				this.m_Slider.sliderValue = ((float)this.m_AllDataNum - ((float)this.m_DataNum - num2)) / (float)this.m_AllDataNum;
				this.m_LabelProgress.text = Mathf.FloorToInt(((float)this.m_AllDataNum - ((float)this.m_DataNum - num2)) * 100f / (float)this.m_AllDataNum) + "%";
			}
		}
		else if (this.m_DataNum > 0)
		{
			// With 10 items and 7.5 finished, the bar is 0.75 and FloorToInt gives 75%. A DataNum
			// of zero or less leaves the bar as it is.
			this.m_Slider.sliderValue = num2 / (float)this.m_DataNum;
			this.m_LabelProgress.text = Mathf.FloorToInt(num2 * 100f / (float)this.m_DataNum) + "%";
		}
	}

	private void OnEnable()
	{
		// Taps are subscribed only while the component is enabled and unsubscribed in OnDisable,
		// so tips do not change while it is disabled.
		FingerGestures.OnTap += new FingerGestures.TapEventHandler(this.HandlerTap);
	}

	private void OnDisable()
	{
		FingerGestures.OnTap -= new FingerGestures.TapEventHandler(this.HandlerTap);
		this.m_Displaying = false;
	}

	/// <summary>
	/// Recomputes the denominator from both loaders' current TotalCount; Reload does the same.
	/// </summary>
	public void UpdateDownloadDataNum()
	{
		int totalCount = AssetBundleDownload.Instance.TotalCount;
		int totalCount2 = AssetBundleLoad.Instance.TotalCount;
		this.m_DataNum = totalCount + totalCount2;
	}

	public void Complete()
	{
		// Writes 100% at once and sets m_Complete so later LateUpdate calls keep it there.
		this.m_Complete = true;
		this.m_Slider.sliderValue = 1f;
		this.m_LabelProgress.text = "100%";
	}

	public void Reload()
	{
		int totalCount = AssetBundleDownload.Instance.TotalCount;
		int totalCount2 = AssetBundleLoad.Instance.TotalCount;
		this.m_DataNum = totalCount + totalCount2;
	}

	protected override void OnSingletonAwake()
	{
		// Delegate.Combine appends this instance's Retry and Error to the static manager
		// delegates. OnSingletonDestroy removes them with new delegates, which compare equal
		// because they wrap the same methods on the same instance.
		AssetBundleManager.RetryDelegate = (System.Action)Delegate.Combine(AssetBundleManager.RetryDelegate, new System.Action(this.Retry));
		AssetBundleManager.ErrorDelegate = (System.Action)Delegate.Combine(AssetBundleManager.ErrorDelegate, new System.Action(this.Error));
		// The panel is created between BeginGroup and EndGroup of the "waiting" group, the same
		// group OnSingletonDestroy clears.
		UIManager.BeginGroup("waiting");
		GameObject gameObject = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Common/waiting_panel.prefab", "system");
		if (gameObject != null)
		{
			// Widgets are found by fixed child paths inside waiting_panel.prefab; renaming or
			// moving a child there makes FindChild return null and the GetComponent call fail.
			this.m_Slider = gameObject.transform.FindChild("anc_center/progress/pgsb").GetComponent<UISlider>();
			this.m_Slider.sliderValue = 0f;
			this.m_LabelComment = gameObject.transform.FindChild("anc_center/haro/comment/txt_value").GetComponent<UILabel>();
			this.m_LabelLoading = gameObject.transform.FindChild("anc_bottom_right/txt_loading").GetComponent<UILabel>();
			this.m_LabelProgress = gameObject.transform.FindChild("anc_center/progress/txt_value").GetComponent<UILabel>();
			this.m_LabelMessage = gameObject.transform.FindChild("anc_center/txt_message").GetComponent<UILabel>();
			this.m_MessageObject = gameObject.transform.FindChild("anc_center/txt_message").gameObject;
			this.m_ProgressObject = gameObject.transform.FindChild("anc_center/progress").gameObject;
			this.m_HaroTransform = gameObject.transform.FindChild("anc_center/haro");
			this.m_BottomTransform = gameObject.transform.FindChild("anc_center/transform_bottom");
			this.m_ButtonAbort = gameObject.transform.FindChild("anc_bottom/btn_abort").GetComponent<UIButton>();
		}
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		AssetBundleManager.RetryDelegate = (System.Action)Delegate.Remove(AssetBundleManager.RetryDelegate, new System.Action(this.Retry));
		AssetBundleManager.ErrorDelegate = (System.Action)Delegate.Remove(AssetBundleManager.ErrorDelegate, new System.Action(this.Error));
		UIManager.ClearGroup("waiting");
		this.m_Slider = null;
		this.m_LabelComment = null;
	}

	/// <summary>
	/// Used when there is nothing to load: hides the progress group and moves the haro object to
	/// the local position of transform_bottom.
	/// </summary>
	private void HideProgress()
	{
		this.m_ProgressObject.SetActive(false);
		this.m_HaroTransform.localPosition = this.m_BottomTransform.localPosition;
	}

	/// <summary>
	/// Any tap moves to the next tip, wrapping from the last index back to 0 (for example, 11 to 0
	/// in action mode).
	/// </summary>
	private void HandlerTap(Vector2 fingerPos)
	{
		int num = 0;
		if (this.m_Action)
		{
			num = 12;
		}
		else
		{
			num = 10;
		}
		this.m_TipsIndex++;
		if (this.m_TipsIndex >= num)
		{
			this.m_TipsIndex = 0;
		}
		string text = null;
		if (this.m_Action)
		{
			text = "OTHER_ACT_TIPS_";
		}
		else
		{
			text = "OTHER_SIM_TIPS_";
		}
		this.m_LabelComment.text = Localization.instance.Get(text + string.Format("{0:D2}", this.m_TipsIndex));
	}

	/// <summary>
	/// Clears the error and stores in m_PrevNum how far the loader totals have dropped below
	/// m_DataNum: if m_DataNum is 10 and the totals now sum to 6, 4 items count as done. m_DataNum
	/// is left unchanged, so the bar keeps its old denominator.
	/// </summary>
	private void Retry()
	{
		this.m_Error = false;
		int totalCount = AssetBundleDownload.Instance.TotalCount;
		int totalCount2 = AssetBundleLoad.Instance.TotalCount;
		int num = totalCount + totalCount2;
		this.m_PrevNum = this.m_DataNum - num;
	}

	private void Error()
	{
		this.m_Error = true;
	}
}
