/*
 * Shows one practice entry on the colosseum selection grid and starts that practice when tapped.
 * Setup takes the entry for the first checked tab checkbox (Exam, Land, then Base), using the data
 * model's page for that tab and this item's slot. It then fills the labels, the clear mark and the
 * field sprite, and keeps the confirm-window text. A tap runs ExamSortie, which checks the
 * connection, the rank and the remaining sorties. On the Exam tab it then opens the operator
 * confirm dialog; on the other tabs it goes straight to the unit_compose scene with the practice
 * id and the current tab and page.
 */
using UnityEngine;
using System.Collections.Generic;


//=================================================================================
// 闘技場の試練の問題表示

public class ColosseumExamItemView : MonoBehaviour {
	[SerializeField] private UIEventListener m_EventConfirm = default;
	 [SerializeField] private UISprite m_SprClear = default;
	[SerializeField] private UISprite m_SprField = default;
	
	[SerializeField] private UILabel m_LblExamName = default;
	[SerializeField] private UILabel m_LblGrade = default;
	[SerializeField] private UILabel m_LblInfo = default;


	/// <summary>
	/// Set in Setup, which is also where the click handler is attached, so ExamSortie can only run
	/// after the controller, and through it the data model and view, are known.
	/// </summary>
	private ColosseumExamSelectController m_Controller;
	public int Index{ get; private set; }
	/// <summary>
	/// Copy of the entry's need_rank; ExamSortie compares the data model's Rank against it, and a
	/// lower rank blocks the sortie.
	/// </summary>
	private int m_NeedGrade;		
	
	private string m_WindowTitle;
	private string m_WindowMessage;
	
	private readonly string SPRITE_PREFIX_NAME = "spr_colosseum_";	// スプライト名の接頭語
	private readonly string SPRITE_FIELD_NAME = "fieldimg_";// フィールド画像名
	
	/// <summary>
	/// Replaced in Setup by the entry for the checked tab; if no tab checkbox is checked it stays
	/// this empty instance.
	/// </summary>
	private SSvEventArenaPracticeListItem practiceInfo = new SSvEventArenaPracticeListItem();
  	public void Setup( ColosseumExamSelectController controller, int index ){
		Index = index;
		m_Controller = controller;
		if( controller.View.CkbExam.isChecked ){
			// Entries are laid out nine per page, so the list position is (page - 1) * 9 + slot;
			// on page 2, slot 3 reads element 12. The 9 matches
			// ColosseumExamSelectController.PAGE_NUM.
			practiceInfo = m_Controller.DataModel.ExamInfo[(m_Controller.DataModel.ExamPage - 1) * 9 + index];
			m_NeedGrade = practiceInfo.need_rank;
			LoadExamTexture(practiceInfo.pic_id);
		}else if( controller.View.CkbLand.isChecked ){
			practiceInfo = m_Controller.DataModel.LandInfo[(m_Controller.DataModel.LandPage - 1) * 9 + index];
			m_NeedGrade = practiceInfo.need_rank;
			LoadLandTexture( practiceInfo.pic_id );
		}else if( controller.View.CkbBase.isChecked ){
			practiceInfo = m_Controller.DataModel.BaseInfo[(m_Controller.DataModel.BasePage - 1) * 9 + index];
			m_NeedGrade = practiceInfo.need_rank;
			LoadBaseTexture( practiceInfo.pic_id );
		}
		m_LblExamName.text = practiceInfo.name;
		// The grade text is a localization key built from need_rank, e.g. rank 3 looks up
		// COLOSSEUM_LABEL_PRACTICE_RANK_3.
		m_LblGrade.text = Localization.Localize("COLOSSEUM_LABEL_PRACTICE_RANK_"+ practiceInfo.need_rank);		 
		m_LblInfo.text = practiceInfo.info;
		// The clear mark shows only when flag_win equals 1; any other value hides it, which also
		// resets an item that is set up again.
		if( practiceInfo.flag_win == 1){
			m_SprClear.gameObject.SetActive( true );
		}else{
			m_SprClear.gameObject.SetActive( false );
		}
		
		m_WindowTitle = practiceInfo.window_title;
		m_WindowMessage = practiceInfo.window_info;
		
		// Assigning rather than adding the handler means a second Setup replaces the earlier tap
		// action instead of stacking another one.
		m_EventConfirm.onClick = (GameObject go) => {ExamSortie();};
  	}
	public void LoadLandTexture( string name ){
		LoadFieldTexture( ColosseumExamSelectController.ExamType.Land, name );
	}
	public void LoadBaseTexture( string name ){
		LoadFieldTexture( ColosseumExamSelectController.ExamType.Base, name );
	}
	public void LoadExamTexture( string name ){
		LoadFieldTexture( ColosseumExamSelectController.ExamType.Exam, name );
	}

