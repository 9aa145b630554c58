/*
 * One fleet row in the move-fleet list: it shows the fleet's name, grid, icon and move state
 * toward TargetGrid. Clicks report the fleet and its ship master data to SelectButtonCallback. The
 * list's LoadItem sets the properties before Start, and Start builds the display once.
 */
using UnityEngine;

public class FieldmapDialogMoveFleetListItem : MonoBehaviour
{
		//-------------------------------------------------------------
		
		public UIEventListener m_EventListener_BtnSelect;
		
		public GameObject m_SprPlateOK;
		public GameObject m_SprPlateNG;
		public UILabel m_TextFleetName;
		public UILabel m_TextLocation;
		public UILabel m_TextDistance;
		public UITexture m_TexIconFleet;

		//-------------------------------------------------------------
		
		public FieldDef.Grid TargetGrid { get; set; }
		public FieldDef.Mapchip TargetLandInfo { get; set; }
		
		private FieldDef.Fleet m_fleetInfo = null;
		public FieldDef.Fleet fleetInfo {
			get { return m_fleetInfo; }
			// Setting the fleet also looks up its ship master data by fleet type; null clears that
			// data.
			set {
				m_fleetInfo = value;
				
				// 船舶情報
				if (m_fleetInfo != null)
				{
					shipBaseData = DataContext.GetBattleShipBaseData (m_fleetInfo.type);
				}
				else
				{
					shipBaseData = null;
				}
			}
		}
		
		private SSvBattleShipBaseData m_shipBaseData = null;
		public SSvBattleShipBaseData shipBaseData {
			get { return m_shipBaseData; }
			set { m_shipBaseData = value; }
		}
		
		private FieldDef.FLEET_MOVE_STATE m_state = FieldDef.FLEET_MOVE_STATE.NONE;
		public FieldDef.FLEET_MOVE_STATE State {
			// Computed lazily on first read from the fields at that moment, then cached. NONE
			// doubles as "not yet computed", so later changes to fleetInfo or TargetGrid do not
			// refresh it. A computed NONE is recalculated on every read.
			get {
				if (m_state == FieldDef.FLEET_MOVE_STATE.NONE)
				{
					m_state = FieldUtil.GetFleetMoveState(fleetInfo, TargetGrid, shipBaseData);
				}
				return m_state;
			}
		}
		
		public System.Action<FieldDef.Fleet, SSvBattleShipBaseData> SelectButtonCallback;

		//-------------------------------------------------------------
		
		private void Awake()
		{
		}
		
		private void Start()
		{
			m_EventListener_BtnSelect.onClick += delegate(GameObject go)
			{
				if (SelectButtonCallback != null)
				{
					SelectButtonCallback.Invoke(fleetInfo, shipBaseData);
				}
			};

			// 表示を設定
			SetUIState();
		}
		
		private void Update()
		{
			
		}
		
		private void OnDestroy()
		{
			
		}
	
		private void SetUIState()
		{
			// fleetInfo must be set before Start; this reads it with no null check.
			m_TextFleetName.text = fleetInfo.name;
			m_TextLocation.text = fleetInfo.grid.ToString ();
			TextureLoader.SetFullPath (m_TexIconFleet, FieldmapResources.TexturePath_Fleet (fleetInfo.type));
			// Only MOVE_OK shows a distance, with one decimal after the label: 12.345 gives
			// "12.3". Other listed states show a message, and unlisted states leave the text
			// unchanged.
			switch (State) {
			case FieldDef.FLEET_MOVE_STATE.MOVE_OK:
					float distance = fleetInfo.grid.GeometricalDistance (TargetGrid);
					m_TextDistance.text = string.Format("{0} {1:F1}", Localization.instance.Get ("BATTLEFIELD_LABEL_MOVE_SHIP_DISTANCE"), distance);
					break;
			case FieldDef.FLEET_MOVE_STATE.TOO_FAR:
					m_TextDistance.text = Localization.instance.Get ("BATTLEFIELD_LABEL_MOVE_SHIP_TOO_FAR");
					break;
			case FieldDef.FLEET_MOVE_STATE.MOVING:
					m_TextDistance.text = Localization.instance.Get ("BATTLEFIELD_LABEL_MOVE_SHIP_MOVING");
					break;
			case FieldDef.FLEET_MOVE_STATE.RETURNING:
					m_TextDistance.text = Localization.instance.Get ("BATTLEFIELD_LABEL_MOVE_SHIP_RETURNING");
					break;
			}
			// The OK plate is shown only for MOVE_OK; every other state shows the NG plate.
			if (State == FieldDef.FLEET_MOVE_STATE.MOVE_OK)
			{
				m_SprPlateOK.SetActive(true);
				m_SprPlateNG.SetActive(false);
			}
			else
			{
				m_SprPlateOK.SetActive(false);
				m_SprPlateNG.SetActive(true);
			}
		}
}
