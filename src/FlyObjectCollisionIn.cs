/*
 * When a projectile enters this trigger, this sets its hit count to 1 through CActFlyManager. It
 * does so only if its slot is in play and its attack data has no_kabe_coli equal to 0.
 */
using UnityEngine;

public class FlyObjectCollisionIn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// Message
	void OnTriggerEnter( Collider other )
	{
		// 飛び道具Idx情報を取得
		FlyObjectIdx fly = other.GetComponent<FlyObjectIdx>();
		if( fly != null ) {
			// The checks short-circuit left to right, so index -1 or a null table never reaches
			// the lookups.
			if( fly.fly_idx != -1 &&
				CActFlyManager.m_fly_data != null &&
				CActFlyManager.m_fly_data[fly.fly_idx] != null &&
				CActFlyManager.m_fly_data[fly.fly_idx].flag == ACT_FLY_FLAG.PLAY )
			{
				// 終了させる
				ActAttackFlyData fly_data = CActFlyManager.GetActAttackFlyData( CActFlyManager.m_fly_data[fly.fly_idx].owner_type, CActFlyManager.m_fly_data[fly.fly_idx].fly_id );
				if( fly_data.no_kabe_coli == 0 ) {	// 壁判定ありの場合には終了
					CActFlyManager.SetHitCount( fly.fly_idx, 1 );
				}
			}
		}
	}
}
