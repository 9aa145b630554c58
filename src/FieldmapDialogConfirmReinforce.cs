/*
 * Asks the player to confirm a reinforcement, using a movement prediction that must be set in
 * UnitPredict before Start. Start wires the optional callbacks, shows the needed time, hides the
 * bonus label and picks a message with or without a penalty. Update rewrites the arrival date
 * every frame from the prediction, which itself does not change with the clock.
 */
using UnityEngine;

/// <summary>
/// 汎用表示ダイアログ
/// </summary>
public class FieldmapDialogConfirmReinforce : MonoBehaviour
{
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UILabel m_Text_Message = null;
	public UILabel m_Text_DeployTimespan = null;
	public UILabel m_Text_DeployTimespanBonus = null;
	public UILabel m_Text_DeployTime = null;

	public FieldDef.UnitMovePrediction UnitPredict {
		get;
		set;
	}

	public System.Action OKButtonCallback {
		get;
		set;
	}
	public System.Action CancelButtonCallback {
		get;
		set;
	}

	// Use this for initialization
	private void Start()
	{
		m_EventListener_BtnOK.onClick += (GameObject go) => {
			if(this.OKButtonCallback != null) {
				this.OKButtonCallback();
			}
		};

		m_EventListener_BtnCancel.onClick += (GameObject go) => {
			if(this.CancelButtonCallback != null) {
				this.CancelButtonCallback();
			}
		};

		m_Text_DeployTimespan.text = TimeUtil.Time2String(this.UnitPredict.needTm, TimeUtil.TIME_TYPE.HHMMSS);
		
		float speedUpPercent = FieldUtil.GetFleetMoveSpeedUpPercent();
		
		m_Text_DeployTimespanBonus.gameObject.SetActive(false);

		// Any positive penaltyRate uses the penalty text with the rate placed at [VALUE_01], e.g.
		// 20 shows as "20". Zero or a negative rate uses the plain text.
		if(this.UnitPredict.penaltyRate > 0) {
			m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_REINFORCE_PENALTY")
										.Replace("[VALUE_01]", this.UnitPredict.penaltyRate.ToString());
		}
		else {
			m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_REINFORCE");
		}
		
		this.UpdateTimeText();
	}

	// Update is called once per frame
	private void Update()
	{
		this.UpdateTimeText();
	}

	private void UpdateTimeText() {
		m_Text_DeployTime.text = TimeUtil.Date2String(this.UnitPredict.arriveDate, TimeUtil.DATE_TYPE.DATETIME_S);
	}
}
