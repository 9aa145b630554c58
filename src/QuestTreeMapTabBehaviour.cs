/*
 * Runs one genre tab: a click marks it pressed and unpresses every other tab in its container.
 * Setting IsPressed to true plays a sound and reports the genre. The first assignment after the
 * tab root's IsFirstShow is set only clears that flag, so an initial selection is silent. Badges
 * show a stage's remaining quest count.
 */
using UnityEngine;

public class QuestTreeMapTabBehaviour : MonoBehaviour
{
	[SerializeField] private QuestTreeMapGenre.QuestGenreType genreType;
	[SerializeField] private UIEventListener uiEventListener;
	[SerializeField] private QuestTreeMapTabView view;

	private QuestTreeMapTabContainer tabContainer;
	private bool isPressed;
	private int tabNum;
	private System.Action<QuestTreeMapGenre.QuestGenreType> onPressed;

	public QuestTreeMapTabView View
	{
		get
		{
			return this.view;
		}
	}

	public QuestTreeMapGenre.QuestGenreType GenreType
	{
		get
		{
			return this.genreType;
		}
	}

	public bool IsPressed
	{

		get
		{
			return this.isPressed;
		}

		set
		{
			this.isPressed = value;
			HandlerOnPressedTab(value);
		}
	}

	private void Awake()
	{
		this.uiEventListener.onClick += Press;
	}

	public void Init(QuestTreeMapTabContainer container, System.Action<QuestTreeMapGenre.QuestGenreType> onPressed)
	{
		this.tabContainer = container;
		this.onPressed = onPressed;
		this.view.Init(this.genreType);
	}

	public void Press()
	{
		Press(null);
	}

	/// <summary>
	/// This tab is set before the others, so it is the one that consumes the first-show flag; the
	/// other tabs pass false, which never fires the callback.
	/// </summary>
	public void Press(GameObject go)
	{
		this.IsPressed = true;

		this.view.Press(true);

		if (this.tabContainer != null)
		{
			foreach (var tab in this.tabContainer.tabs)
			{
				if (tab != this)
				{
					tab.IsPressed = false;
					tab.View.Press(false);
				}
			}
		}
	}

	public void Mask(bool mask)
	{
		SetMask(mask);
	}

	/// <summary>
	/// Zero hides the badge in the view, which shows only counts of 1 or more.
	/// </summary>
	public void SetBadgeByStageNum(int stageNum)
	{
		var stage = NewQuestTreeMapDataModel.Instance.GetQuestTreeMapStage(this.genreType, stageNum);

		if (stage != null)
		{
			// バッジにステージの残りクエスト数を適用
			SetBadge(stage.GetLeftQuestNum());
		}
		else
		{
			// ステージがまだ解放されていない場合はバッジにゼロを適用
			SetBadge(0);
		}
	}

	/// <summary>
	/// 引数に渡された数値をバッジに設定する。
	///
	/// Zero ~ IntMax (32bit)
	/// </summary>
	public void SetBadge(int num)
	{
		view.SetBadge(num);
	}

	/// <summary>
	/// タブボタンが押下されたイベント
	/// </summary>
	private void HandlerOnPressedTab(bool state)
	{
		if (SingletonBase<QuestTreeMapTabRoot>.Instance.IsFirstShow)
		{
			SingletonBase<QuestTreeMapTabRoot>.Instance.IsFirstShow = false;
		}
		else
		{
			if (state)
			{
				SeManager.PlaySE(SEEnum.COM_07);
				if (this.onPressed != null)
				{
					this.onPressed(this.genreType);
				}
			}
		}
	}

	private void SetMask(bool mask)
	{
		view.Touchable = !mask;
	}
}
