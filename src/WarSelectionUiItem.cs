/*
 * Fills one war-selection list entry from one of three server records (a war schedule, a daily
 * battle or a quick match) through the matching Setup overload, and counts a remaining-time label
 * down once per second in Update. Each Setup first resets the join button's sprite, enables it and
 * points its click handler at a WarSelectionUi singleton method. It then shows the entry and fills
 * name, banner, sprites and labels only when the record is non-null. The daily and quick-match
 * overloads store a seconds value in m_CountDown, which Update decrements and rewrites in the
 * HHMMSS format until it reaches zero; the schedule overload never sets it.
 */
using UnityEngine;

public class WarSelectionUiItem : MonoBehaviour
{
	//==============
	//ENUM
	//==============
	// SprName 全国、限定
	private enum SprNameArea{ unknown = 0, img_space = 1, img_forest = 2, img_desart = 3, img_snow = 4, img_wild = 5, img_city = 6 };
	/// <summary>
	/// Member names double as sprite names: a daily_type number is turned into its name with
	/// Enum.GetName, e.g. 3 gives spr_wed.
	/// </summary>
	public enum SprDailyType{ none = 0, spr_mon = 1, spr_tue = 2, spr_wed = 3, spr_thu = 4, spr_fri = 5, spr_sat = 6, spr_sun = 7 }
	/// <summary>
	/// Read with the same daily_type number, and only for values 1 through 4, so 2 shows spr_zeon.
	/// </summary>
	public enum SprDailyNation{ none = 0, spr_efsf = 1, spr_zeon = 2, spr_omni = 3, spr_zaft = 4, none_fri = 5, none_sat = 6, none_sun = 7 }



	//==============
	//SERIALIZE FIELD
	//==============
	[SerializeField] UILabel WarName;
	[SerializeField] GameObject WarStatus;
	[SerializeField] UIEventListener BtnWarJoin;
	[SerializeField] UISprite SprWarJoin;
	[SerializeField] UITexture WarBanner;
	[SerializeField] UITexture EventBanner;
	[SerializeField] GameObject ObjBannerNormal;
	[SerializeField] GameObject ObjBannerEvent;

	/// <summary>
	/// Widgets filled by the daily and quick-match overloads, and the remaining-time label that
	/// Update rewrites.
	/// </summary>
	[SerializeField] DailyInfoClass DailyInfo;


	//==============
	//PROPERTY
	//==============
	private float m_Delta = 0f;
	/// <summary>
	/// Remaining seconds shown in DailyInfo.DailySurplus; set by the daily and quick-match Setup
	/// overloads and decremented in Update.
	/// </summary>
	private long m_CountDown = 0;



	//==============
	//MonoBehaviour methods
	//==============
	void Awake() {}
	void Start() {}
	void Update()
	{
		// Subtracting one second instead of resetting keeps the leftover fraction, so a 1.3 s
		// frame leaves 0.3 s toward the next tick; at most one tick happens per frame, so a 2.5 s
		// frame leaves 1.5 s and the next frame ticks again.
		m_Delta += Time.deltaTime;
		if( 1f <= m_Delta )
		{
			m_Delta -= 1f;
			// Counting stops at zero, and the label keeps the last value written.
			if( 0 < m_CountDown )
			{
				-- m_CountDown;
				DailyInfo.DailySurplus.text  = TimeUtil.Time2String( m_CountDown, TimeUtil.TIME_TYPE.HHMMSS );;
			}
		}
	}
	void OnDestroy() {}




