/*
 * Shows a modal list dialog with three paged views, and tab toggles make one of them current by
 * activating its root container. Open instantiates the prefab inside a UI group and calls Setup.
 * Setup converts the scroll panel's clip rectangle into a screen rectangle and hooks each pager's
 * page events. While the dialog is enabled, FingerGestures swipes that start inside that rectangle
 * and exceed the speed threshold turn pages on every active pager root. The current pager is
 * shared state: it decides which left and right arrows show and which root ShowContainer toggles.
 */
using UnityEngine;

public class GachaLineupDialog : ModalDialog
{
	public UIEventListener okEvent;

	public UIEventListener closeEvent;

	[SerializeField]
	private UIPanel scrollPanel;

	[SerializeField]
	private PageView msPager;

	[SerializeField]
	private PageView charaPager;

	[SerializeField]
	private PageView supporterPager;

	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UICheckbox msTab;

	[SerializeField]
	private UISprite msTabBG;

	[SerializeField]
	private UICheckbox charaTab;

	[SerializeField]
	private UISprite charaTabBG;

	[SerializeField]
	private UICheckbox supporterTap;

	[SerializeField]
	private UISprite supporterBG;

	[SerializeField]
	private GameObject dispArrowL;

	[SerializeField]
	private GameObject dispArrowR;

	[SerializeField]
	private GameObject contentWindow;

	[SerializeField]
	private UISprite wallSprite;

	private PageView currentPager;

	/// <summary>
	/// Minimum swipe speed. DetectSwipe acts only on a velocity strictly above it, so with 300 a
	/// swipe of exactly 300 is ignored and one of 301 turns the page.
	/// </summary>
	[SerializeField]
	private float threshold = 300f;

	/// <summary>
	/// Screen-space rectangle of the scroll panel's visible area, set once in Setup. It keeps its
	/// zero default if the panel or camera is missing, and then no swipe start point falls inside
	/// it.
	/// </summary>
	private Rect swipeArea;

	public PageView MSPager => msPager;

	public PageView CharaPager => charaPager;

	public PageView SupporterPager => supporterPager;

	public bool MSTab
	{
		get
		{
			// Reports false rather than failing when the checkbox is not assigned; the other tab
			// getters follow the same rule.
			return (!(msTab != null)) ? false : msTab.isChecked;
		}
		set
		{
			if (msTab != null)
			{
				msTab.isChecked = value;
			}
		}
	}

	public bool CharaTab
	{
		get
		{
			return (!(charaTab != null)) ? false : charaTab.isChecked;
		}
		set
		{
			if (charaTab != null)
			{
				charaTab.isChecked = value;
			}
		}
	}

	public bool SupporterTab
	{
		get
		{
			return (!(supporterTap != null)) ? false : supporterTap.isChecked;
		}
		set
		{
			if (supporterTap != null)
			{
				supporterTap.isChecked = value;
			}
		}
	}

	public bool MSTabEnabled
	{
		get
		{
			// Enabled means the checkbox object is active itself, regardless of whether its
			// parents are active.
			return (!(msTab != null)) ? false : ((Component)msTab).gameObject.activeSelf;
		}
		set
		{
			if (msTab != null)
			{
				((Component)msTab).gameObject.SetActive(value);
			}
			if (msTabBG != null)
			{
				// The two null checks are independent, so the background sprite still switches
				// between its two names when the checkbox is missing.
				msTabBG.spriteName = ((!value) ? "ckb_checkbox_checkmark_nouse" : "ckb_checkbox_background");
			}
		}
	}

	public bool CharaTabEnabled
	{
		get
		{
			return (!(charaTab != null)) ? false : ((Component)charaTab).gameObject.activeSelf;
		}
		set
		{
			if (charaTab != null)
			{
				((Component)charaTab).gameObject.SetActive(value);
			}
			if (charaTabBG != null)
			{
				charaTabBG.spriteName = ((!value) ? "ckb_checkbox_checkmark_nouse" : "ckb_checkbox_background");
			}
		}
	}

	public bool SupporterTabEnabled
	{
		get
		{
			return (!(supporterTap != null)) ? false : ((Component)supporterTap).gameObject.activeSelf;
		}
		set
		{
			if (supporterTap != null)
			{
				((Component)supporterTap).gameObject.SetActive(value);
			}
			if (supporterBG != null)
			{
				supporterBG.spriteName = ((!value) ? "ckb_checkbox_checkmark_nouse" : "ckb_checkbox_background");
			}
		}
	}

	private void OnEnable()
	{
		// Subscribing here and removing the handler in OnDisable means swipes reach the dialog
		// only while it is enabled, and the static event drops its reference once the dialog is
		// disabled.
		FingerGestures.OnSwipe += DispatchSwipe;
	}

	private void OnDisable()
	{
		FingerGestures.OnSwipe -= DispatchSwipe;
	}

	public static GachaLineupDialog Open(string layer, string title)
	{
		GachaLineupDialog gachaLineupDialog = null;
		// Only one modal can be open at a time: if another dialog is already open, nothing is
		// created and null is returned, so callers must check the result.
		if (!ModalDialog.IsOpened)
		{
			string groupName = ModalDialog.GetGroupName();
			UIManager.BeginGroup(groupName);
			gachaLineupDialog = UIManager.Instantiate("Assets/Resources/Prefabs/Gacha/gacha_lineup.prefab", layer, UIAnchor.Side.Center).GetComponent<GachaLineupDialog>();
			// Setup runs before OpenSelf, so the swipe area and pager hooks are in place when the
			// dialog opens; okEvent is handed to OpenSelf.
			gachaLineupDialog.Setup(UIManager.GetCamera(layer), title);
			gachaLineupDialog.OpenSelf(groupName, gachaLineupDialog.okEvent);
			UIManager.EndGroup();
		}
		return gachaLineupDialog;
	}

