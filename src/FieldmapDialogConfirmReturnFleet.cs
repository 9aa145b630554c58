/*
 * Asks the player to confirm sending a fleet back from one grid to another. Properties are set
 * before Start, which wires the optional callbacks and writes the return message, with the fleet
 * or ship name at [COMMANDER_01], plus the travel time from FleetMoveSec. Update then recomputes
 * the return time every frame as the current server time plus the travel seconds, so the shown
 * time advances while the dialog is open.
 */
using UnityEngine;

/// <summary>
/// 汎用表示ダイアログ
/// </summary>
public class FieldmapDialogConfirmReturnFleet : MonoBehaviour
{
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UILabel m_Text_Message = null;
	public UILabel m_Text_ReturnTimespan = null;
	public UILabel m_Text_ReturnTime = null;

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

		string name = !string.IsNullOrEmpty(this.fleetName) ? this.fleetName : this.shipBaseData.name;
		m_Text_Message.text = Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_RETURN").Replace("[COMMANDER_01]", name);
		m_Text_ReturnTimespan.text = TimeUtil.Time2String(this.FleetMoveSec, TimeUtil.TIME_TYPE.HHMMSS);
		
		this.UpdateTimeText();
	}

	// Update is called once per frame
	private void Update()
	{
		this.UpdateTimeText();
	}

	private void UpdateTimeText() {
		// FleetMoveSec is recomputed on every frame. For example, a server time T and a
		// 3600-second trip show T plus one hour, after conversion by ServerTime2DateTime.
		System.DateTime arriveDate = TimeUtil.ServerTime2DateTime(TimeManager.CurrentTime + this.FleetMoveSec);
		m_Text_ReturnTime.text = TimeUtil.Date2String(arriveDate, TimeUtil.DATE_TYPE.DATETIME_S);
	}
}