	//==============
	//ORIGINAL METHODS
	//==============
	public void Setup( SSvWarSelectionBattleSchedule sche )
	{
		//ボタンスプライト初期化
		SprWarJoin.spriteName = "spr_entry";
		// Button setup runs before the null check, so a null schedule still leaves the button
		// enabled with a null parameter, while the object's active state is left as it was.
		BtnWarJoin.GetComponent<NGUIWidgetSwitch>().SetActive(true);
		// The schedule travels with the button as its parameter for the click handler.
		BtnWarJoin.parameter = sche;
		BtnWarJoin.onClick = SingletonBase< WarSelectionUi >.Instance.OnClickWarJoinButton;

		// 要素が存在していれば
		if( sche != null )
		{
			gameObject.SetActive(true);

			//----------
			// ボタンステート表示
			//----------
			if( sche.battle_type == 4 )
			{
				// Battle type 4 shows the server-given name; every other type builds a localized
				// area name from area_type and view_id.
				WarName.text = sche.name;
			}
			else
			{
				WarName.text = this.GetAreaName( sche.area_type, sche.view_id );
			}


			// Area type 1 picks the banner by view_id from WarSelectionUi.SprNameSpace, others by
			// map_type from SprNameArea; an undefined value makes Enum.GetName return null, which
			// concatenates to just ".png".
			string fileName = "";

			//国拠点の時
			if( sche.area_type == 1 )
			{
				fileName = System.Enum.GetName( typeof(WarSelectionUi.SprNameSpace), sche.view_id ) + ".png";
			}
			else
			{
				fileName = System.Enum.GetName( typeof(SprNameArea), sche.map_type ) + ".png";
			}

			// A non-empty pic_id overrides the computed banner: the event banner is loaded from
			// pic_id and the normal banner object is hidden, otherwise the reverse.
			if( 0 < sche.pic_id.Length )
			{
				TextureLoader.Set( EventBanner, TextureUtil.Path.WAR_EVENT_BANNER, sche.pic_id + ".png" );
				ObjBannerNormal.SetActive( false );
				ObjBannerEvent.SetActive( true );
			}
			else
			{
				TextureLoader.Set( WarBanner, TextureUtil.Path.WAR_BANNER, fileName );
				ObjBannerNormal.SetActive( true );
				ObjBannerEvent.SetActive( false );
			}




			// 表示したい部分
			// view_Stateごとにわけると綺麗よ
			switch( sche.view_state )
			{
				// 1: 申請できる
				case 1:
					// View states outside 1 to 5 keep the spr_entry sprite set at the top; state 4
					// shows spr_sortie only when is_entried is 1.
					SprWarJoin.spriteName = "spr_not_entry";
					break;
				
				// 2: 申請受付中
				// 3: 申請受付終了
				case 2:
				case 3:
					SprWarJoin.spriteName = "spr_entry";
					break;
				
				// 4: 戦争実行中
				case 4:
					if( sche.is_entried == 1 )
					{
						SprWarJoin.spriteName = "spr_sortie";
					}
					else
					{
						SprWarJoin.spriteName = "spr_entry";
					}
					break;
				
				// 5: 戦争画面終了したも一緒に申請できるやつ
				case 5:
					SprWarJoin.spriteName = "spr_sortie";
					break;
			}





			//----------
			// ステート アイコン
			//----------
			switch( sche.view_state )
			{
				// 5: 戦争中
				case 4:
				case 5:
					// States 4 and 5 share the war icon; view states outside 1 to 5 leave
					// WarStatus's active state and contents unchanged.
					WarStatus.SetActive( true );
					WarStatus.GetComponentInChildren<UILabel>().text  = Localization.instance.Get("WAR_SELECT_WAR_TIME_01");
					WarStatus.GetComponentInChildren<UISprite>().spriteName = "spr_war";
					break;

				// 2: 申請受付中
				// 3: 申請受付終了
				case 2:
					WarStatus.SetActive( true );
					WarStatus.GetComponentInChildren<UILabel>().text  = Localization.instance.Get("WAR_SELECT_WAR_TIME_02");
					WarStatus.GetComponentInChildren<UISprite>().spriteName = "spr_war_receipt";
					break;
				case 3:
					WarStatus.SetActive( true );
					WarStatus.GetComponentInChildren<UILabel>().text  = Localization.instance.Get("WAR_SELECT_WAR_TIME_02_END");
					WarStatus.GetComponentInChildren<UISprite>().spriteName = "spr_war_receipt";
					break;
				
				// 1: 申請できる
				// ステートアイコンを変更しない限りは(４の場合は非表示)
				case 1:
					//マップリンク中は通常表示
					if( sche.start_icon_id == 4 )
					{
						// start_icon_id 4 hides the status; 1 shows the 24-hour text with spr_war;
						// 2 and 3 each pick their own text key and share spr_war_entry.
						WarStatus.SetActive( false );
					}
					else
					{
						WarStatus.SetActive( true );
						if( sche.start_icon_id == 1 )
						{
							// 24時間限定戦は「24時間」表示してくだされ
							WarStatus.GetComponentInChildren<UILabel>().text  = Localization.instance.Get("WAR_SELECT_WAR_TIME_03_24H");
							WarStatus.GetComponentInChildren<UISprite>().spriteName = "spr_war";
						}
						else
						{
							string key = string.Empty;
							if( sche.start_icon_id == 2 )
							{
								key = "WAR_SELECT_WAR_TIME_03";
							}
							if( sche.start_icon_id == 3 )
							{
								key = "WAR_SELECT_WAR_TIME_04";
							}
							WarStatus.GetComponentInChildren<UILabel>().text  = Localization.instance.Get( key );
							WarStatus.GetComponentInChildren<UISprite>().spriteName = "spr_war_entry";
						}
					}
					break;
			}



		}
	}




