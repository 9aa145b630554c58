/*
 * Reports a treasure-box pickup when the local player's character controller enters this trigger.
 * The box's floor and ids are passed to ActMainCore.ColiTreBox, then this component is destroyed
 * so the pickup fires only once. The -1 defaults remain unless the fields are set from outside.
 */
using UnityEngine;

//==========================================================================
public class TreBoxCollision : MonoBehaviour {
	//==========================================================================
	public int m_floor_no = -1;
	public int m_floor_idx = -1;
	public int m_uniq_id = -1;
	public int m_idx = -1;
	
	//==========================================================================
	void Start () {
	}
	
	//==========================================================================
	// Update is called once per frame
	void Update () {
	}
	
	//==========================================================================
    void OnTriggerEnter( Collider other ) {
		if( ActMainCore.m_player[ActDef.m_self_id] != null && other.Equals(ActMainCore.m_player[ActDef.m_self_id].m_model.m_chara_controller) ){
                ActMainCore.ColiTreBox( ActDef.m_self_id, m_floor_no, m_floor_idx, m_uniq_id, m_idx );
                // Removes only this component, not its GameObject, so the object stays but later
                // entries no longer trigger a pickup.
                Destroy(this);
		}
	}
}
