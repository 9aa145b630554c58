/*
 * Shows a pilot skill card with an awaken count, a single skill level, an optional check box, and
 * a filter shown while dragging is off. Each property setter stores its value and refreshes the
 * widget when it is assigned. Awake pushes the stored values back through the setters, and
 * Duplicate runs the base copy before copying this card's own state.
 */
using UnityEngine;

public class PilotSkillCardView : PilotCardBaseView, CardView.ICheckable, CardView.IDraggable
{
	[SerializeField]
	private UILabel dispAwaken;
	[SerializeField]
	private UILabel dispSklLv;
	[SerializeField]
	private UICheckbox dispCheck;
	[SerializeField]
	private GameObject filter;
	
	private int awaken;
	private int sklLv;
	private bool isCheckable;
	
	private bool isDraggable = true;

	public int Awaken
	{
		get { return awaken; }
		set {
			awaken = value;
			if (dispAwaken != null) {
				dispAwaken.text = awaken.ToString();
			}
		}
	}

	public int SklLv
	{
		get { return sklLv; }
		set {
			sklLv = value;
			if (dispSklLv != null) {
				dispSklLv.text = sklLv.ToString();
			}
		}
	}

	public bool Check
	{
		// Reads false, and ignores writes, when no checkbox is assigned.
		get { return dispCheck != null? dispCheck.isChecked: false; }
		set { if (dispCheck != null) { dispCheck.isChecked = value; } }
	}

	public bool IsDraggable {
		get { return isDraggable; }
		set {
			isDraggable = value;
			filter.SetActive(!value);
		}
	}
	
	public SynthesisDataModel.SynthFrom From {
		get;
		set;
	}
	
	/// <summary>
	/// Re-applies the stored values, so the labels and the checkbox visibility match them.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		Awaken = awaken;
		SklLv = sklLv;
		SetCheckable(isCheckable);
	}
	
	public void SetCheckable(bool isCheckable)
	{
		this.isCheckable = isCheckable;
		if (dispCheck != null) { dispCheck.gameObject.SetActive(isCheckable); }
	}

	public bool IsCheckable()
	{
		return isCheckable;
	}

	public override void Duplicate(CardView srcCard)
	{
		base.Duplicate(srcCard);
		var psCard = srcCard as PilotSkillCardView;
		if (psCard != null) { DuplicateSelf(psCard); }
	}
	
	public void Duplicate(PilotSkillCardView srcCard)
	{
		base.Duplicate((PilotCardBaseView)srcCard);
		DuplicateSelf(srcCard);
	}

	/// <summary>
	/// Checkability, draggability and From are not copied, so they keep this card's values.
	/// </summary>
	private void DuplicateSelf(PilotSkillCardView srcCard) {
		Check = srcCard.Check;
		Awaken = srcCard.Awaken;
		SklLv = srcCard.SklLv;
	}
}
