/*
 * Displays one action result. Initialize fills labels, textures and a scrolling list, builds
 * Calculators for mobile suit and pilot experience, and draws their gauges at the starting values.
 * Once ExpGaugeUpdate is set, Update adds frame time to m_Time and redraws the gauges, so over one
 * second each runs from the before to the after experience, rolling through level brackets. List
 * rows are stacked downward by each row's collider height, and the draggable panel is reset on the
 * frame after they are built.
 */
using UnityEngine;
using System;

public class ActionResultView : MonoBehaviour {
	/// <summary>
	/// These fields are assigned on the prefab; Awake and Initialize use them without null checks.
	/// </summary>
	public UITexture m_OperatorImage;
	public UITexture m_MobileSuitIcon;
	public UITexture m_StageImage;
	public UILabel m_MobileSuitLevel;
	public UILabel m_PilotLevel;
	public UILabel m_SortieEnergy;

	public UILabel m_MissionOrderRank;
	public UILabel m_MissionPurpose;
	public UILabel m_GetPoint;
	public UILabel m_GetExp;

	public UILabel m_BasePoint;
	public UILabel m_TimePoint;
	public UILabel m_ExtraPoint;
	public UILabel m_KillNum;

	public UILabel m_MobileSuitExpLevel;
	public UILabel m_PilotExpLevel;

	public UISlider m_MobileSuitExpGauge;
	public UISlider m_PilotExpGauge;

	public GameObject m_MobileSuitLevelUp;
	public GameObject m_PilotLevelUp;
	public GameObject m_MissionSuccess;
	public GameObject m_MissionFailure;

	public UIDraggablePanel m_DraggablePanel;
	public Transform m_Root;

	/// <summary>
	/// Prefix for the list row prefabs; each row type appends its own name.
	/// </summary>
	private const string c_FilePath = "Assets/Resources/Prefabs/ActionUI/Result/";

	/// <summary>
	/// Maps a progress ratio to a level and gauge fill. It interpolates experience between a before
	/// and an after value and finds the level bracket that contains the result.
	/// </summary>
	private class Calculator {
		private int m_LevelMin;
		private int m_LevelMax;
		private int m_ExpMin;
		private int m_ExpMax;

		private SSvActExpData[] m_ExpDataList;

		public Calculator( int levelMin, int levelMax, int expMin, int expMax, SSvActExpData[] expDataList ) {
			m_LevelMin = levelMin;
			m_LevelMax = levelMax;
			m_ExpMin = expMin;
			m_ExpMax = expMax;

			m_ExpDataList = expDataList;
		}
		/// <summary>
		/// The ratio is clamped to 0..1 and exp is interpolated with truncation. For example,
		/// expMin 120, expMax 380 and ratio 0.5 give 250; if a bracket spans 200 to 300, the result
		/// is that bracket's level with slider 0.5.
		/// </summary>
		public void Calc( out int level, out float sliderValue, float ratio ) {
			level = 0;
			sliderValue = 0;

			ratio = Mathf.Clamp01( ratio );

			int exp = (int)( m_ExpMin + ratio * ( m_ExpMax - m_ExpMin ) );

			if ( exp < m_ExpMin ) {
				level = m_LevelMin;
				sliderValue = 1;
			} else if ( m_ExpMax < exp ) {
				level = m_LevelMax;
				sliderValue = 0;
			} else {
				// Brackets match inclusively at both ends, and Array.Find returns the first match
				// where two brackets share a boundary.
				SSvActExpData expData = Array.Find( m_ExpDataList, ( t ) => {
					return t.exp_from <= exp && exp <= t.exp_to;
				} );

				// If no bracket contains exp, the gauge shows the final level with an empty bar.
				if ( expData != null ) {
					level = expData.level;
					sliderValue = (float)( exp - expData.exp_from ) / (float)( expData.exp_to - expData.exp_from );
				} else {
					level = m_LevelMax;
					sliderValue = 0;
				}
			}
		}

