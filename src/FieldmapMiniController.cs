/*
 * Controls the mini map's visibility and passes marker data and cursor position to its
 * FieldmapMiniView. The on/off flag is read from user settings in Start and written back in
 * OnDestroy. Update keeps the view active only while the flag is set, no tutorial is running and
 * SimMainUI is shown. Each Update method passes its array to the view with its own icon root,
 * depth and prefab.
 */
using UnityEngine;

public class FieldmapMiniController : MonoBehaviour
{
	/// <summary>
	/// マップ管理クラス.
	/// </summary>
	public FieldmapManager Manager
	{
		get { return view.Manager; }
		set { view.Manager = value; }
	}

	/// <summary>
	/// 表示中か.
	/// </summary>
	public bool IsDisplay
	{
		get
		{
			// A running tutorial hides the mini map whatever the saved flag says.
			if (TutorialManager.IsTutorial)
			{
				return false;
			}
			return display;
		}
	}

	[SerializeField]
	private FieldmapMiniView view;
	/// <summary>
	/// 内部で巡回しているビューオブジェクト.
	/// </summary>
	public FieldmapMiniView View
	{
		get { return view; }
	}

	private Vector2 pivot;

	private bool display;

	private void Start()
	{
		// With no saved value the default of 0 leaves the mini map off.
		int disp = SystemFunction.LoadUserInt("fieldmap_mini_view_active", 0);
		display = disp != 0;
	}

	private void Update()
	{
		if (IsDisplay)
		{
			if (!SingletonBase<SimMainUI>.Instance.IsShown && view.gameObject.activeSelf)
			{
				view.gameObject.SetActive(false);
			}

			if (SingletonBase<SimMainUI>.Instance.IsShown && !view.gameObject.activeSelf)
			{
				view.gameObject.SetActive(true);
				// Reapplies the stored pivot, so the sight frame is correct when the view
				// reappears.
				UpdateSightInfo();
			}
		}
		else if (view.gameObject.activeSelf)
		{
			view.gameObject.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		// The flag is saved only here, so toggles are persisted when this object is destroyed.
		int num = display ? 1 : 0;
		SystemFunction.SaveUserInt("fieldmap_mini_view_active", num);
	}

	/// <summary>
	/// ホーム情報更新.
	/// </summary>
	/// <param name="array">フィールド情報配列.</param>
	public void UpdateHome(FieldmapMiniView.FieldInfo[] array)
	{
		// Depth 5 draws home icons above fleets (4), alliance bases (3) and bases (2).
		view.Setup(view.RootHome, array, 5, "minimap_icon_home", false);
	}

	/// <summary>
	/// 基地情報更新.
	/// </summary>
	/// <param name="array">フィールド情報配列.</param>
	public void UpdateBase(FieldmapMiniView.FieldInfo[] array)
	{
		// Only bases force a visible colour when nation colouring leaves the icon transparent.
		view.Setup(view.RootBase, array, 2, "minimap_icon_base", true);
	}

	/// <summary>
	/// 同盟基地情報更新.
	/// </summary>
	/// <param name="array">フィールド情報配列.</param>
	public void UpdateAlliance(FieldmapMiniView.FieldInfo[] array)
	{
		view.Setup(view.RootAlliance, array, 3, "minimap_icon_home", false);
	}

	/// <summary>
	/// 艦隊情報更新.
	/// </summary>
	/// <param name="array">フィールド情報配列.</param>
	public void UpdateFleet(FieldmapMiniView.FieldInfo[] array)
	{
		view.Setup(view.RootFleet, array, 4, "minimap_icon_ship", false);
	}

	/// <summary>
	/// カーソル更新.
	/// </summary>
	/// <param name="nc">現在の列.</param>
	/// <param name="nr">現在の行.</param>
	public void UpdatePivot(float nc, float nr)
	{
		pivot.x = nc;
		pivot.y = nr;
		// Pushes the new position to the view at once, even while it is hidden.
		UpdateSightInfo();
	}

	/// <summary>
	/// 表示切替.
	/// </summary>
	public void Toggle()
	{
		// Takes effect on the next Update, which activates or hides the view.
		display = !display;
	}

	private void UpdateSightInfo()
	{
		view.UpdateSightInfo(pivot);
	}
}
