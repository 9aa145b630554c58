/*
 * Sets appearFlag while a player stays inside this trigger, unless lockFlag is set. With pl_lock
 * on, only the player whose index equals pl_lock_pl_idx counts.
 */
using UnityEngine;

public class AppearArea : MonoBehaviour
{
	public bool appearFlag = false;
	public bool lockFlag = false;
	public bool pl_lock = false;
	public int pl_lock_pl_idx = -1;

	// Message
	void OnTriggerStay( Collider other )
	{
		if( lockFlag == false ) {
			CharaObjectIdx chara = other.gameObject.GetComponent<CharaObjectIdx>();
			if( chara != null ) {
				if( chara.m_chara_type == ACT_CHARA_TYPE.PLAYER ) {
					if( pl_lock == true ) {
						if( pl_lock_pl_idx == chara.m_index ) {
							appearFlag = true;
						}
					}else{
						appearFlag = true;
					}
				}
			}
		}

	}
}