		public int LevelMin {
			get { return m_LevelMin; }
		}
		public int LevelMax {
			get { return m_LevelMax; }
		}
	}
	/// <summary>
	/// Seconds since the gauge animation was enabled. It is passed to Calc as the ratio, so the
	/// animation completes after one second and larger values clamp to 1.
	/// </summary>
	private float m_Time;
	private Calculator m_MobileSuitCalculator;
	private Calculator m_PilotCalculator;

	/// <summary>
	/// Set through ExpGaugeUpdate once the award effects close or the tutorial skit ends; until
	/// then the gauges stay at the before values drawn in Initialize.
	/// </summary>
	private bool m_ExpGaugeUpdate;

	public bool ExpGaugeUpdate { set { m_ExpGaugeUpdate = value; } }

	/// <summary>
	/// Set at the end of Initialize so the draggable panel is reset on the next Update, after the
	/// rows exist.
	/// </summary>
	private bool m_Reset;

	/// <summary>
	/// Gauges start empty and every result and level up marker starts hidden; Initialize then shows
	/// exactly one of success or failure.
	/// </summary>
	private void Awake() {
		m_MobileSuitExpGauge.sliderValue = 0;
		m_PilotExpGauge.sliderValue = 0;
		m_MissionSuccess.SetActive( false );
		m_MissionFailure.SetActive( false );
		m_MobileSuitLevelUp.SetActive( false );
		m_PilotLevelUp.SetActive( false );
	}
	private void Update() {
		if ( m_Reset ) {
			m_Reset = false;

			m_DraggablePanel.ResetPosition();
		}

		if ( m_ExpGaugeUpdate ) {
			m_Time += Time.deltaTime;

			updateExpGauge();
		}
	}

