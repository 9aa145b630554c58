/*
 * On high-quality settings, this drives the `_LMFade` float on three materials and the `_Color`
 * tint on two others from the server clock. The clock is folded into a repeating cycle of
 * m_CycleTime seconds. Each cycle runs: night values, a linear ramp up to daytime values, daytime
 * values, a linear ramp back down, then night again. Update recomputes only when the cycle second
 * changes. OnSingletonAwake and OnSingletonDestroy both put every material at its daytime value.
 * On other quality settings the object destroys itself.
 */
using UnityEngine;
using System;

public class ColonyLightingController : SingletonBase<ColonyLightingController> 
{
	#region SerializeField

	//
	// SerializeField
	//
	
	[SerializeField]
	private Material m_Dif00;
	[SerializeField]
	private Material m_Dif01;
	[SerializeField]
	private Material m_Trs00;
	[SerializeField]
	private Material m_Trs01;
	[SerializeField]
	private Material m_Trs02;

	/// <summary>
	/// Each pair gives the fade value held during night and during daytime; the ramps interpolate
	/// between the two ends of a pair.
	/// </summary>
	[SerializeField]
	private float m_Dif00_DaytimeFadeValue;
	[SerializeField]
	private float m_Dif00_NightFadeValue;

	[SerializeField]
	private float m_Dif01_DaytimeFadeValue;
	[SerializeField]
	private float m_Dif01_NightFadeValue;

	[SerializeField]
	private float m_Trs00_DaytimeFadeValue;
	[SerializeField]
	private float m_Trs00_NightFadeValue;

	[SerializeField]
	private Color m_Trs01_ColorDaytime;
	[SerializeField]
	private Color m_Trs01_ColorNight;

	[SerializeField]
	private Color m_Trs02_ColorDaytime;
	[SerializeField]
	private Color m_Trs02_ColorNight;

	/// <summary>
	/// Seconds within the cycle, compared against the folded clock. The branch order in Update
	/// assumes NightEndTime &lt;= DaytimeStartTime &lt;= DaytimeEndTime &lt;= NightStartTime.
	/// </summary>
	[SerializeField]
	private int m_DaytimeStartTime;
	[SerializeField]
	private int m_DaytimeEndTime;

	[SerializeField]
	private int m_NightStartTime;
	[SerializeField]
	private int m_NightEndTime;

	/// <summary>
	/// Divisor for the clock fold, so it must be positive; zero makes the integer modulo throw
	/// DivideByZeroException.
	/// </summary>
	[SerializeField]
	private int m_CycleTime;

	#endregion

	#region Field

	/// <summary>
	/// Last cycle second applied. It starts at -1, which no folded clock value can equal, so the
	/// first high-quality Update always writes the materials.
	/// </summary>
	private int m_Second = -1;

	#endregion

	#region MonoBehaviour

	//
	// MonoBehaviour
	//
	// <summary>
	/// 開始
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// 毎フレーム更新
	/// </summary>
	private void Update()
	{
		// Low-quality objects are destroyed in OnSingletonAwake; this guard also covers a setting
		// change while running.
		if (!OptionContext.IsQualityHigh) return;
		
		DateTime serverTime = TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime);
		// Seconds since midnight, wrapped into the cycle. Example: 13:05:10 gives 13*3600 + 5*60 +
		// 10 = 47110, and with a cycle of 3600 that is 47110 % 3600 = 310.
		int currentSecond = (((((serverTime.Hour * 60) * 60) + (serverTime.Minute * 60)) + serverTime.Second) % m_CycleTime);
		
		// Skips the material writes for the many frames that fall within the same second.
		if(currentSecond == m_Second)
		{
			return;
		}
		
