/*
 * Drives the colosseum practice selection screen. Setup receives the data model and view, gives
 * the view a reference back to this controller, and subscribes the view's shop, report and top
 * events to scene changes. Every frame, Update refreshes the sortie counter and the recovery
 * countdown on the view from the data model, so it relies on Setup having run.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 闘技場の試練選択画面
/// </summary>
public class ColosseumExamSelectController : MonoBehaviour {

	private ColosseumExamSelectDataModel m_DataModel;	// データモデル
	private ColosseumExamSelectView m_View;				// ビュー
    /// <summary>
    /// Entries per page; the data model divides list lengths by this to get page counts, and items
    /// index lists in steps of it.
    /// </summary>
    public static int PAGE_NUM = 9;

	/// <summary>
	/// 0 試練 1 島（超級） 2 島（上級）
	/// </summary>
	public enum ExamType
	{
		/// <summary>
		/// These tab values differ from ColosseumExamSelectDataModel.ExamType, where Exam is 2 and
		/// Land is 0, so the two enums must not be cast into each other.
		/// </summary>
		Exam = 0,
		Land,
		Base,
	}
	
	public ColosseumExamSelectDataModel DataModel { get { return m_DataModel; } }
	public ColosseumExamSelectView View           { get { return m_View; } }

  	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		// UpdateSortieCount returns the remaining recovery time. The counter adds the CP count
		// only when it is positive: 3 and 2 give 3+2, while 3 and 0 give 3.
		long restTime = m_DataModel.UpdateSortieCount();
		m_View.ExamCount   = 	m_DataModel.SortieCpCount > 0 ? string.Format("{0:D}+{1:D}", m_DataModel.SortieCount, m_DataModel.SortieCpCount) : string.Format("{0:D}", m_DataModel.SortieCount);
		m_View.RecoveryTime = TimeUtil.Time2String( restTime, TimeUtil.TIME_TYPE.HHMMSS );
		
  	}

    /// <summary>
    /// Setup the specified dataModel and view.
    /// </summary>
    /// <param name="dataModel">Data model.</param>
    /// <param name="view">View.</param>
  	public void Setup( ColosseumExamSelectDataModel dataModel, ColosseumExamSelectView view )
  	{
		m_DataModel = dataModel;
		m_View      = view;
	    m_View.Setup(this);
	    m_View.onShop += OnShop;
		m_View.onReport += OnReport;	
		m_View.onColosseumTop += OnColoseumTop;
	}
	
	// お店
	void OnShop()
	{
	  // CPショップ カタログID指定で遷移する
	  var args = new KeyValuePair<string, object>[]{ 
	    new KeyValuePair<string, object>("catalog_id",
	     5003000
	     ) 
	  };
	  SystemFunction.DisableEvents(m_View.gameObject);
	  SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true, args );  	
	}
	
	// 戦績報告へ
	void OnReport()
	{
		// The report screen opens on its Exam tab at page 0.
		var args = new KeyValuePair<string, object>[]{ 
			new KeyValuePair<string, object>("event_id", 			m_DataModel.EventId),// イベントID
			new KeyValuePair<string, object>("report_type", 		ColosseumReportController.TabType.Exam),// 戦績報告画面タブ						
			new KeyValuePair<string, object>("page", 				0),// 戦績報告画面ページ
		};

		SystemFunction.DisableEvents(m_View.gameObject);
		SceneManager.ChangeScene("colosseum_report", SceneManager.Type.Object, true, args ); 
	}	
	
	// 闘技場トップへ
	void OnColoseumTop()
	{
		// Passes an empty argument array rather than null.
		SceneManager.ChangeScene("colosseum_top", SceneManager.Type.Object, true, new KeyValuePair<string, object>[0] );
	}
	
}
