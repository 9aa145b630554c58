/*
 * Shows the time left until ReviveTime in a label, recomputed every frame from
 * TimeManager.CurrentTime and held at zero once passed, and forwards OK button clicks to
 * OKButtonDelegate when one is assigned.
 */
using System;
using UnityEngine;

public class SimNewsDialogCastleBroken : MonoBehaviour
{
	public long ReviveTime { get; set; }
	public Action OKButtonDelegate { get; set; }

	public UIEventListener m_EvtListener_BtnOK;
	public UILabel m_LabelTime;

	private void Awake()
	{
	}

	private void Start()
	{
		m_EvtListener_BtnOK.onClick += delegate (GameObject go)
		{
			if (OKButtonDelegate != null)
			{
				OKButtonDelegate();
			}
		};
	}

	private void Update()
	{
		long num = ReviveTime - TimeManager.CurrentTime;
		if (num < 0L)
		{
			num = 0L;
		}
		m_LabelTime.text = TimeUtil.Time2String(num, TimeUtil.TIME_TYPE.HHMMSS);
	}

	private void OnDestroy()
	{
	}
}
