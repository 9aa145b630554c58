/*
 * Applies floor-trap damage to the local player for every physics step their character controller
 * stays inside this trigger. The attack id is chosen from yuka_type and passed with the player to
 * ActMainCore.ColliStageWana.
 */
using UnityEngine;

public class StageWanaCollision : MonoBehaviour {

    public ACT_YUKA_TYPE yuka_type;									        //罠の種類

	private ACT_ATTACK_EN at_id = ACT_ATTACK_EN.STG_GMK_DOKU;				//攻撃ID

	void Start () {
	}
	
	void Update () {
    }

    //トリガー
    void OnTriggerStay( Collider other ) {

		// m_player may not exist outside action scenes, so each link in the chain is checked
		// before comparing colliders.
		if( ActMainCore.m_player == null ) {
			return;
		}
        //タイトルなどしかベットでこないのでnullチェック
        if( ActMainCore.m_player[ActDef.m_self_id] != null  &&  ActMainCore.m_player[ActDef.m_self_id].m_model != null  &&
				ActMainCore.m_player[ActDef.m_self_id].m_model.m_chara_controller != null &&
				other.Equals( ActMainCore.m_player[ActDef.m_self_id].m_model.m_chara_controller ) ){

            //種類で分岐
            if( this.yuka_type == ACT_YUKA_TYPE.DOKU ){
				// DOKU uses the poison attack id, and every other yuka_type uses the maguma id.
				at_id = ACT_ATTACK_EN.STG_GMK_DOKU;
            }
            else{
				at_id = ACT_ATTACK_EN.STG_GMK_MAGUMA;
            }

            ActMainCore.ColliStageWana( ActMainCore.m_player[ActDef.m_self_id], ActDef.m_self_id, this.yuka_type, at_id );
        }
    }
}
