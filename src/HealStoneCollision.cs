/*
 * When the local player's character controller enters the trigger, this reports the stone's floor
 * and index to ActMainCore. It then hides the object and destroys this component, so it fires only
 * once.
 */
using UnityEngine;
using System;

public class HealStoneCollision : MonoBehaviour {
	public int m_floor_no = -1;
	public int m_floor_idx = -1;
	public int m_idx = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// Message
	void OnTriggerEnter( Collider other )
	{
		if( ActMainCore.m_player[ActDef.m_self_id] != null && other.Equals( ActMainCore.m_player[ActDef.m_self_id].m_model.m_chara_controller ) ) {
			ActMainCore.ColiHealStone( ActDef.m_self_id, m_floor_no, m_floor_idx, m_idx );
			this.gameObject.SetActive( false );
			Destroy( this );
		}
	}
}
