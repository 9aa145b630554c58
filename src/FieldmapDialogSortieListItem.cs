/*
 * Defines the rows of the sortie list. The base row holds unit, grid and arrival values assigned
 * by the list, redraws its labels every frame, and its two buttons pass the from or to grid to
 * JumpToPointCallback. The enemy row hides the unit index. The movement row shows a cancel or
 * immediate-return button chosen by march type. The reinforcement row adds an end button. Each
 * action button forwards the row's stored data object to the callback the list assigned.
 */
using UnityEngine;

public class FieldmapDialogSortieListItemBase : MonoBehaviour
{
	public UIEventListener m_EventListener_BtnPointFrom;
	public UIEventListener m_EventListener_BtnPointTo;

	public UILabel m_TextUnitIndex;
	public UILabel m_TextUnitName;
	public UILabel m_TextPointFrom;
	public UILabel m_TextPointTo;
	public UILabel m_TextTime;

	public int UnitIndex
	{
		set;
		get;
	}
	public string UnitName
	{
		set;
		get;
	}
	public FieldDef.Grid GridFrom
	{
		set;
		get;
	}
	public FieldDef.Grid GridTo
	{
		set;
		get;
	}
	public long ArriveTm
	{
		set;
		get;
	}

	public System.Action<FieldDef.Grid> JumpToPointCallback
	{
		set;
		get;
	}

	/// <summary>
	/// When false the index label shows "-" instead of a number.
	/// </summary>
	protected bool m_DispUnitIndex = true;

	virtual protected void Start()
	{
		m_EventListener_BtnPointFrom.onClick += (go) =>
		{
			// Does nothing until both the grid and the callback have been assigned.
			if (GridFrom != null && JumpToPointCallback != null)
			{
				JumpToPointCallback(GridFrom);
			}
		};
		m_EventListener_BtnPointTo.onClick += (go) =>
		{
			if (GridTo != null && JumpToPointCallback != null)
			{
				JumpToPointCallback(GridTo);
			}
		};
	}

	virtual protected void Update()
	{
		// Redrawn every frame so the remaining time follows TimeManager.CurrentTime.
		UpdateText();
	}

	private void UpdateText()
	{
		// Both grids are needed to draw anything; otherwise every label is blanked.
		if (GridFrom != null && GridTo != null)
		{
			if (m_DispUnitIndex)
			{
				// The zero-based index is shown one-based with two digits: 0 becomes "01".
				m_TextUnitIndex.text = string.Format("{0:D2}", UnitIndex + 1);
			}
			else
			{
				m_TextUnitIndex.text = "-";
			}
			m_TextUnitName.text = UnitName;
			m_TextPointFrom.text = GridFrom.ToString();
			m_TextPointTo.text = GridTo.ToString();

			// An arrival time of 0 or less shows dashes. After arrival the remaining time stays at
			// 0 rather than going negative.
			if (ArriveTm > 0)
			{
				long remainTime = ArriveTm - TimeManager.CurrentTime;
				if (remainTime < 0)
				{
					remainTime = 0;
				}

				m_TextTime.text = TimeUtil.Time2String(remainTime, TimeUtil.TIME_TYPE.HHMMSS);
			}
			else
			{
				m_TextTime.text = "--:--:--";
			}
		}
		else
		{
			m_TextUnitIndex.text = string.Empty;
			m_TextUnitName.text = string.Empty;
			m_TextPointFrom.text = string.Empty;
			m_TextPointTo.text = string.Empty;
			m_TextTime.text = string.Empty;
		}
	}
}

public class FieldmapDialogSortieListItemEnemy : FieldmapDialogSortieListItemBase
{
	override protected void Start()
	{
		base.Start();

		// Set after base.Start; it takes effect on the next Update, when the labels are redrawn.
		m_DispUnitIndex = false;
	}
}

public class FieldmapDialogSortieListItemMove : FieldmapDialogSortieListItemBase
{
	public UIEventListener m_EventListener_BtnCancel;
	public UIEventListener m_EventListener_BtnImmediate;

	public UIButton m_ButtonCancel;
	public UIButton m_ButtonImmediate;

	public UISprite m_SprStatus;
	public UISprite m_SprReturn;

	int m_MarchType;

	public System.Action<FieldDef.UnitMovement> SortieCancelCallback;
	public System.Action<FieldDef.UnitMovement> ImmediateReturnCallback;

	public FieldDef.UnitMovement UnitMovement
	{
		set;
		get;
	}

	override protected void Start()
	{
		base.Start();

		m_EventListener_BtnCancel.onClick += (go) =>
		{
			if (SortieCancelCallback != null)
			{
				SortieCancelCallback(UnitMovement);
			}
		};
		m_EventListener_BtnImmediate.onClick += (go) =>
		{
			if (ImmediateReturnCallback != null)
			{
				ImmediateReturnCallback(UnitMovement);
			}
		};
	}

	/// <summary>
	/// March types 0 and 2 show the cancel button; type 1 shows the immediate-return button and the
	/// return icon. The status icon is attack for 0 and 1 and defense for 2. Any other value leaves
	/// both the buttons and the icon as they were.
	/// </summary>
	public void SetType(int marchType)
	{
		m_MarchType = marchType;

		switch(m_MarchType)
		{
		case 0:
		case 2:
			m_ButtonCancel.gameObject.SetActive(true);
			m_ButtonImmediate.gameObject.SetActive(false);
			m_SprReturn.gameObject.SetActive(false);
			break;
		case 1:
			m_ButtonCancel.gameObject.SetActive(false);
			m_ButtonImmediate.gameObject.SetActive(true);
			m_SprReturn.gameObject.SetActive(true);
			break;
		}

		switch (m_MarchType)
		{
		case 0:
		case 1:
			m_SprStatus.spriteName = "spr_icon_status_attack";
			break;
		case 2:
			m_SprStatus.spriteName = "spr_icon_status_defense";
			break;
		}

	}
}

public class FieldmapDialogSortieListItemReinforcement : FieldmapDialogSortieListItemBase
{
	public UIEventListener m_EventListener_BtnEnd;

	public System.Action<FieldDef.UnitReinforcement> ReinforceEndCallback;

	public FieldDef.UnitReinforcement UnitReinforcement
	{
		set;
		get;
	}

	override protected void Start()
	{
		base.Start();

		// Forwards the stored UnitReinforcement; nothing happens when no callback is set.
		m_EventListener_BtnEnd.onClick += (go) =>
		{
			if (ReinforceEndCallback != null)
			{
				ReinforceEndCallback(UnitReinforcement);
			}
		};
	}
}
