/*
 * Card view for a support skill card that adds a check mark, an awakening value and a drag on/off
 * state to the base card view. The property setters push the check and awakening values to their
 * widgets. Awake reassigns the stored values after the base class has initialised, so the display
 * matches the fields. Duplicate copies the base data first, and copies the check and awakening
 * values as well when the source is also a SupportSkillCardView.
 */
using UnityEngine;

/// <summary>
/// サポートスキルカードビュー.
/// </summary>
public class SupportSkillCardView : SupportCardBaseView, CardView.ICheckable, CardView.IDraggable
{
	//======================================================//
	// SerializeField
	//======================================================//

	[SerializeField] private UILabel dispAwaken = null;		// 覚醒値.
	public UICheckbox dispCheck = null;	// チェック表示.
	[SerializeField] private GameObject filter;				// ドラッグ無効化のフィルタ



	//======================================================//
	// public 変数
	//======================================================//

	public bool Check
	{
		// Without a checkbox the card reads as unchecked, and any value written is discarded.
		get { return (dispCheck != null) ? dispCheck.isChecked : false; }
		
		set
		{ 
			if( dispCheck != null )
			{
				dispCheck.isChecked = value;
			}
		}
	}
	
	// 覚醒値.
	public int Awaken
	{
		get{ return awaken; }
		set 
		{
			awaken = value;
			if( dispAwaken != null )
			{
				dispAwaken.text = awaken.ToString();
			}
		}
	}

	public SynthesisDataModel.SynthFrom From { get; set; }	// 所持カード（inventory）か、合成対象カード（synthesis）か
	
	
	//======================================================//
	// private 変数
	//======================================================//

	private int	 awaken;	// 覚醒値.
	private bool isCheckable;	// 選択可能か？.

	private bool isDraggable = true;

	public bool IsDraggable
	{
		get
		{
			return isDraggable;
		}
		
		set
		{
			isDraggable = value;
			// The filter object is shown whenever dragging is turned off.
			filter.SetActive(!value);
		}
	}



	//======================================================//
	// MonoBehaviourイベント
	//======================================================//

	protected override void Awake()
	{
		base.Awake();
		
		// Assigning through the property and method pushes the field values to dispAwaken and to
		// the checkbox's visibility.
		Awaken = awaken;			// 覚醒値.
		SetCheckable(isCheckable);	// 選択可能か？.
	}

	// 選択可能か？
	public void SetCheckable(bool isCheckable)
	{
		this.isCheckable = isCheckable;
		if(dispCheck != null)
		{
			dispCheck.gameObject.SetActive(isCheckable);
		}
	}
	
	// 選択可能か？
	public bool IsCheckable()
	{
		return isCheckable;
	}
	
	public override void Duplicate(CardView srcCard){
		base.Duplicate(srcCard);
		
		// The source is only known as a general CardView here; the extra fields are copied only
		// when it is actually a SupportSkillCardView.
		SupportSkillCardView supportSkillCardView = srcCard as SupportSkillCardView;
		if( supportSkillCardView != null ){
			DuplicateSelf( supportSkillCardView );
		}
	}
	
	/// <summary>
	/// The compiler picks this overload when the argument is statically typed as
	/// SupportSkillCardView; it copies the base data and then the extra fields.
	/// </summary>
	public void Duplicate( SupportSkillCardView srcCard ){
		base.Duplicate( srcCard );
		DuplicateSelf( srcCard );
	}
	
	private void DuplicateSelf( SupportSkillCardView srcCard ){
		Check = srcCard.Check;
		Awaken = srcCard.Awaken;
	}
}
