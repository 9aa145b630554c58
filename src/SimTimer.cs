/*
 * Drives the war timer label from PlayerContext.warInfo and server time. Before battle_begin_dt it
 * counts down to the start, and after that it counts down to battle_fin_dt. The timer object is
 * shown only when battle_type is 5, and this is checked again whenever PlayerContext raises
 * warInfoUpdateDelegate or Reload is called.
 */
using System;
using UnityEngine;

public class SimTimer : MonoBehaviour
{
	public static System.Action onFinished;

	[SerializeField]
	private GameObject m_TimerObject;
	[SerializeField]
	private UILabel m_LabelEndOfWarTimer;
	[SerializeField]
	private UILabel m_LabelEndOfWar;

	private bool m_Playing;

	private void Awake()
	{
		PlayerContext.warInfoUpdateDelegate += OnUpdate;
	}

	private void Update()
	{
		TimeSpan t = TimeUtil.GetDateTime(PlayerContext.warInfo.battle_begin_dt, true) - TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime);
		long num = (long)t.TotalSeconds;
		if (num > 0)
		{
			m_LabelEndOfWar.text = Localization.Localize("MAIN_LABEL_START_OF_WAR");
			m_LabelEndOfWarTimer.text = TimeUtil.Time2String(num, TimeUtil.TIME_TYPE.MMSS);
		}
		else
		{
			m_LabelEndOfWar.text = Localization.Localize("MAIN_LABEL_END_OF_WAR");
			num = (long)(TimeUtil.GetDateTime(PlayerContext.warInfo.battle_fin_dt, true) - TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime)).TotalSeconds;
			if (num >= 0L)
			{
				m_Playing = true;
			}
			else
			{
				// m_Playing makes the static onFinished fire only on the first frame past the
				// finish time after a running frame, because it is cleared straight afterwards.
				if (m_Playing && onFinished != null)
				{
					onFinished();
				}
				num = 0L;
				m_Playing = false;
			}
			m_LabelEndOfWarTimer.text = TimeUtil.Time2String(num, TimeUtil.TIME_TYPE.MMSS);
		}
	}

	private void OnDestroy()
	{
		// The delegate is reached through the type name, so without this removal it would keep
		// calling OnUpdate on a destroyed object.
		PlayerContext.warInfoUpdateDelegate -= OnUpdate;
	}

	public void Reload()
	{
		OnUpdate();
	}

	private void OnUpdate()
	{
		if (PlayerContext.warInfo.battle_type == 5)
		{
			m_TimerObject.SetActive(true);
		}
		else
		{
			m_TimerObject.SetActive(false);
		}
	}
}
