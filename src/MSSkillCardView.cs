/*
 * Shows a skill card's awaken count, up to three skill levels in one slash-separated label, an
 * optional check box, and a filter shown while dragging is off. The setters store the value and
 * then refresh the matching widget when it is assigned. Awake replays the stored values through
 * those setters. Duplicate runs the base copy first and then copies this card's own state.
 */
using UnityEngine;

public class MSSkillCardView : MSCardBaseView, CardView.ICheckable, CardView.IDraggable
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
	private bool isCheckable;
	
	/// <summary>
	/// Always three slots; a negative value marks an empty slot and is shown as a dash.
	/// </summary>
	private int[] sklLv = new int[3];
	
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

	public bool Check
	{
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
	/// Pushes the stored values back through the setters, so the labels and the checkbox visibility
	/// match them.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		Awaken = awaken;
		SetSklLv(sklLv);
		SetCheckable(isCheckable);
	}
	
	/// <summary>
	/// Copies at most three levels and fills the rest with -1, so {5, 2} is stored as {5, 2, -1}
	/// and shown as "5/2/-". Extra entries are dropped, and a null array throws.
	/// </summary>
	public void SetSklLv(int[] sklLv) {
		int i = 0;
		for (; i < Mathf.Min(sklLv.Length, this.sklLv.Length); i++) { this.sklLv[i] = sklLv[i]; }
		for (; i < this.sklLv.Length; 	   i++) { this.sklLv[i] = -1; }
		if (dispSklLv != null) {
			var sb = new System.Text.StringBuilder();
			if (this.sklLv.Length > 0) {
				// The first slot is read from the stored copy, like the others.
				sb.Append(this.sklLv[0] < 0? "-": this.sklLv[0].ToString());
				for (i = 1; i < this.sklLv.Length; i++) {
					sb.Append(string.Format("/{0}", this.sklLv[i] < 0? "-": this.sklLv[i].ToString()));
				}
			}
			dispSklLv.text = sb.ToString();
		}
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
		var mssCard = srcCard as MSSkillCardView;
		if (mssCard != null) { DuplicateSelf(mssCard); }
	}
	
	public void Duplicate(MSSkillCardView srcCard)
	{
		base.Duplicate((MSCardBaseView)srcCard);
		DuplicateSelf(srcCard);
	}

	/// <summary>
	/// Check, Awaken and the skill levels are copied; checkability, draggability and From keep this
	/// card's values.
	/// </summary>
	private void DuplicateSelf(MSSkillCardView srcCard)
	{
		Check = srcCard.Check;
		Awaken = srcCard.Awaken;
		SetSklLv(srcCard.sklLv);
	}
}
