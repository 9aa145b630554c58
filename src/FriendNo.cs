/*
 * Pairs a friend slot, numbered 1 to 3, with a player number label.
 */
using UnityEngine;

public class FriendNo : MonoBehaviour {

	//友達コメントの番号選択
	public enum FRIEND_NO {
		FRIEND_1 = 1,
		FRIEND_2,
		FRIEND_3
	};
	
	public FRIEND_NO friendNo;
	public UILabel playerNo;
}
