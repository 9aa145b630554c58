/*
 * Drives the repair amount picker: a slider and a digits-only text input both edit one repair hit
 * point count, and updateRepairHp keeps them in step. Initialize reads the player's stock and the
 * suit's per-point costs, derives the highest reachable HP, then sets the count to its minimum and
 * attaches the handlers. Each slider move, submit or loss of input focus goes through
 * updateRepairHp. It clamps the count, writes it back to both controls and recomputes the time and
 * resource costs. The owning window reads the result through RepairHitPoint.
 */
using System;
using UnityEngine;

public class MobileSuitRepairView : MonoBehaviour
{
	public UILabel m_CurrentResourceCapitalValue;
	public UILabel m_CurrentResourceMetalValue;
	public UILabel m_CurrentResourceOilValue;
	public UILabel m_UseResourceCapitalValue;
	public UILabel m_UseResourceMetalValue;
	public UILabel m_UseResourceOilValue;
	public UILabel m_UseTimeValue;

	public UILabel m_HpMinValue;
	public UILabel m_HpMaxValue;
	public UILabel m_HpFullValue;

	public UISlider m_Slider;
	public UIInput m_Input;
	
	public Action onMaxValue;

	private int m_CurrentCapitalValue;
	private int m_CurrentMetalValue;
	private int m_CurrentOilValue;

	private int m_UseCapitalValue;
	private int m_UseMetalValue;
	private int m_UseOilValue;
	private long m_TimeM1000Value;

	private int m_RepairHitPoint;
	private int m_MinHitPoint;
	private int m_MaxHitPoint;

	public int RepairHitPoint { get { return m_RepairHitPoint; } }

	/// <summary>
	/// True while the input was selected at the last Update; used to spot the frame when focus
	/// leaves.
	/// </summary>
	private bool isInputFocus;

	private void Awake()
	{
		// Returns '\0' for a character when the text is already at maxChars (a maxChars of zero or
		// less means no limit) or when the character is not a digit, so typed text holds digits
		// only.
		m_Input.validator = (currentText, nextChar) =>
		{
			if (m_Input.maxChars > 0 && currentText.Length >= m_Input.maxChars)
			{
				nextChar = '\0';
			}
			else if (nextChar < '0' || '9' < nextChar)
			{
				nextChar = '\0';
			}

			return nextChar;
		};
	}

	private void Update()
	{
		if (m_Input != null)
		{
			if (m_Input.selected)
			{
				if (!isInputFocus)
				{
					isInputFocus = true;
				}
			}
			else
			{
				// Focus just left the input, so the typed text is committed as if it had been
				// submitted.
				if (isInputFocus)
				{
					onSubmit(m_Input.text);

					isInputFocus = false;
				}
			}
		}
	}

	public void Initialize(SSvMobileSuit mobileSuit)
	{
		SSvResourceInfo rosource = PlayerContext.resource;

		m_CurrentCapitalValue = rosource.coin;
		m_CurrentMetalValue = rosource.iron;
		m_CurrentOilValue = rosource.oil;

		m_CurrentResourceCapitalValue.text = m_CurrentCapitalValue.ToString("N0");
		m_CurrentResourceMetalValue.text = m_CurrentMetalValue.ToString("N0");
		m_CurrentResourceOilValue.text = m_CurrentOilValue.ToString("N0");

		m_UseCapitalValue = mobileSuit.recovery.coin;
		m_UseMetalValue = mobileSuit.recovery.iron;
		m_UseOilValue = mobileSuit.recovery.oil;
		m_TimeM1000Value = mobileSuit.recovery.sec_e3;

		m_MinHitPoint = mobileSuit.cur_hp;

		// Missing HP, the upper bound before resources are considered.
		int maxHitPoint = mobileSuit.max_hp - mobileSuit.cur_hp;

		// The repairable amount is the smallest of what each resource can pay for and the missing
		// HP, and a resource with zero cost does not limit it. Example: cur_hp 40, max_hp 100,
		// coin 500 at 10 per point, iron 300 at 5 and free oil give min(50, 60, 60, 60) = 50, so
		// m_MaxHitPoint is 90.
		m_MaxHitPoint = Mathf.Min(new[]
									{
						                m_UseCapitalValue != 0 ? m_CurrentCapitalValue / m_UseCapitalValue : maxHitPoint,
						                m_UseMetalValue != 0 ? m_CurrentMetalValue / m_UseMetalValue : maxHitPoint,
						                m_UseOilValue != 0 ? m_CurrentOilValue / m_UseOilValue : maxHitPoint,
										maxHitPoint
									}) + mobileSuit.cur_hp;

		m_HpMinValue.text = m_MinHitPoint.ToString("N0");
		m_HpMaxValue.text = m_MaxHitPoint.ToString("N0");
		m_HpFullValue.text = string.Format("({0:N0})", mobileSuit.max_hp);

		// Runs the slider handler with 0 before the handlers are attached, and the clamp in
		// updateRepairHp lifts that to a repair count of 1.
		onValueChange(0f);

		m_Slider.onValueChange = onValueChange;
		m_Input.onSubmit = onSubmit;
	}

