/*
 * Wraps four quick-battle server calls in one pattern. Each method clears its stored response and
 * sends its request through Request. On completion it stores the typed response on success or logs
 * a warning on failure, then calls the caller's delegate with the success flag. Callers read
 * results afterwards from the matching property, which stays null after a failure. Each method
 * returns what Request returns.
 */
using System;
using UnityEngine;

public class BattleQuickConnector : ConnectBase {

	public BattleQuickEntryResponse BattleQuickEntryResponse { get; set; }
	public BattleQuickEntryCancelResponse BattleQuickEntryCancelResponse { get; set; }
	public BattleQuickBeginResponse BattleQuickBeginResponse { get; set; }
	public BattleQuickRoomListResponse BattleQuickRoomListResponse{ get; set; }

	public bool RequestBattleQuickRoomList(Action<bool> dlgt)
	{
		this.BattleQuickRoomListResponse = null;
		bool request;
		// A null dlgt is allowed. The property is set before dlgt runs, so the callback can
		// already read it.
		request = this.Request(BattleQuickRoomListRequest.Create(), delegate(bool success, ServerWebResponse response) {
			if (success) {
				this.BattleQuickRoomListResponse = (BattleQuickRoomListResponse)response;
			} else {
				Debug.LogWarning("BattleQuickRoomListRequest is failed.");
			}
			if (dlgt != null) dlgt(success);
		}, true);
		return request;
	}

	public bool RequestBattleQuickEntry(int room_id, Action<bool> dlgt)
	{
		this.BattleQuickEntryResponse = null;
		bool request;
		// room_id is passed into the request unchanged.
		request = this.Request(BattleQuickEntryRequest.Create(room_id), delegate(bool success, ServerWebResponse response) {
			if (success) {
				this.BattleQuickEntryResponse = (BattleQuickEntryResponse)response;
			} else {
				Debug.LogWarning("BattleQuickEntryRequest is failed.");
			}
			if (dlgt != null) dlgt(success);
		}, true);
		return request;
	}

	public bool RequestBattleQuickEntryCancel(Action<bool> dlgt)
	{
		this.BattleQuickEntryCancelResponse = null;
		bool request;
		request = this.Request(BattleQuickEntryCancelRequest.Create(), delegate(bool success, ServerWebResponse response) {
			if (success) {
				this.BattleQuickEntryCancelResponse = (BattleQuickEntryCancelResponse)response;
			} else {
				Debug.LogWarning("BattleQuickEntryCancelRequest is failed.");
			}
			if (dlgt != null) dlgt(success);
		}, true);
		return request;
	}

	public bool RequestBattleQuickBegin(Action<bool> dlgt)
	{
		this.BattleQuickBeginResponse = null;
		bool request;
		request = this.Request(BattleQuickBeginRequest.Create(), delegate(bool success, ServerWebResponse response) {
			if (success) {
				this.BattleQuickBeginResponse = (BattleQuickBeginResponse)response;
			} else {
				Debug.LogWarning("BattleQuickBeginRequest is failed.");
			}
			if (dlgt != null) dlgt(success);
		}, true);
		return request;
	}
}