	//----------
	// DAILY BATTLE
	//----------
	[System.Serializable]
	private class DailyInfoClass
	{
		/// <summary>
		/// Serializable so the inspector can assign all these widgets through the single DailyInfo
		/// field.
		/// </summary>
		public UILabel  DailyPoint;
		public UILabel  DailySurplus;
		public UISprite DailyType;
		public UISprite DailyItem;
		public UISprite DailyItemPanel;
		public UISprite DailyNation;
		public UISprite DailyNationPanel;
	}



	//----------
	// DAILY BATTLE
	//----------
	public void Setup( SSvWarSelectionDailyBattle sche )
	{
		// Every daily sprite is hidden first so that only those chosen below appear, even when
		// this item was filled before.
		DailyInfo.DailyType.gameObject.SetActive(false);
		DailyInfo.DailyItem.gameObject.SetActive(false);
		DailyInfo.DailyItemPanel.gameObject.SetActive(false);
		DailyInfo.DailyNation.gameObject.SetActive(false);
		DailyInfo.DailyNationPanel.gameObject.SetActive(false);
		BtnWarJoin.GetComponent<NGUIWidgetSwitch>().SetActive(true);
		// Unlike the schedule overload, no button parameter is set here.
		BtnWarJoin.onClick = SingletonBase< WarSelectionUi>.Instance.OnClickDailyBattle;
		SprWarJoin.spriteName = "spr_not_entry";

		// 要素が存在している場合には
		if( sche != null )
		{
			//表示させる
			gameObject.SetActive( true );

			//ボタンスプライト
			if( PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 1 )
			{
				// spr_sortie only when the player's current war has a nonzero battle_id and
				// battle_type 1.
				SprWarJoin.spriteName = "spr_sortie";
			}
			else
			{
				SprWarJoin.spriteName = "spr_entry";
			}

			// SprRibbon
			DailyInfo.DailyType.gameObject.SetActive(true);
			// daily_type becomes the ribbon sprite name through SprDailyType, e.g. 5 gives
			// spr_fri.
			DailyInfo.DailyType.spriteName = System.Enum.GetName( typeof(SprDailyType), sche.daily_type );

			// SprNation
			if( (int)SprDailyNation.spr_efsf <= sche.daily_type && sche.daily_type <= (int)SprDailyNation.spr_zaft )
			{
				// Only daily_type 1 to 4 shows a nation sprite, looked up in SprDailyNation by the
				// same number.
				DailyInfo.DailyNationPanel.gameObject.SetActive(true);
				DailyInfo.DailyNation.gameObject.SetActive(true);
				DailyInfo.DailyNation.spriteName = System.Enum.GetName( typeof(SprDailyNation), sche.daily_type );
			}

			// SprItem
			if( (int)SprDailyType.spr_mon <= sche.daily_type && sche.daily_type <= (int)SprDailyType.spr_fri )
			{
								// daily_type 1 to 5 shows an item sprite, spr_sigen for 5 and
								// spr_pl_ms for 1 to 4, so 6 and 7 show neither nation nor item.
								DailyInfo.DailyItemPanel.gameObject.SetActive(true);
				DailyInfo.DailyItem.gameObject.SetActive(true);
				DailyInfo.DailyItem.spriteName = sche.daily_type == (int)SprDailyType.spr_fri ? "spr_sigen" : "spr_pl_ms";
			}



			// 画像
			if( 0 < sche.pic_id.Length )
			{
				TextureLoader.Set( EventBanner, TextureUtil.Path.WAR_EVENT_BANNER, sche.pic_id + ".png" );
				ObjBannerNormal.SetActive( false );
				ObjBannerEvent.SetActive( true );
			}
			else
			{
				// The fallback banner uses map_type through SprNameArea, with no area_type branch
				// as in the schedule overload.
				TextureLoader.Set( WarBanner, TextureUtil.Path.WAR_BANNER, System.Enum.GetName( typeof(SprNameArea), sche.map_type ) + ".png" );
				ObjBannerNormal.SetActive( true );
				ObjBannerEvent.SetActive( false );
			}


			//残り時間
			m_CountDown = sche.daily_point_surplus_sec;
			// Written once here so the label is correct before Update's first one-second tick.
			DailyInfo.DailySurplus.text  = TimeUtil.Time2String( m_CountDown, TimeUtil.TIME_TYPE.HHMMSS );;

			//消費ポイント
			DailyInfo.DailyPoint.text  = Localization.instance.Get("WAR_SELECT_DAILY_POINT")
							.Replace( "[VALUE_01]", sche.daily_point.ToString() )
							.Replace( "[VALUE_02]", sche.daily_point_max.ToString() );
		}
	}