		// Night segment at the start of the cycle, inclusive of NightEndTime.
		if(currentSecond <= m_NightEndTime)
		{
			m_Dif00.SetFloat("_LMFade", m_Dif00_NightFadeValue);
			m_Dif01.SetFloat("_LMFade", m_Dif01_NightFadeValue);
			m_Trs00.SetFloat("_LMFade", m_Trs00_NightFadeValue);
			m_Trs01.SetColor("_Color", m_Trs01_ColorNight);
			m_Trs02.SetColor("_Color", m_Trs02_ColorNight);
		}
		else if(currentSecond > m_NightEndTime && currentSecond <= m_DaytimeStartTime)
		{
			// Ramp from night to daytime. Example: NightEndTime 100, DaytimeStartTime 400,
			// currentSecond 250 gives 150/300 = 0.5, so each value lies halfway from night to
			// daytime. If the two bounds are equal this branch cannot be entered, so the division
			// never sees zero.
			float timeOriginal = m_DaytimeStartTime - m_NightEndTime;
			float timeCurrent = currentSecond - m_NightEndTime;
			
			float fadeValueOriginal = m_Dif00_DaytimeFadeValue - m_Dif00_NightFadeValue;
			float fadeValueCurrent = m_Dif00_NightFadeValue + ((timeCurrent / timeOriginal) * fadeValueOriginal);
			m_Dif00.SetFloat("_LMFade", fadeValueCurrent);
			
			float fadeValueOriginal2 = m_Dif01_DaytimeFadeValue - m_Dif01_NightFadeValue;
			float fadeValueCurrent2 = m_Dif01_NightFadeValue + ((timeCurrent / timeOriginal) * fadeValueOriginal2);
			m_Dif01.SetFloat("_LMFade", fadeValueCurrent2);
			
			float fadeValueOriginal3 = m_Trs00_DaytimeFadeValue - m_Trs00_NightFadeValue;
			float fadeValueCurrent3 = m_Trs00_NightFadeValue + ((timeCurrent / timeOriginal) * fadeValueOriginal3);
			m_Trs00.SetFloat("_LMFade", fadeValueCurrent3);
			
			// Each colour channel, alpha included, is interpolated separately with the same ratio
			// as the fade floats.
			float fadeValueOriginal4r = m_Trs01_ColorDaytime.r - m_Trs01_ColorNight.r;
			float fadeValueOriginal4g = m_Trs01_ColorDaytime.g - m_Trs01_ColorNight.g;
			float fadeValueOriginal4b = m_Trs01_ColorDaytime.b - m_Trs01_ColorNight.b;
			float fadeValueOriginal4a = m_Trs01_ColorDaytime.a - m_Trs01_ColorNight.a;
			
			Color fadeValueCurrent4 = new Color(
				m_Trs01_ColorNight.r + ((timeCurrent / timeOriginal) * fadeValueOriginal4r),
				m_Trs01_ColorNight.g + ((timeCurrent / timeOriginal) * fadeValueOriginal4g),
				m_Trs01_ColorNight.b + ((timeCurrent / timeOriginal) * fadeValueOriginal4b),
				m_Trs01_ColorNight.a + ((timeCurrent / timeOriginal) * fadeValueOriginal4a));
			m_Trs01.SetColor("_Color", fadeValueCurrent4);
			
			
			float fadeValueOriginal5r = m_Trs02_ColorDaytime.r - m_Trs02_ColorNight.r;
			float fadeValueOriginal5g = m_Trs02_ColorDaytime.g - m_Trs02_ColorNight.g;
			float fadeValueOriginal5b = m_Trs02_ColorDaytime.b - m_Trs02_ColorNight.b;
			float fadeValueOriginal5a = m_Trs02_ColorDaytime.a - m_Trs02_ColorNight.a;
			
			Color fadeValueCurrent5 = new Color(
				m_Trs02_ColorNight.r + ((timeCurrent / timeOriginal) * fadeValueOriginal5r),
				m_Trs02_ColorNight.g + ((timeCurrent / timeOriginal) * fadeValueOriginal5g),
				m_Trs02_ColorNight.b + ((timeCurrent / timeOriginal) * fadeValueOriginal5b),
				m_Trs02_ColorNight.a + ((timeCurrent / timeOriginal) * fadeValueOriginal5a));
			m_Trs02.SetColor("_Color", fadeValueCurrent5);
		}
		else if(currentSecond <= m_DaytimeEndTime)
		{
			// Reached only after DaytimeStartTime has passed, so the daytime values are held until
			// DaytimeEndTime inclusive.
			m_Dif00.SetFloat("_LMFade", m_Dif00_DaytimeFadeValue);
			m_Dif01.SetFloat("_LMFade", m_Dif01_DaytimeFadeValue);
			m_Trs00.SetFloat("_LMFade", m_Trs00_DaytimeFadeValue);
			m_Trs01.SetColor("_Color", m_Trs01_ColorDaytime);
			m_Trs02.SetColor("_Color", m_Trs02_ColorDaytime);
		}
		else if(currentSecond > m_DaytimeEndTime && currentSecond <= m_NightStartTime)
		{
			// Mirror of the morning ramp, subtracting from the daytime end. At currentSecond ==
			// NightStartTime the ratio is 1 and the night values are reached exactly.
			float timeOriginal = m_NightStartTime - m_DaytimeEndTime;
			float timeCurrent = currentSecond - m_DaytimeEndTime;
			 
			float fadeValueOriginal = m_Dif00_DaytimeFadeValue - m_Dif00_NightFadeValue;
			float fadeValueCurrent = m_Dif00_DaytimeFadeValue - ((timeCurrent / timeOriginal) * fadeValueOriginal);
			m_Dif00.SetFloat("_LMFade", fadeValueCurrent);
			
			float fadeValueOriginal2 = m_Dif01_DaytimeFadeValue - m_Dif01_NightFadeValue;
			float fadeValueCurrent2 = m_Dif01_DaytimeFadeValue - ((timeCurrent / timeOriginal) * fadeValueOriginal2);
			m_Dif01.SetFloat("_LMFade", fadeValueCurrent2);
			
			float fadeValueOriginal3 = m_Trs00_DaytimeFadeValue - m_Trs00_NightFadeValue;
			float fadeValueCurrent3 = m_Trs00_DaytimeFadeValue - ((timeCurrent / timeOriginal) * fadeValueOriginal3);
			m_Trs00.SetFloat("_LMFade", fadeValueCurrent3);
			
			float fadeValueOriginal4r = m_Trs01_ColorDaytime.r - m_Trs01_ColorNight.r;
			float fadeValueOriginal4g = m_Trs01_ColorDaytime.g - m_Trs01_ColorNight.g;
			float fadeValueOriginal4b = m_Trs01_ColorDaytime.b - m_Trs01_ColorNight.b;
			float fadeValueOriginal4a = m_Trs01_ColorDaytime.a - m_Trs01_ColorNight.a;
			
			Color fadeValueCurrent4 = new Color(
				m_Trs01_ColorDaytime.r - ((timeCurrent / timeOriginal) * fadeValueOriginal4r),
				m_Trs01_ColorDaytime.g - ((timeCurrent / timeOriginal) * fadeValueOriginal4g),
				m_Trs01_ColorDaytime.b - ((timeCurrent / timeOriginal) * fadeValueOriginal4b),
				m_Trs01_ColorDaytime.a - ((timeCurrent / timeOriginal) * fadeValueOriginal4a));
			m_Trs01.SetColor("_Color", fadeValueCurrent4);
			
			
			float fadeValueOriginal5r = m_Trs02_ColorDaytime.r - m_Trs02_ColorNight.r;
			float fadeValueOriginal5g = m_Trs02_ColorDaytime.g - m_Trs02_ColorNight.g;
			float fadeValueOriginal5b = m_Trs02_ColorDaytime.b - m_Trs02_ColorNight.b;
			float fadeValueOriginal5a = m_Trs02_ColorDaytime.a - m_Trs02_ColorNight.a;
			
			Color fadeValueCurrent5 = new Color(
				m_Trs02_ColorDaytime.r - ((timeCurrent / timeOriginal) * fadeValueOriginal5r),
				m_Trs02_ColorDaytime.g - ((timeCurrent / timeOriginal) * fadeValueOriginal5g),
				m_Trs02_ColorDaytime.b - ((timeCurrent / timeOriginal) * fadeValueOriginal5b),
				m_Trs02_ColorDaytime.a - ((timeCurrent / timeOriginal) * fadeValueOriginal5a));
			m_Trs02.SetColor("_Color", fadeValueCurrent5);
		}
		else if(currentSecond > m_NightStartTime)
		{
			// Night after NightStartTime continues into the night segment at the start of the next
			// cycle once the modulo wraps.
			m_Dif00.SetFloat("_LMFade", m_Dif00_NightFadeValue);
			m_Dif01.SetFloat("_LMFade", m_Dif01_NightFadeValue);
			m_Trs00.SetFloat("_LMFade", m_Trs00_NightFadeValue);
			m_Trs01.SetColor("_Color", m_Trs01_ColorNight);
			m_Trs02.SetColor("_Color", m_Trs02_ColorNight);
		}
		
