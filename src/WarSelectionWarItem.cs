/*
 * Shows one war area card from a SSvWarSelectionBattleArea record: title, area texture, two or
 * four nation icons and a select button whose look and action depend on view_state. Setup stores
 * the record and view state, and Update then turns the select widget on or off each frame
 * depending on whether the WarSelectionUi singleton reports scrolling. View state 0 wires the
 * button to open the report scene, 1 grays it out, and any other value opens the level-selection
 * window for the schedule.
 */
using UnityEngine;

public class WarSelectionWarItem : MonoBehaviour {
	/// <summary>
	/// Prefix joined with GetNationName, e.g. nation 1020 gives spr_small_zeon; an unknown id gives
	/// the bare prefix.
	/// </summary>
	private const string c_SprSmall = "spr_small_";

	//==============
	//ENUM
	//==============
	//拠点画像 全国
	private enum TexNameGround{ unknown = 0, img_select_earth_01, img_select_earth_02, img_select_earth_03, img_select_earth_04, img_select_earth_05, img_select_earth_06, img_select_earth_07, img_select_earth_08, img_select_earth_09 }
	//拠点画像　限定
	private enum TexNameSpace{ unknown = 0, img_select_solomone, img_select_abaoaqoo, img_select_side_three, img_select_moon, img_select_juniu_s_seven, img_select_heliopolis, img_select_lonetwo, img_select_plant, img_select_mendel }




	//==============
	//SERIALIZE FIELD
	//==============
	[SerializeField] GameObject m_PanelOn;
	[SerializeField] GameObject m_PanelOff;

	[SerializeField] UILabel  m_TxtTitle;
	[SerializeField] UITexture m_TexArea;

	[SerializeField] GameObject m_ObjType2;
	[SerializeField] GameObject m_ObjType4;
	[SerializeField] UISprite[] m_SprNation2;
	[SerializeField] UISprite[] m_SprNation4;


	[SerializeField] UIEventListener     m_BtnSelect;
	[SerializeField] NGUIWidgetSwitch    m_WidgetSelect;
	[SerializeField] UISprite            m_SprButton;
	[SerializeField] UISprite	         m_SprLabel;

	//==============
	//PROPERTY
	//==============
	private SSvWarSelectionBattleArea m_Schedule;
	/// <summary>
	/// Stored even when the record is null, and read by Update.
	/// </summary>
	private int m_ViewState;



	//==============
	//MonoBehaviour methods
	//==============
	void Update()
	{
		// The widget follows scrolling in every case except view state 0 with report_sche_id 0,
		// where Setup disabled the button and Update leaves it disabled.
		if( m_Schedule != null )
		{
			// Arena か普通
			if( m_Schedule.report_sche_id != 0 && m_ViewState == 0 )
			{
				m_WidgetSelect.SetActive( !SingletonBase<WarSelectionUi>.Instance.onScrolling );
			}
			// 地図touch update
			else  if( m_ViewState != 0 )
			{
				m_WidgetSelect.SetActive( !SingletonBase<WarSelectionUi>.Instance.onScrolling );
			}
		}
		else
		{
			m_WidgetSelect.SetActive( !SingletonBase<WarSelectionUi>.Instance.onScrolling );
		}
	}



	//==============
	//ORIGINAL METHODS
	//==============