	/// <summary>
	/// Every array passed to createListItem must be non-null because Length is read directly;
	/// event_info may be null. Rows appear in this order: header, event, items, suit skill level
	/// ups, new suit skills, pilot skill level ups, new pilot skills, then suit, pilot and
	/// supporter cards.
	/// </summary>
	public void Initialize( SSvActResult result, UIEventListener.VoidDelegate onClickListItem ) {
		ActionDataModel.MissionData missionData = new ActionDataModel.MissionData( result.mission, null );

		m_SortieEnergy.text = Localization.Localize( "ACT_ROOM_SORTIE_ENERGY_VALUE" ).Replace( "[VALUE_01]", result.ticket_free.ToString() ).Replace( "[VALUE_02]", result.ticket_cp.ToString() );
		if ( missionData.IsEvent ) {
			m_MissionOrderRank.text = Localization.Localize( "ACT_ROOM_DIRECTIVE_EVENT" ).Replace( "[VALUE_01]", missionData.Rank.ToString() );
		} else {
			m_MissionOrderRank.text = Localization.Localize( "ACT_ROOM_DIRECTIVE_RANK" ).Replace( "[VALUE_01]", missionData.Rank.ToString() );
		}
		m_MissionPurpose.text = missionData.VictoryConditions;
		// Point gain is after minus before. The experience label shows the larger of the pilot and
		// mobile suit gains, not their sum.
		m_GetPoint.text = ( result.action_point_after - result.action_point_before ).ToString();
		m_GetExp.text = Mathf.Max( result.pilot_exp_after - result.pilot_exp_before, result.ms_exp_after - result.ms_exp_before ).ToString(); ;

		m_BasePoint.text = result.base_point.ToString();
		m_TimePoint.text = result.time_point.ToString();
		// Kill, combo and cost points are summed into one extra figure.
		m_ExtraPoint.text = ( result.kill_point + result.combo_point + result.cost_point ).ToString();
		m_KillNum.text = result.kill_num.ToString();

		m_MobileSuitCalculator = new Calculator( result.ms_level_before, result.ms_level_after, result.ms_exp_before, result.ms_exp_after, result.ms_exp_list );
		m_PilotCalculator = new Calculator( result.pilot_level_before,result.pilot_level_after, result.pilot_exp_before, result.pilot_exp_after, result.pilot_exp_list );

		// With m_Time at 0, this draws the before level and fill immediately.
		updateExpGauge();

		if ( result.mission_result == 0 ) {
			m_MissionFailure.SetActive( true );
		} else {
			m_MissionSuccess.SetActive( true );
		}

		// Ids are zero-padded into file names, so ms_id 42 becomes ac_s_0000042.png; the stage id
		// is padded to two digits.
		string msFileName = "ac_s_" + string.Format( "{0:0000000}", result.ms_id ) + ".png";
		string opFileName = "op9" + string.Format( "{0:00000000}", result.operator_id ) + ".png";
		string stageFileName = "map_result_" + string.Format( "{0:00}", missionData.StageId ) + ".png";

		TextureLoader.Set( m_MobileSuitIcon, TextureUtil.Path.ACTION_MS_S, msFileName );
		TextureLoader.Set( m_OperatorImage, TextureUtil.Path.ACTION_OP, opFileName );
		TextureLoader.Set( m_StageImage, TextureUtil.Path.ACTION_MAP_RESULT, stageFileName );

		// index names rows listitem_0, listitem_1 and so on, and offset is the running downward
		// distance; every row builder takes both by reference.
		int index = 0;
		float offset = 0;

		Func<string, int, string> _getListName = ( name, num ) => {
			return Localization.Localize( "ACT_ROOM_ITEM_LIST" ).Replace( "[NAME_01]", name ).Replace( "[VALUE_01]", num.ToString() );
		};

		Func<string, int, int, string> _getLevelUpSkillName = ( name, level_before, level_after ) => {
			return Localization.Localize( "ACT_ROOM_SKILL_LEVELUP_LIST" ).Replace( "[NAME_01]", name ).Replace( "[VALUE_01]", level_before.ToString() ).Replace( "[VALUE_02]", level_after.ToString() );
		};

		Func<string,int, string> _getEarnSkillName = ( name, level ) => {
			return Localization.Localize( "ACT_ROOM_SKILL_EARN_LIST" ).Replace( "[NAME_01]", name ).Replace( "[VALUE_01]", level.ToString() );
		};

		createListItemTop( ref index, ref offset, !( result.mission_result == 0 ) );
		createListItem( ref index, ref offset, result.event_info );
		createListItem( ref index, ref offset, result.item_list, Localization.Localize( "ACT_ROOM_EARN_ITEM" ), ( t ) => {
			return _getListName( t.name, t.num );
		} );
		createListItem( ref index, ref offset, result.ms_level_up_skill_list, Localization.Localize( "ACT_ROOM_SKILL_LEVELUP" ), ( t ) => {
			return _getLevelUpSkillName( t.name, t.level_before, t.level_after );
		} );
		createListItem( ref index, ref offset, result.ms_new_skill_list, Localization.Localize( "ACT_ROOM_SKILL_EARN" ), ( t ) => {
			return _getEarnSkillName( t.name, t.level );
		} );
		createListItem( ref index, ref offset, result.pilot_level_up_skill_list, Localization.Localize( "ACT_ROOM_SKILL_LEVELUP" ), ( t ) => {
			return _getLevelUpSkillName( t.name, t.level_before, t.level_after );
		} );
		createListItem( ref index, ref offset, result.pilot_new_skill_list, Localization.Localize( "ACT_ROOM_SKILL_EARN" ), ( t ) => {
			return _getEarnSkillName( t.name, t.level );
		} );
		createListItem( ref index, ref offset, result.ms_list, Localization.Localize( "ACT_ROOM_EARN_MS_CARD" ), ( t, i ) => {
			return new ActionResultCardInfo( t, result.ms_list, i );
		}, onClickListItem );
		createListItem( ref index, ref offset, result.pilot_list, Localization.Localize( "ACT_ROOM_EARN_PILOT_CARD" ), ( t, i ) => {
			return new ActionResultCardInfo( t, result.pilot_list, i );
		}, onClickListItem );
		createListItem( ref index, ref offset, result.supporter_list, Localization.Localize( "ACT_ROOM_EARN_CAPTAIN_CARD" ), ( t, i ) => {
			return new ActionResultCardInfo( t, result.supporter_list, i );
		}, onClickListItem );

		m_Reset = true;
	}