		// Recorded even if no branch matched, so an unmatched second is not retried every frame.
		m_Second = currentSecond;
	}

	#endregion

	#region SingletonBase

	//
	// SingletonBase
	//
	
	/// <summary>
	/// 生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// Starts the materials from their daytime values before the first Update picks the real
		// phase.
		if(OptionContext.IsQualityHigh)
		{
			m_Dif00.SetFloat("_LMFade", m_Dif00_DaytimeFadeValue);
			m_Dif01.SetFloat("_LMFade", m_Dif01_DaytimeFadeValue);
			m_Trs00.SetFloat("_LMFade", m_Trs00_DaytimeFadeValue);
			m_Trs01.SetColor("_Color", m_Trs01_ColorDaytime);
			m_Trs02.SetColor("_Color", m_Trs02_ColorDaytime);
		}
		else
		{
			// Removes the controller, so Update never runs on lower quality and the materials are
			// left untouched.
			GameObject.Destroy(gameObject);
		}
	}

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Leaves the materials at their daytime values when the controller goes away, rather than
		// at whatever phase was last applied.
		if(OptionContext.IsQualityHigh)
		{
			m_Dif00.SetFloat("_LMFade", m_Dif00_DaytimeFadeValue);
			m_Dif01.SetFloat("_LMFade", m_Dif01_DaytimeFadeValue);
			m_Trs00.SetFloat("_LMFade", m_Trs00_DaytimeFadeValue);
			m_Trs01.SetColor("_Color", m_Trs01_ColorDaytime);
			m_Trs02.SetColor("_Color", m_Trs02_ColorDaytime);
		}
	}

	#endregion
}
