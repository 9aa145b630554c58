/*
 * Asks the player to confirm deploying or moving a fleet between two grids. The caller sets Mode,
 * the names, the ship data, both grids and the callbacks before Start runs. Start wires the
 * buttons, picks the title and message keys by Mode with the name inserted at the [COMMANDER_01]
 * token, and writes the travel time. FleetMoveSec recomputes the seconds from the grids and ship
 * data on each read, and Update redraws the arrival time every frame as the current server time
 * plus that duration.
 */
using UnityEngine;

/// <summary>
/// 汎用表示ダイアログ
/// </summary>
public class FieldmapDialogConfirmDeployFleet : MonoBehaviour
{
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UILabel m_Text_Title = null;
	public UILabel m_Text_Message = null;
	public UILabel m_Text_DeployTimespan = null;
	public UILabel m_Text_DeployTime = null;
	
	public enum MODE {
		DEPLOY,
		MOVE,
	}
	
	public MODE Mode {
		get;
		set;
	}
	
	public string fleetName {
		get;
		set;
	}

	public SSvBattleShipBaseData shipBaseData {
		get;
		set;
	}

	public FieldDef.Grid gridFrom {
		get;
		set;
	}
	
	public FieldDef.Grid gridTo {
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
	
	public int FleetMoveSec {
		get {
			return FieldUtil.FleetMoveSec(this.gridFrom, this.gridTo, this.shipBaseData);
		}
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
		
		// A null or empty fleetName falls back to the ship's name, so shipBaseData must be set in
		// that case.
		string name = !string.IsNullOrEmpty(this.fleetName) ? this.fleetName : this.shipBaseData.name;
		
		switch(this.Mode) {
		case global::FieldmapDialogConfirmDeployFleet.MODE.DEPLOY:
			m_Text_Title.text = Localization.instance.Get("BATTLEFIELD_WINDOW_CONFIRM_DEPLOY");
			m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_DEPLOY").Replace("[COMMANDER_01]", name);
			break;
			
		case global::FieldmapDialogConfirmDeployFleet.MODE.MOVE:
			m_Text_Title.text = Localization.instance.Get("BATTLEFIELD_WINDOW_CONFIRM_MOVE");
			m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_MOVE").Replace("[COMMANDER_01]", name);
			break;
		}

		// The timespan is written once, while the arrival time keeps advancing with the clock.
		m_Text_DeployTimespan.text = TimeUtil.Time2String(this.FleetMoveSec, TimeUtil.TIME_TYPE.HHMMSS);
		
		this.UpdateTimeText();
	}

	// Update is called once per frame
	private void Update()
	{
		this.UpdateTimeText();
	}

	private void UpdateTimeText() {
		System.DateTime arriveDate = TimeUtil.ServerTime2DateTime(TimeManager.CurrentTime + this.FleetMoveSec);
		m_Text_DeployTime.text = TimeUtil.Date2String(arriveDate, TimeUtil.DATE_TYPE.DATETIME_S);
	}
}
