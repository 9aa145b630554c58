/*
 * Shows and hides a stage navigation button by tweening its position, and turns on label, sprite
 * and collider only while it is visible. Show sets visibility from whether the owning stage has a
 * next or previous stage. Hide keeps the button visible until the backward tween finishes. The
 * view also spawns and removes a stage clear particle effect.
 */
using System.Collections;
using UnityEngine;

public class QuestTreeMapStageButtonView : QuestTreeMapUIViewBase
{
	private const string NEXT_LOCALIZE_KEY = "QUEST_STAGE_NEXT_BTN";
	private const string PREVIOUS_LOCALIZE_KEY = "QUEST_STAGE_PREVIOUS_BTN";
	[SerializeField] private UILabel buttonLabel;
	[SerializeField] private UISprite buttonSprite;
	[SerializeField] private TweenPosition tweenPosition;
	[SerializeField] private BoxCollider buttonCollider;
	[SerializeField] private GameObject clearEffectPerticlePrefab;

	private QuestTreeMapStageButton stageButton;
	private BoxCollider boxCollider;
	private System.Action onShow;
	private System.Action onHide;
	private GameObject clearEffectPerticle;

	/// <summary>
	/// Starts hidden, so the button is neither drawn nor clickable until Show finds an adjacent
	/// stage.
	/// </summary>
	private void Awake()
	{
		if (this.tweenPosition == null)
		{
			this.tweenPosition = gameObject.GetComponent<TweenPosition>();
		}
		this.boxCollider = gameObject.GetComponent<BoxCollider>();

		this.IsVisible = false;
	}

	public void Init(QuestTreeMapStageButton stageButton)
	{
		this.stageButton = stageButton;
	}

	public override void Show()
	{
		switch (this.stageButton.Type)
		{
		case QuestTreeMapStageButton.ButtonType.NEXT:
			if (this.stageButton.Stage.HasNextStage)
			{
				this.IsVisible = true;
				this.PlayTween(true);
				this.buttonLabel.text = Localization.Localize(NEXT_LOCALIZE_KEY);
			}
			else
			{
				// With no adjacent stage the button is hidden at once, and the tween runs backward
				// to its start position.
				this.IsVisible = false;
				this.PlayTween(false);
			}
			break;

		case QuestTreeMapStageButton.ButtonType.PREVIOUS:
			if (this.stageButton.Stage.HasPreviousStage)
			{
				this.IsVisible = true;
				this.PlayTween(true);
				this.buttonLabel.text = Localization.Localize(PREVIOUS_LOCALIZE_KEY);
			}
			else
			{
				this.IsVisible = false;
				this.PlayTween(false);
			}
			break;
		}
	}

	public override void Hide()
	{
		// A button that is already hidden skips the tween; otherwise label, sprite and collider
		// stay on until the tween ends.
		if (IsVisible)
		{
			var onPlayedAtOnce = new System.Action(() =>
			{
				IsVisible = false;
			});
			this.PlayTween(false, onPlayedAtOnce);
		}
	}

	public void Mask(bool isMask)
	{
		gameObject.GetComponent<NGUIWidgetSwitch>().SetActive(!isMask);
	}

	/// <summary>
	/// Spawns the effect on this object's layer, centred under it; the callback runs right away,
	/// not when the effect ends.
	/// </summary>
	public void PlayStageClearEffect(System.Action callback)
	{
		var layerName = LayerMask.LayerToName(gameObject.layer);
		this.clearEffectPerticle = UIManager.Instantiate(this.clearEffectPerticlePrefab, layerName, UIAnchor.Side.Center, transform);

		if (callback != null)
		{
			callback();
		}
	}

	public void RemoveClearEffect()
	{
		if (this.clearEffectPerticle != null)
		{
			Destroy(this.clearEffectPerticle);
		}
	}

	/// <summary>
	/// Assigning onFinished replaces any handler left by an earlier call, and the handler removes
	/// itself, so onPlayedAtOnce runs once per tween.
	/// </summary>
	private void PlayTween(bool forward, System.Action onPlayedAtOnce = null)
	{
		UITweener.OnFinished _onFinished = null;
		_onFinished = (tweener) =>
		{
			this.tweenPosition.onFinished -= _onFinished;
			if (onPlayedAtOnce != null)
			{
				onPlayedAtOnce();
			}
		};
		this.tweenPosition.onFinished = _onFinished;
		this.tweenPosition.Play(forward);
	}

	/// <summary>
	/// The collider follows visibility along with label and sprite, so a hidden button takes no
	/// clicks.
	/// </summary>
	protected override void SetVisible(bool isVisible)
	{
		this.boxCollider.enabled = isVisible;
		this.buttonLabel.enabled = isVisible;
		this.buttonSprite.enabled = isVisible;
		this.boxCollider.enabled = isVisible;
	}

	private IEnumerator DelayCallBack(float delay, System.Action callback)
	{
		yield return new WaitForSeconds(delay);
		if (callback != null)
		{
			callback();
		}
	}
}
