/*
 * Wires one next or previous stage arrow. A click clears the clear effect, plays a sound and
 * reports the button and its type to the callback given to Init. Show, Hide, Mask and the clear
 * effect pass through to the view on the same object.
 */
using UnityEngine;

public class QuestTreeMapStageButton : MonoBehaviour
{
	[SerializeField] private ButtonType type;
	[SerializeField] private UIEventListener uiEventListener;

	private QuestTreeMapStage stage;
	private QuestTreeMapStageButtonView view;
	private System.Action<QuestTreeMapStageButton, ButtonType> onPressed;

	public ButtonType Type
	{
		get
		{
			return this.type;
		}
	}

	public QuestTreeMapStage Stage
	{
		get
		{
			return this.stage;
		}
	}

	/// <summary>
	/// Gives the stage number this button leads to. For example, stage 3 gives 4 for NEXT, and 2
	/// for PREVIOUS or any other type.
	/// </summary>
	public int NavigateStageNum
	{
		get
		{
			switch (this.type)
			{
			case ButtonType.NEXT:
				return this.stage.Num + 1;

			case ButtonType.PREVIOUS:
			default:
				return this.stage.Num - 1;
			}
		}
	}

	private void Awake()
	{
		this.uiEventListener.onClick = new UIEventListener.VoidDelegate(HandlerOnPressed);
	}

	/// <summary>
	/// Must run before Show, Hide or a click, because the view is only fetched here.
	/// </summary>
	public QuestTreeMapStageButton Init(QuestTreeMapStage stage, System.Action<QuestTreeMapStageButton, ButtonType> onPressed)
	{
		this.stage = stage;
		this.view = gameObject.GetComponent<QuestTreeMapStageButtonView>();
		this.view.Init(this);
		this.onPressed = onPressed;
		return this;
	}

	public void Show()
	{
		this.view.Show();
	}

	public void Hide()
	{
		this.view.Hide();
	}

	public void Mask(bool isMask)
	{
		this.view.Mask(isMask);
	}

	public void PlayStageClearEffect(System.Action callback)
	{
		this.view.PlayStageClearEffect(callback);
	}

	private void HandlerOnPressed(GameObject go)
	{
		this.view.RemoveClearEffect();
		SeManager.PlaySE(SEEnum.COM_07);
		if (this.onPressed != null)
		{
			this.onPressed(this, this.type);
		}
	}

	public enum ButtonType
	{
		NEXT,
		PREVIOUS,
	}
}
