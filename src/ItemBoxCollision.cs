using UnityEngine;
using System;

/// <summary>
/// Item box that hands its rank to the game core once, when the local player's controller touches
/// it.
/// </summary>
public class ItemBoxCollision : MonoBehaviour {
	public int m_idx = -1;			// 配置用Idx
	public int m_rank = 0;			// アイテムランク
	public int m_enemy_idx = -1;	// 敵Idx

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// Message
	void OnTriggerEnter( Collider other )
	{
		// Same single-use rule as the heal stone: only the local player's controller counts.
		if( ActMainCore.m_player[ActDef.m_self_id] != null && other.Equals( ActMainCore.m_player[ActDef.m_self_id].m_model.m_chara_controller ) ) {
			ActMainCore.ColiItemBox( ActDef.m_self_id, m_idx, m_rank );
			// Deactivating and then removing the component stops a second pickup.
			this.gameObject.SetActive( false );
			Destroy( this );
		}
	}
}
