/*
 * Shows the colosseum portal: NGUI labels, a banner texture and a set of click listeners. Each
 * label is exposed as a string property that reads or writes the label's text. Awake forwards
 * clicks from each assigned listener to a matching public Action, which a controller is expected
 * to fill in. LoadBanner loads the banner image by id.
 */
using UnityEngine;

using System;


public class ColosseumPortalView : MonoBehaviour
{
	[SerializeField] UITexture banner;
	[SerializeField] UIEventListener infoEvent;
	[SerializeField] UIEventListener detailEvent;
	[SerializeField] UIEventListener sortieEvent;
	[SerializeField] UIEventListener rewardListEvent;
	[SerializeField] UIEventListener shopEvent;
	[SerializeField] UIEventListener reportEvent;
	[SerializeField] UIEventListener rankingEvent;
	[SerializeField] UIEventListener colosseumTopEvent;
	[SerializeField] UILabel dispStageName;
	[SerializeField] UILabel dispSortieCount;
	[SerializeField] UILabel dispRecoveryTime;
	[SerializeField] UILabel dispTotalMatch;
	[SerializeField] UILabel dispTotalWin;
	[SerializeField] UILabel dispTotalLose;
	[SerializeField] UILabel dispTotalPoint;
	[SerializeField] UILabel dispTotalRanking;
	[SerializeField] UILabel dispSchedule;
	[SerializeField] UILabel dispRank;

	/// <summary>
	/// Each callback may be left null; the click handlers check it when the click happens, so an
	/// unassigned action makes its button do nothing.
	/// </summary>
	public Action onInfo;
	public Action onDetail;
	public Action onSortie;
	public Action onRewardList;
	public Action onShop;
	public Action onReport;
	public Action onRanking;
	public Action onColosseumTop;

	/// <summary>
	/// Like the other text properties below, the getter returns null and the setter does nothing
	/// when the label is not assigned in the inspector.
	/// </summary>
	public string StageName
	{
		get { return dispStageName != null ? dispStageName.text : null; }
		set { if (dispStageName != null) dispStageName.text = value; }
	}

	public string SortieCount
	{
		get { return dispSortieCount != null ? dispSortieCount.text : null; }
		set { if (dispSortieCount != null) dispSortieCount.text = value; }
	}

	public string RecoveryTime
	{
		get { return dispRecoveryTime != null ? dispRecoveryTime.text : null; }
		set { if (dispRecoveryTime != null) dispRecoveryTime.text = value; }
	}

	public string TotalMatch
	{
		get { return dispTotalMatch != null ? dispTotalMatch.text : null; }
		set { if (dispTotalMatch != null) dispTotalMatch.text = value; }
	}

	public string TotalWin
	{
		get { return dispTotalWin != null ? dispTotalWin.text : null; }
		set { if (dispTotalWin != null) dispTotalWin.text = value; }
	}

	public string TotalLose
	{
		get { return dispTotalLose != null ? dispTotalLose.text : null; }
		set { if (dispTotalLose != null) dispTotalLose.text = value; }
	}

	public string TotalPoint
	{
		get { return dispTotalPoint != null ? dispTotalPoint.text : null; }
		set { if (dispTotalPoint != null) dispTotalPoint.text = value; }
	}

	public string TotalRanking
	{
		get { return dispTotalRanking != null ? dispTotalRanking.text : null; }
		set { if (dispTotalRanking != null) dispTotalRanking.text = value; }
	}

	public string Schedule
	{
		get { return dispSchedule != null ? dispSchedule.text : null; }
		set { if (dispSchedule != null) dispSchedule.text = value; }
	}

	public string Rank
	{
		get { return dispRank != null ? dispRank.text : null; }
		set { if (dispRank != null) dispRank.text = value; }
	}


	/// <summary>
	/// Subscriptions are made once, here. Each lambda reads its Action field only at click time, so
	/// a controller can assign or replace onInfo and the others after Awake without subscribing
	/// again. A listener left unassigned in the inspector is skipped, so that button never raises
	/// its action.
	/// </summary>
	void Awake()
	{
		if (infoEvent != null) {
			infoEvent.onClick += (GameObject _) => {
				if (onInfo != null) {
					onInfo();
				}
			};
		}

		if (detailEvent != null) {
			detailEvent.onClick += (GameObject _) => {
				if (onDetail != null) {
					onDetail();
				}
			};
		}

		if (sortieEvent != null) {
			sortieEvent.onClick += (GameObject _) => {
				if (onSortie != null) {
					onSortie();
				}
			};
		}

		if (rewardListEvent != null) {
			rewardListEvent.onClick += (GameObject _) => {
				if (onRewardList != null) {
					onRewardList();
				}
			};
		}

		if (shopEvent != null) {
			shopEvent.onClick += (GameObject _) => {
				if (onShop != null) {
					onShop();
				}
			};
		}

		if (reportEvent != null) {
			reportEvent.onClick += (GameObject _) => {
				if (onReport != null) {
					onReport();
				}
			};
		}

		if (rankingEvent != null) {
			rankingEvent.onClick += (GameObject _) => {
				if (onRanking != null) {
					onRanking();
				}
			};
		}

		if (colosseumTopEvent != null) {
			colosseumTopEvent.onClick += (GameObject _) => {
				if (onColosseumTop != null) {
					onColosseumTop();
				}
			};
		}
	}

	//Banner画像読み込み
	public void LoadBanner(string bannerId){
		// The file name is the id plus ".png"; for example, an id of "12" loads "12.png" from the
		// colosseum banner path.
		TextureLoader.Set(banner, TextureUtil.Path.COLOSSEUM_BANNER, bannerId + ".png");
	}
}
