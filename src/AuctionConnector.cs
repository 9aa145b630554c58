/*
 * Wraps auction server calls. Each method builds its request through the request type's Create
 * factory and hands it to ConnectBase.Request with one shared callback shape. On success the
 * response is cast with "as" to the expected type and passed to successAction, and on failure
 * errorAction runs; either delegate may be null and is then skipped. Each method returns whatever
 * Request returns.
 */
using UnityEngine;
using System;

public class AuctionConnector : ConnectBase
{
	/// <summary>
	/// オークション起動時
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionStart(Action<AuctionStartResponse> successAction, Action errorAction)
	{
		// Requests the auction start data and passes it on as AuctionStartResponse.
		return Request(AuctionStartRequest.Create(), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionStartResponse);
			}
			else
			{
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
	
	/// <summary>
	/// 出品されたアイテム一覧を取得
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionSellList(Action<AuctionSellListResponse> successAction, Action errorAction)
	{
		// Takes no parameters; the response is passed on as AuctionSellListResponse.
		return Request(AuctionSellListRequest.Create(), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionSellListResponse);
			}
			else
			{
				
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
	
	/// <summary>
	/// オークションに出品する
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionSell(int type, long uniqueID, int price, Action<AuctionSellResponse> successAction, Action errorAction)
	{
		// Puts the item with this type and unique id up for sale at price.
		return Request(AuctionSellRequest.Create(type, uniqueID, price), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionSellResponse);
			}
			else
			{
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
	
	/// <summary>
	/// 出品したオークションをキャンセルする
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionSellCancel(long auctionID, Action<AuctionSellCancelResponse> successAction, Action errorAction)
	{
		// Cancels the listing with this auction id.
		return Request(AuctionSellCancelRequest.Create(auctionID), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionSellCancelResponse);
			}
			else
			{
				
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
	
	/// <summary>
	/// オークションに入札する
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionBid(long auctionID, int price, Action<AuctionBidResponse> successAction, Action errorAction)
	{
		// Bids price on the given auction.
		return Request(AuctionBidRequest.Create(auctionID, price), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionBidResponse);
			}
			else
			{
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
	
	/// <summary>
	/// 入札しているオークション一覧を取得
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionBiddingList(Action<AuctionBiddingListResponse> successAction, Action errorAction)
	{
		// Lists the auctions the player is bidding on.
		return Request(AuctionBiddingListRequest.Create(), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionBiddingListResponse);
			}
			else
			{
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
	
	/// <summary>
	/// オークション一覧を取得
	/// </summary>
	/// <returns></returns>
	public bool RequestAuctionList(int type, int color, int rarity, int sortType, int sortOrder, int page, int language, string name, Action<AuctionListResponse> successAction, Action errorAction)
	{
		// All filter, sort, page, language and name values are passed to the request unchanged;
		// the success response arrives as AuctionListResponse.
		return Request(AuctionListRequest.Create(type, color, rarity, sortType, sortOrder, page, language, name), (success, response) =>
		{
			if (success)
			{
				if (successAction != null)
					successAction(response as AuctionListResponse);
			}
			else
			{
				
				if (errorAction != null)
				{
					errorAction();
				}
			}
		});
	}
}