	//--------------------
	//---　WarSelectionWarItem initialize
	//--------------------
	public void Setup( SSvWarSelectionBattleArea sche, int day_id, int view_state )
	{
		// m_Schedule is only assigned for a non-null record, so after a null record Update keeps
		// toggling the widget.
		m_ViewState = view_state;
		// 要素がなかったら
		if( sche == null )
		{
			m_PanelOff.SetActive( true );
		}
		// 要素があった！
		else
		{
			//--------------------
			//--- レポートボタン用
			//--------------------
			m_Schedule = sche;


			//--------------------
			//--- 拠点画像
			//--------------------
			m_PanelOn.SetActive( true );

			// タイトル
			m_TxtTitle.text = sche.area_name;

			// 拠点画像はarea_typeごとにわけることができます。 0:地上 1:宇宙
			string fileName = "";

			// バナー差し込みした場合は pic_id をそのままファイル名として使う
			if( 0 < sche.pic_id.Length )
			{
				// pic_id is used as given; otherwise area_type 0 or 1 picks the enum by view_id,
				// e.g. ground view 3 gives img_select_earth_03, and other area types leave the
				// name empty.
				fileName = sche.pic_id;
			}
			else
			{
				// 地上
				if( sche.area_type == 0 )
				{
					fileName = System.Enum.GetName( typeof(TexNameGround), sche.view_id );
				}

				//宇宙
				if( sche.area_type == 1 )
				{
					fileName = System.Enum.GetName( typeof(TexNameSpace), sche.view_id );
				}
			}


			// 【必要です】画像外部からよみとる
			TextureLoader.Set( m_TexArea, TextureUtil.Path.WAR_AREA_IMAGE, fileName + ".png" );






			//--------------------
			//---　出撃状態
			//--------------------

			//nation_list.Lengthが　２　or　４
			if( sche.nation_list.Length == 4 )
			{
				// Any length other than 4 is treated as two entries, reading only indices 0 and 1.
				m_ObjType4.SetActive( true );
				m_ObjType2.SetActive( false );

				for( int i = 0; i < 4; ++ i )
				{
					m_SprNation4[i].spriteName = c_SprSmall + GetNationName( sche.nation_list[i] );
				}
			}
			else
			{
				//左から
				m_ObjType2.SetActive( true );
				m_ObjType4.SetActive( false );

				// Index order for the two slots; e.g. list {1010, 1020} with player nation 1020
				// swaps to {1,0}, so zeon shows left and efsf right.
				int[] id = new int[] {0,1};
				// 自陣が左に来るように
				if( sche.nation_list[1] == PlayerContext.nationID )
				{
					id = new int[] {1,0};
				}

				// 自陣が前に来るように
				for( int i = 0; i < 2; ++ i )
				{
					m_SprNation2[i].spriteName = c_SprSmall + GetNationName( sche.nation_list[id[i]] );
				}
			}




			//--------------------
			//--- デイリーか拠点画像か
			//--------------------
			switch( view_state )
			{
				//  ニュースタンバイモードはこっち
				case 0:

					//セット
					m_SprButton.spriteName = "btn_war_blue";
					m_SprLabel.spriteName = "spr_irabel_report";

					// レポートがない場合はボタンを無効にする
					if( sche.report_sche_id == 0 )
					{
						// With no report the button widget is disabled, and Update keeps it that
						// way.
						m_BtnSelect.GetComponent<NGUIWidgetSwitch>().SetActive(false);
					}
					else
					{
						// ぶち込まれたレポート画面に遷移
						m_BtnSelect.onClick = delegate(GameObject go)
						{
							//多重送信用
							SystemFunction.DisableEvents( gameObject, true );

							// The report scene receives the captured report_sche_id as a named
							// parameter.
							SceneManager.ChangeScene( "report", SceneManager.Type.Object, true, 
								new System.Collections.Generic.KeyValuePair<string, object>( "report_sche_id", sche.report_sche_id ) 
							);
						};
					}
					break;
				
				// グレー表示
				case 1:
					//セット
					m_SprButton.spriteName = "btn_war_gray";
					// The gray state disables the UIButton, though Update still toggles the widget
					// switch with scrolling because view state 1 is nonzero.
					m_SprLabel.spriteName = "spr_irabel_not_entry";

					//効かなくする
					m_BtnSelect.GetComponent<UIButton>().isEnabled = false;
					break;
				
				// CREATEモードはこっち！ですよね～！
				// それ以外はすべてアクティブにしたボタン
				// ここに地図拠点を紐づけちゃいましょう
				default:
					//セット
					m_SprButton.spriteName = "btn_war_blue";
					// Every view state other than 0 and 1 lands here; the click passes the
					// captured schedule_id and day_id, with null as the third argument.
					m_SprLabel.spriteName = "spr_irabel_entry";

					// シフトしたら領域選択画面にいこう
					m_BtnSelect.onClick = delegate(GameObject go)
					{
						// この戦場へ参戦状況確認
						WarSelectionLevelSelectWindow.Create( sche.schedule_id, day_id, null );
					};
					break;
			}

		}
	}



	//====================
	// 国番号を国篇名にしてリターンするだけ
	//====================
	private string GetNationName( int nation_id )
	{
		// Maps the four known nation ids to the short names used in sprite names; any other id
		// returns an empty string.
		switch( nation_id )
		{
		case 1010:
			return "efsf";			
		case 1020:
			return "zeon";			
		case 1030:
			return "omni";			
		case 1040:
			return "zaft";
		default:
			return string.Empty;
		}
	}



}