	/// <summary>
	/// Does nothing until Initialize has built both calculators. Both read the same m_Time, so the
	/// gauges finish together, and a level up marker appears once the shown level exceeds the
	/// before level.
	/// </summary>
	private void updateExpGauge() {
		if ( m_MobileSuitCalculator != null && m_PilotCalculator != null ) {
			string text = Localization.Localize( "ACT_ROOM_LV" );

			int level = 0;
			float slider = 0;

			m_MobileSuitCalculator.Calc( out level, out slider, m_Time );

			string msText = text.Replace( "[VALUE_01]", level.ToString() );

			m_MobileSuitLevel.text = msText;
			m_MobileSuitExpLevel.text = msText;

			m_MobileSuitExpGauge.sliderValue = slider;

			m_MobileSuitLevelUp.SetActive( m_MobileSuitCalculator.LevelMin < level );

			m_PilotCalculator.Calc( out level, out slider, m_Time );

			string pileText = text.Replace( "[VALUE_01]", level.ToString() );

			m_PilotLevel.text = pileText;
			m_PilotExpLevel.text = pileText;

			m_PilotExpGauge.sliderValue = slider;

			m_PilotLevelUp.SetActive( m_PilotCalculator.LevelMin < level );
		}
	}

	/// <summary>
	/// First row: the mission success or failure heading.
	/// </summary>
	private void createListItemTop( ref int index, ref float offset, bool missionSuccess ) {
		GameObject go = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_top", m_Root, "listitem_" + index );

		string top = Localization.Localize( missionSuccess ? "ACT_ROOM_MISSION_SUCCESS" : "ACT_ROOM_MISSION_FAILURE" );

		setupListItem( ref index, ref offset, top, go );
	}
	/// <summary>
	/// Builds the event block only when eventInfo is set. It adds a title, the points gained with
	/// the new total, one row per prize, and the points still needed when point_next is positive:
	/// point_next 500 and point_after 320 show 180.
	/// </summary>
	private void createListItem( ref int index, ref float offset, SSvActEventInfoData eventInfo ) {
		if ( eventInfo != null ) {
			GameObject goEvent = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_title", m_Root, "listitem_" + index );

			setupListItem( ref index, ref offset, Localization.Localize( "ACT_ROOM_EVENT_INFO" ), goEvent );

			GameObject goPoint = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_prize", m_Root, "listitem_" + index );

			string textPoint = Localization.Localize( "ACT_ROOM_EVENT_POINT_GET_TOTAL" ).Replace( "[VALUE_01]", ( eventInfo.point_after - eventInfo.point_before ).ToString() ).Replace( "[VALUE_02]", eventInfo.point_after.ToString() );

			setupListItem( ref index, ref offset, textPoint, goPoint );

			if ( eventInfo.prize_list != null ) {
				for ( int i = 0, cnt = eventInfo.prize_list.Length; i < cnt; ++i ) {
					GameObject goPrize = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_prize", m_Root, "listitem_" + index );

					SSvActEventPrizeData data = eventInfo.prize_list[ i ];

					string tmpName;
					// The count is appended only when there are two or more of a prize.
					if ( data.num >= 2 ) {
						tmpName = Localization.Localize( "ACT_ROOM_ITEM_LIST" ).Replace( "[NAME_01]", data.name ).Replace( "[VALUE_01]", data.num.ToString() );
					} else {
						tmpName = data.name;
					}

					string textPrize = Localization.Localize( "ACT_ROOM_EVENT_PRIZE_NAME" ).Replace( "[VALUE_01]", data.point.ToString() ).Replace( "[NAME_01]", tmpName );

					setupListItem( ref index, ref offset, textPrize, goPrize );
				}
			}

			if ( eventInfo.point_next > 0 ) {
				GameObject goNext = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_prize", m_Root, "listitem_" + index );

				string textNext = Localization.Localize( "ACT_ROOM_EVENT_POINT_NEXT" ).Replace( "[VALUE_01]", ( eventInfo.point_next - eventInfo.point_after ).ToString() );

				setupListItem( ref index, ref offset, textNext, goNext );
			}
		}
	}
	/// <summary>
	/// Adds a title, then one text row per element; an empty array adds nothing, not even the
	/// title.
	/// </summary>
	private void createListItem<Type>( ref int index, ref float offset, Type[] array, String title, Func<Type, String> getText ) where Type : class {
		if ( array.Length > 0 ) {
			GameObject goTitle = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_title", m_Root, "listitem_" + index );

			setupListItem( ref index, ref offset, title, goTitle );

			for ( int i = 0, cnt = array.Length; i < cnt; ++i ) {
				GameObject goItem = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_prize", m_Root, "listitem_" + index );

				String text = getText( array[ i ] );

				setupListItem( ref index, ref offset, text, goItem );
			}
		}
	}
	/// <summary>
	/// Works like the text version, but each element's position i goes into its card info and the
	/// click handler is attached to the row.
	/// </summary>
	private void createListItem<Type>( ref int index, ref float offset, Type[] array, String title, Func<Type, int, ActionResultCardInfo > getCardInfo, UIEventListener.VoidDelegate onClickListItem ) where Type : class {
		if ( array.Length > 0 ) {
			GameObject goTitle = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_title", m_Root, "listitem_" + index );

			setupListItem( ref index, ref offset, title, goTitle );

			for ( int i = 0, cnt = array.Length; i < cnt; ++i ) {
				GameObject goCard = SystemFunction.Instantiate( c_FilePath + "scroll_list_item_prize_card", m_Root, "listitem_" + index );
				
				setupListItem( ref index, ref offset, getCardInfo( array[ i ], i ), goCard, onClickListItem );
			}
		}
	}