	//====================
	// 簡易マッチング
	//====================
	public void Setup( SSvWarSelectionBattleQuick sche )
	{
		// Same reset as the daily overload, but the click goes to OnClickBattleQuick and the
		// sortie check below uses battle_type 5.
		DailyInfo.DailyType.gameObject.SetActive(false);
		DailyInfo.DailyItem.gameObject.SetActive(false);
		DailyInfo.DailyItemPanel.gameObject.SetActive(false);
		DailyInfo.DailyNation.gameObject.SetActive(false);
		DailyInfo.DailyNationPanel.gameObject.SetActive(false);
		BtnWarJoin.GetComponent<NGUIWidgetSwitch>().SetActive(true);
		BtnWarJoin.onClick = SingletonBase< WarSelectionUi>.Instance.OnClickBattleQuick;
		SprWarJoin.spriteName = "spr_not_entry";

		// 要素が存在している場合には
		if( sche != null )
		{
			//表示させる
			gameObject.SetActive( true );

			//ボタンスプライト
			if( PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 5 )
			{
				SprWarJoin.spriteName = "spr_sortie";
			}
			else
			{
				SprWarJoin.spriteName = "spr_entry";
			}


			// リボン表示 
			DailyInfo.DailyType.gameObject.SetActive(true);


			// 画像
			TextureLoader.Set( EventBanner, TextureUtil.Path.WAR_EVENT_BANNER, sche.pic_id + ".png" );
			// The event banner is used unconditionally, even for an empty pic_id, and the ribbon
			// shown above keeps whatever sprite it already had.
			ObjBannerNormal.SetActive( false );
			ObjBannerEvent.SetActive( true );



			//残り時間
			m_CountDown = sche.daily_point_surplus_sec;
			// The countdown restarts from daily_point_surplus_sec, and Update counts down from
			// this value.
			DailyInfo.DailySurplus.text  = TimeUtil.Time2String( m_CountDown, TimeUtil.TIME_TYPE.HHMMSS );;

			//消費ポイント
			DailyInfo.DailyPoint.text  = Localization.instance.Get("WAR_SELECT_DAILY_POINT")
							.Replace( "[VALUE_01]", sche.daily_point.ToString() )
							.Replace( "[VALUE_02]", sche.daily_point_max.ToString() );

		}
	}




	//====================
	// エリア名を取得する
	//====================
	private string GetAreaName( int area_type, int view_id )
	{
		// Maps area_type 1 or 0 with view_id 1 to 9 to a localization key, e.g. area 0 with view 5
		// gives OTHER_ASIA; any other pair leaves the key empty.
		string key = string.Empty;

		// エリアが宇宙だったら
		if( area_type == 1 )
		{
			switch( view_id )
			{
				// ソロモン, A・バオア・クー, サイド３, 月, ユニウス7, ヘリオポリス, ルナ2, プラント, ジンドゥーエ
				case 1: key = "OTHER_SOLOMON";		break;
				case 2: key = "OTHER_A_BAOA_QU";	break;
				case 3: key = "OTHER_SIDE_3";		break;
				case 4: key = "OTHER_MOON";			break;
				case 5: key = "OTHER_UNIUS_7";		break;
				case 6: key = "OTHER_HELIOPOLIS";	break;
				case 7: key = "OTHER_LUNA_2";		break;
				case 8: key = "OTHER_PLANT";		break;
				case 9: key = "OTHER_YAKIN_DUE";	break;
			}
		}
		// エリアが地上だったら
		else if( area_type == 0 )
		{
			switch( view_id )
			{
				// 北極, 北アメリカ, 南アメリカ, オセアニア, アジア, ユーラシア, 中東, ヨーロッパ, アフリカ
				case 1: key = "OTHER_NORTH_POLE";				break;
				case 2: key = "OTHER_NORTH_AMERICA";			break;
				case 3: key = "OTHER_SOUTH_AMERICA";			break;
				case 4: key = "OTHER_OCEANIA";					break;
				case 5: key = "OTHER_ASIA";						break;
				case 6: key = "OTHER_EURASIA";					break;
				case 7: key = "OTHER_MIDDLE_EAST";				break;
				case 8: key = "OTHER_EUROPE";					break;
				case 9: key = "OTHER_AFRICA";					break;
			}
		}

		return Localization.instance.Get( key );
	}
}