	// フィールド画像をロード
	private void LoadFieldTexture( ColosseumExamSelectController.ExamType type, string name = "" ) {
		switch (type) {
		case ColosseumExamSelectController.ExamType.Land:
		case ColosseumExamSelectController.ExamType.Base:
			m_SprField.spriteName = SPRITE_PREFIX_NAME + SPRITE_FIELD_NAME + name;
	        break;
		case ColosseumExamSelectController.ExamType.Exam:
			m_SprField.spriteName = SPRITE_PREFIX_NAME + name;
	        break;
		default:
			m_SprField.spriteName = "none";
	        break;
		}
	}	
	// 試練にいく
	void ExamSortie() {
		// The checks run in order: request in flight, rank, then sortie count. The first one that
		// fails shows its message (none for the request) and stops the sortie.
		if( m_Controller.DataModel.IsConnecting){
			return;
		}
		
		if( m_Controller.DataModel.Rank < m_NeedGrade ){
			SimpleDialog.Open( Localization.instance.Get("COLOSSEUM_LABEL_WARNING_EXAM_NEED_GRADE"), "overlay");			
			return;
		}
		
		// Only the Exam tab spends sorties. When the normal count and the CP count are both 0, the
		// shop is offered instead, with [VALUE_01] replaced by the remaining recovery time from
		// UpdateSortieCount in Time2String's HHMMSS form.
		if( m_Controller.View.CkbExam.isChecked && m_Controller.DataModel.SortieCount + m_Controller.DataModel.SortieCpCount == 0 ){
			var messageRecovery = Localization.Localize("COLOSSEUM_ERROR_NOT_ENOUGH_RECOVERY").Replace("[VALUE_01]", TimeUtil.Time2String( m_Controller.DataModel.UpdateSortieCount() , TimeUtil.TIME_TYPE.HHMMSS ));
			// The view's onShop, which the controller subscribes in Setup, is what leads to the
			// cpshop scene from this dialog.
			ConfirmDialog.Open( messageRecovery, "overlay", null,null,null, m_Controller.View.onShop, null, 
							Localization.Localize("COLOSSEUM_BUTTON_SHOP"), Localization.Localize("OTHER_BUTTON_CANCEL") );
			return;
		}
		
		if( m_Controller.View.TabType == ColosseumExamSelectController.ExamType.Exam  ){
			// A non-zero chara_id puts that character in the confirm dialog; 0 falls back to the
			// navigator character of the player's nation base data. Both branches send the same
			// scene arguments.
			if( practiceInfo.chara_id != 0 ){
				// 一部キャラ撃破
				ColosseumExamOperatorConfirm.Open( 
					m_WindowMessage,
					"overlay", 
					null, 
					null, 
					null,
					()=>{
						  // Built inside the OK callback, so practice_id, the tab and the page are
						  // read when the player confirms, not when the dialog opens.
						  var args = new KeyValuePair<string, object>[]{ 
							new KeyValuePair<string, object>("type", 				UnitComposeDataModel.Type.ColosseumExam),
							new KeyValuePair<string, object>("practice_id", 		practiceInfo.practice_id),
							new KeyValuePair<string, object>("event_info", 			practiceInfo.name),
							new KeyValuePair<string, object>("tab_type", 			m_Controller.View.TabType),		// 報告画面からの遷移かどうか
							new KeyValuePair<string, object>("page", 				m_Controller.View.CurPage),		// 報告画面からの遷移ページ
						  };
						  SystemFunction.DisableEvents(m_Controller.View.gameObject);
						SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true, args );
					}, 
					null, practiceInfo.chara_id, m_WindowTitle );
			}else{
				ColosseumExamOperatorConfirm.Open(
					m_WindowMessage, 
					"overlay", 
					null, 
					null, 
					null,
					()=>{
						  var args = new KeyValuePair<string, object>[]{ 
							new KeyValuePair<string, object>("type", 				UnitComposeDataModel.Type.ColosseumExam),
							new KeyValuePair<string, object>("practice_id", 		practiceInfo.practice_id),
							new KeyValuePair<string, object>("event_info", 			practiceInfo.name),
							new KeyValuePair<string, object>("tab_type", 			m_Controller.View.TabType),		// 報告画面からの遷移かどうか
							new KeyValuePair<string, object>("page", 				m_Controller.View.CurPage),		// 報告画面からの遷移ページ
						  };
						  SystemFunction.DisableEvents(m_Controller.View.gameObject);
						  SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true, args );
					}, 
					null, DataContext.GetNationBaseData( PlayerContext.nationID ).navi_chara_id_btl, m_WindowTitle );					
			}
			// The Exam tab ends here; its scene change happens only through the dialog's OK
			// action.
			return;
		}
		
		
		// Land and Base tabs skip the dialog and change scene at once with the same arguments.
		var args2 = new KeyValuePair<string, object>[]{ 
			new KeyValuePair<string, object>("type", 				UnitComposeDataModel.Type.ColosseumExam),
			new KeyValuePair<string, object>("practice_id", 		practiceInfo.practice_id),
			new KeyValuePair<string, object>("event_info", 			practiceInfo.name),
			new KeyValuePair<string, object>("tab_type", 			m_Controller.View.TabType),		// 報告画面からの遷移かどうか
			new KeyValuePair<string, object>("page", 				m_Controller.View.CurPage),		// 報告画面からの遷移ページ
		  };
		  SystemFunction.DisableEvents(m_Controller.View.gameObject);
		  SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true, args2 );            	
	}	
}