	private void setupListItem( ref int index, ref float offset, String text, GameObject go ) {
		ActionResultListItem listItem = go.GetComponent< ActionResultListItem >();

		listItem.Initialize( text );

		setupListItemPost( ref index, ref offset, go );
	}
	/// <summary>
	/// The card info is handed to the row so a click can reach it through onClickListItem in
	/// ActionResultMain.
	/// </summary>
	private void setupListItem( ref int index, ref float offset, ActionResultCardInfo cardInfo, GameObject go, UIEventListener.VoidDelegate onClickListItem ) {
		ActionResultListItem listItem = go.GetComponent<ActionResultListItem>();

		listItem.Initialize( cardInfo.Text, cardInfo.Path, cardInfo.Type, cardInfo.Id, cardInfo, onClickListItem );

		setupListItemPost( ref index, ref offset, go );
	}
	/// <summary>
	/// Places the row at y = -offset, then advances index and grows offset by the row's BoxCollider
	/// height. For example, heights 40 then 30 place rows at 0 and -40, leaving offset at 70. The
	/// row prefab's root needs a BoxCollider for this cast.
	/// </summary>
	private void setupListItemPost( ref int index, ref float offset, GameObject go ) {
		go.transform.localPosition = new Vector3( 0, -offset, 0 );

		BoxCollider col = (BoxCollider)go.collider;

		index++;

		offset += col.size.y ;
	}
}
