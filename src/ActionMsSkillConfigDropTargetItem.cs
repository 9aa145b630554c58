/*
 * Lights a drop slot while the last UI hit is on one of its colliders. Update checks every frame
 * but toggles the highlight objects only when the hit state changes. Enabling or disabling the
 * component resets the slot to unlit.
 */
using UnityEngine;
using System;


// MSスキルドロップ先アイテム
public class ActionMsSkillConfigDropTargetItem : MonoBehaviour {
	public BoxCollider[] m_ColliderArray;
	public GameObject[] m_ActiveArray;


	private bool m_Selected;

	private void Update() {
		if( hit() ) {
			if(!m_Selected) {
				m_Selected = true;
				activate();
			}
		} else {
			if(m_Selected) {
				m_Selected = false;
				deactivate();
			}
		}
	}

	private void OnEnable() {
		m_Selected = false;
		deactivate();
	}

	private void OnDisable() {
		m_Selected = false;
		deactivate();
	}


	// あたってるかどうか
	private bool hit() {
		var hitInfo = UICamera.lastHit;

		return hitInfo.collider != null && Array.Find(m_ColliderArray, t=> t == hitInfo.collider ) != null;
	}

	// 光らせる
	private void activate() {
		Array.ForEach( m_ActiveArray, t => { t.SetActive(true); } ); 
	}

	// 光らせるのやめる
	private void deactivate() {
		Array.ForEach( m_ActiveArray, t => { t.SetActive(false); } ); 
	}
}