	public void ShowContainer(bool tf)
	{
		// The wall sprite is left untouched when shaderQuality is 0. The content window is toggled
		// in every case; the current pager's root is toggled too, and with no current pager only
		// the window changes.
		if (OptionContext.shaderQuality != 0)
		{
			((Behaviour)wallSprite).enabled = tf;
		}
		contentWindow.SetActive(tf);
		if (currentPager != null)
		{
			((Component)currentPager.RootContainer).gameObject.SetActive(tf);
		}
	}

	protected void Setup(Camera layerCam, string title)
	{
		if (scrollPanel != null && layerCam != null)
		{
			Transform transform = ((Component)scrollPanel).transform;
			Vector4 clipRange = scrollPanel.clipRange;
			// clipRange holds the clip centre in x,y and the size in z,w, so this is the top-left
			// corner. For example, (0,0,400,200) gives local (-200,100), and the next line gives
			// the bottom-right corner (200,-100).
			Vector3 val = layerCam.WorldToScreenPoint(transform.TransformPoint(new Vector3(clipRange.x - clipRange.z * 0.5f, clipRange.y + clipRange.w * 0.5f)));
			Vector3 val2 = layerCam.WorldToScreenPoint(transform.TransformPoint(new Vector3(clipRange.x + clipRange.z * 0.5f, clipRange.y - clipRange.w * 0.5f)));
			// Screen y grows upward, so the rect's y is the bottom corner's y and its height is
			// top minus bottom. Swipe start points are tested against it in the same screen space.
			swipeArea = new Rect(val.x, val2.y, val2.x - val.x, val.y - val2.y);
		}
		if (msPager != null)
		{
			// Any pager's page activation refreshes the arrows for currentPager, whichever pager
			// raised it. Subscribing before Setup lets an activation raised during Setup reach the
			// handler too.
			msPager.onActivatePage += delegate
			{
				OnActivatePage();
			};
			msPager.Setup(null);
		}
		if (charaPager != null)
		{
			charaPager.onActivatePage += delegate
			{
				OnActivatePage();
			};
			charaPager.Setup(null);
		}
		if (supporterPager != null)
		{
			supporterPager.onActivatePage += delegate
			{
				OnActivatePage();
			};
			supporterPager.Setup(null);
		}
		if (dispTitle != null)
		{
			dispTitle.text = title;
		}
	}

	private void DispatchSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		// Every pager whose root is active receives the swipe, not only currentPager.
		if (msPager != null && ((Component)msPager.RootContainer).gameObject.activeSelf)
		{
			DetectSwipe(msPager, startPos, direction, velocity);
		}
		if (charaPager != null && ((Component)charaPager.RootContainer).gameObject.activeSelf)
		{
			DetectSwipe(charaPager, startPos, direction, velocity);
		}
		if (supporterPager != null && ((Component)supporterPager.RootContainer).gameObject.activeSelf)
		{
			DetectSwipe(supporterPager, startPos, direction, velocity);
		}
	}

	private void DetectSwipe(PageView pager, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		// Swipes starting outside the panel's screen area are ignored; up and down directions fall
		// through the switch with no effect.
		if (swipeArea.Contains(startPos) && !(threshold >= velocity))
		{
			switch (direction)
			{
			case FingerGestures.SwipeDirection.Left:
				pager.MoveNextPage(isTween: true);
				break;
			case FingerGestures.SwipeDirection.Right:
				pager.MovePrevPage(isTween: true);
				break;
			}
		}
	}

	private void SetCurrentPager(PageView pager, bool isActive)
	{
		if (isActive)
		{
			currentPager = pager;
			((Component)pager.RootContainer).gameObject.SetActive(true);
		}
		else
		{
			// Deactivating a pager that is not current leaves currentPager alone. So if the new
			// tab's activation arrives before the old tab's deactivation, the newer pager stays
			// current; the arrows are refreshed either way.
			if (currentPager == pager)
			{
				currentPager = null;
			}
			((Component)pager.RootContainer).gameObject.SetActive(false);
		}
		UpdateInformation(currentPager);
	}

	private void UpdateInformation(PageView pager)
	{
		if (dispArrowL != null)
		{
			// The left arrow needs a page before this one and the right arrow a page after it. For
			// example, with MaxPage 3 and NowPage 2, the left arrow shows and the right one hides;
			// a null pager hides both.
			dispArrowL.SetActive(pager != null && pager.NowPage > 0);
		}
		if (dispArrowR != null)
		{
			dispArrowR.SetActive(pager != null && pager.NowPage + 1 < pager.MaxPage);
		}
	}

	private void OnActivatePage()
	{
		UpdateInformation(currentPager);
	}

	/// <summary>
	/// These three pass a tab's checked state to SetCurrentPager together with the matching pager.
	/// </summary>
	private void OnActivateMS(bool isActive)
	{
		SetCurrentPager(msPager, isActive);
	}

	private void OnActivateChara(bool isActive)
	{
		SetCurrentPager(charaPager, isActive);
	}

	private void OnActivateSupporter(bool isActive)
	{
		SetCurrentPager(supporterPager, isActive);
	}
}
