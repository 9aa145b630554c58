/*
 * Receives Noah results as JSON strings and turns each one into a ResultState for the matching
 * public delegate. Each JSON callback decodes its arg with NewJSON into a Hashtable, reads the
 * "result" entry, parses it as an int and converts it with Noah.ConvertResultState.
 * VelreniaNoahFacade subscribes to these delegates to track its state. Input that does not decode
 * to a Hashtable is ignored, while a missing "result" key or a non-numeric value throws. Point,
 * purchase, used-point and shop results raise no delegate, and the 15-minute notice uses its own
 * Action.
 */
#define NOAH_ENABLE

using System;
using UnityEngine;
using System.Collections;
using NoahUnity;

public class VelreniaNoahHandler : SingletonBase<VelreniaNoahHandler>, NoahHandlerInterface
{
        /// <summary>
        /// The signature shared by all eight completion delegates: the converted state plus a
        /// string, which holds the action_id for commits and is empty for every other callback that
        /// raises one.
        /// </summary>
        public delegate void OnHandlerCompleted(Noah.ResultState result, string message);

	/// <summary>
	/// These are public fields rather than events, so subscribers add handlers with += and any
	/// caller can also replace or invoke them.
	/// </summary>
	public OnHandlerCompleted OnConnectCompleted;
	public OnHandlerCompleted OnCommitCompleted;
	public OnHandlerCompleted OnBannerViewCompleted;
	public OnHandlerCompleted OnReviewCompleted;
	public OnHandlerCompleted OnSetGUIDCompleted;
	public OnHandlerCompleted OnOfferCompleted;
	public OnHandlerCompleted OnRewardCompleted;
	public OnHandlerCompleted OnDeleteCompleted;

	// 15分たった
	public Action On15minutesPaased;
	// 15分たった
	public void On15minutes()
	{
		// 15分のハンドラを呼び出す
		if( On15minutesPaased != null ) { On15minutesPaased();}
	}

	/// <summary>
	/// Commit完了通知.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnCommit(string arg)
	{
		// If JsonDecode returns anything other than a Hashtable, the as-cast leaves results null
		// and the callback does nothing.
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			// ToString on a missing key throws a NullReferenceException, and int.Parse throws a
			// FormatException on non-numeric text, so a malformed payload ends the callback before
			// any delegate runs.
			string result = results["result"].ToString();
			string action_id = results["action_id"].ToString();
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;

				case Noah.ResultState.WAIT:
					break;			
			}
						
			// Forwards the payload's action_id as the message; this is the only callback here that
			// passes one on.
			if (OnCommitCompleted != null) 
                OnCommitCompleted(Noah.ConvertResultState(int.Parse(result)), action_id);
		}	
	}

        // コネクト完了通知.
        public void OnConnect(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
			}

			if (OnConnectCompleted != null)
				OnConnectCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the delete event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnDelete(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
			}

			if (OnDeleteCompleted != null)
				OnDeleteCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the get point event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnGetPoint(string arg)
	{
		// Decodes and converts the result like the other callbacks but invokes no delegate, so a
		// result here changes no facade state.
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
			}
		}
	}

	/// <summary>
	/// Raises the G UI d event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnGUID(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
			}

			if (OnSetGUIDCompleted != null)
				OnSetGUIDCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the purchased event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnPurchased(string arg)
	{
		// As with OnGetPoint, no delegate is raised for purchase results.
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();			
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
					
				case Noah.ResultState.FAIL:
					break;
					
				case Noah.ResultState.INVALIDKEY:
					break;
			}			
		}
	}

	/// <summary>
	/// Raises the used point event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnUsedPoint(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			// The switch also lists GETPOINT_UNAVAILABLE and USEDPOINT_UNAVAILABLE, yet no state
			// is passed on from this callback.
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
	
				case Noah.ResultState.GETPOINT_UNAVAILABLE:
					break;
	
				case Noah.ResultState.USEDPOINT_UNAVAILABLE:
					break;
			}
		}
	}

	/// <summary>
	/// Raises the banner view event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnBannerView(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			// Any converted state is forwarded as BannerResultState, including the banner show,
			// tap and close states listed here.
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
					
				case Noah.ResultState.BANNER_SHOW:
					break;
					
				case Noah.ResultState.BANNER_TAPPED:
					break;
					
				case Noah.ResultState.BANNER_CLOSED:
					break;
			}

			if (OnBannerViewCompleted != null)
				OnBannerViewCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the review event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnReview(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			// Review open and close states are forwarded like the others, so ReviewResultState
			// holds whichever state arrived most recently.
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
					
				case Noah.ResultState.REVIEW_OPEND:
					break;
					
				case Noah.ResultState.REVIEW_CLOSED:
					break;
			}

			if (OnReviewCompleted != null)
				OnReviewCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the reward view event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnRewardView(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
			}

			// Reward view results are forwarded to RewardViewResultState in the facade.
			if (OnRewardCompleted != null)
				OnRewardCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the offer event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnOffer(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			// Offer open and close states are forwarded too, so OfferResultState ends on whichever
			// state arrived last.
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;
	
				case Noah.ResultState.FAIL:
					break;
	
				case Noah.ResultState.INVALIDKEY:
					break;
			
				case Noah.ResultState.OFFER_CLOSED:
					break;
			
				case Noah.ResultState.OFFER_OPENED:
					break;
			}

			if (OnOfferCompleted != null)
				OnOfferCompleted(Noah.ConvertResultState(int.Parse(result)), string.Empty);
		}
	}

	/// <summary>
	/// Raises the shop event.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void OnShop(string arg)
	{
		Hashtable results = NewJSON.JsonDecode(arg) as Hashtable;
		if (results != null)
		{
			string result = results["result"].ToString();
			
			// Shop results are decoded but, like point and purchase results, raise no delegate.
			switch (Noah.ConvertResultState(int.Parse(result)))
			{
				case Noah.ResultState.SUCCESS:
					break;

				case Noah.ResultState.FAIL:
					break;

				case Noah.ResultState.INVALIDKEY:
					break;
				
				case Noah.ResultState.SHOP_CLOSED:
					break;
				
				case Noah.ResultState.SHOP_OPENED:
					break;
			}
		}
	}

	/// <summary>
	/// Noahes the banner wall view controller did fnish.
	/// </summary>
	/// <param name="arg">Argument.</param>
	public void NoahBannerWallViewControllerDidFnish(string arg)
	{
	}
}
