/*
 * Fills the colosseum top view from its data model and routes the view's button taps to scene
 * changes. Setup must run before the first Update, because Update reads dataModel and view every
 * frame to refresh the sortie count and the recovery countdown. Setup applies the lock state of
 * both entries, the info texts and the localized rank, then subscribes to the view's button
 * actions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ロビーコントローラ.
/// </summary>
public class ColosseumTopController : MonoBehaviour
{
	/// <summary>データモデル.</summary>
	private ColosseumTopDataModel dataModel = null;
	/// <summary>ビュー.</summary>
	private ColosseumTopView view = null;
	
	private void Update()
	{
		// The returned value is formatted as HHMMSS for the recovery label. For example,
		// SortieCount 3 with SortieCpCount 2 shows "3+2", and with SortieCpCount 0 shows "3".
		long recover = dataModel.UpdateSortieCount();

		view.SortieCount = dataModel.SortieCpCount > 0
		 ? string.Format("{0:D}+{1:D}", dataModel.SortieCount, dataModel.SortieCpCount) : string.Format("{0:D}", dataModel.SortieCount);
		view.RecoveryTime = TimeUtil.Time2String(recover, TimeUtil.TIME_TYPE.HHMMSS);
	}

	/// <summary>
	/// セットアップ.
	/// </summary>
	/// <param name="dataModel">画面表示で使用するデータを格納したobject.</param>
	/// <param name="view">ビュー.</param>
	public void Setup(ColosseumTopDataModel dataModel, ColosseumTopView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		//演習のロック情報反映
		if (dataModel.ExamUnlock == (int)COLOSSEUM_ENTRY_TYPE.CE_LOCK)
		{
			view.ExamLock.SetActive(true);
			// Turning off the collider stops taps on the locked entry button while the lock object
			// is shown.
			view.ExamEntry.collider.enabled = false;
			view.ExamLockCond = dataModel.ExamLockCond;
		}
		else
		{
			view.ExamLock.SetActive(false);
			view.ExamEntry.collider.enabled = true;
			view.ExamLockCond = string.Empty;
		}

		//決闘場のロック状態反映
		if (dataModel.EventUnlock == (int)COLOSSEUM_ENTRY_TYPE.CE_LOCK)
		{
			view.DuelLock.SetActive(true);
			view.DuelEntry.collider.enabled = false;
			view.DuelLockCond = dataModel.EventLockCond;
		}
		else
		{
			view.DuelLock.SetActive(false);
			view.DuelEntry.collider.enabled = true;
			view.DuelLockCond = string.Empty;
		}


		view.ExamInfo = dataModel.ExamInfo;
		view.DuelInfo = dataModel.EventInfo;

		//ローカライズ
		view.DispRank = Localization.Localize("COLOSSEUM_LABEL_PRACTICE_RANK_" + dataModel.Rank);

		// Handlers are added with +=, so calling Setup again would subscribe each one a second
		// time.
		view.onDuel += OnDuel;
		view.onExam += OnExam;
		view.onShop += OnShop;

	}
	
	/// <summary>
	/// 決闘場へボタンタップ.
	/// </summary>
	private void OnDuel()
	{
		// コロシアム予約押下シーケンスへ
		SceneManager.ChangeScene("colosseum_portal", SceneManager.Type.Object, true);
	}
	
	/// <summary>
	/// 演習へボタンタップ.
	/// </summary>
	private void OnExam()
	{
		// 演習押下シーケンスへ
		SceneManager.ChangeScene("colosseum_exam", SceneManager.Type.Object, true);
	}
	
	/// <summary>
	/// ショップボタンタップ.
	/// </summary>
	private void OnShop()
	{
		// These name/value pairs are passed to the shop scene through the ChangeScene call below.
		KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[]
		{
			new KeyValuePair<string, object>("catalog_id", 5003000)
		};
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true, args);
	}
}