	private void onValueChange(float value)
	{
		if (onMaxValue != null && value >= 1f)
		{
			onMaxValue();
		}
		
		// Scales the slider's 0..1 position to the repairable range and truncates: with range 50,
		// a value of 0.5 gives 25.
		m_RepairHitPoint = (int)(value * (m_MaxHitPoint - m_MinHitPoint));
		updateRepairHp();
	}

	private void onSubmit(string inputString)
	{
		int inputHitPoint = 0;

		// Text that does not parse as an Int32, such as empty or overlong text, keeps the previous
		// count, which is then re-clamped and shown again.
		if (Int32.TryParse(inputString, out inputHitPoint))
		{
			m_RepairHitPoint = inputHitPoint;
		}

		updateRepairHp();
	}

	private void updateRepairHp()
	{
		// Keeps the count between 1 and the repairable range; when nothing can be repaired, the
		// range collapses to exactly 1.
		m_RepairHitPoint = Mathf.Clamp(m_RepairHitPoint, 1, m_MaxHitPoint > m_MinHitPoint ? m_MaxHitPoint - m_MinHitPoint : 1);

		// The handlers are detached around each write-back so that updating one control cannot
		// re-enter its own handler.
		m_Input.onSubmit = null;
		m_Input.text = m_RepairHitPoint.ToString();
		m_Input.onSubmit = onSubmit;

		// With range 50 and count 25, the slider goes to 0.5; an empty range pins it to 1.
		float sliderValue = m_MaxHitPoint != m_MinHitPoint ? (float)m_RepairHitPoint / (m_MaxHitPoint - m_MinHitPoint) : 1;

		m_Slider.onValueChange = null;
		m_Slider.sliderValue = sliderValue;
		m_Slider.onValueChange = onValueChange;

		float repairHitPoint = m_RepairHitPoint;
		// Costs grow linearly with the count, and time is divided by 1000: 25 points at 12000 each
		// gives 300.
		long useTime = (long)(repairHitPoint * m_TimeM1000Value / 1000f);
		int useCapital = (int)(repairHitPoint * m_UseCapitalValue);
		int useMetal = (int)(repairHitPoint * m_UseMetalValue);
		int useOil = (int)(repairHitPoint * m_UseOilValue);

		m_UseTimeValue.text = TimeUtil.Time2String(useTime, TimeUtil.TIME_TYPE.HHHMMSS);
		m_UseResourceCapitalValue.text = useCapital.ToString("N0");
		m_UseResourceMetalValue.text = useMetal.ToString("N0");
		m_UseResourceOilValue.text = useOil.ToString("N0");
		
		setTextColor(m_UseResourceCapitalValue, m_CurrentCapitalValue, useCapital);
		setTextColor(m_UseResourceMetalValue, m_CurrentMetalValue, useMetal);
		setTextColor(m_UseResourceOilValue, m_CurrentOilValue, useOil);
	}

	private static void setTextColor(UILabel label, int current, int next)
	{
		// Red marks a cost that the current stock cannot cover.
		label.color = current < next ? Color.red : Color.white;
	}
}
