/*
 * Plays every child Animation at start. Then, about once per second of accumulated frame time, it
 * checks whether any child animation or particle system is still playing, and destroys the object
 * once none is.
 */
using UnityEngine;
using System.Collections;


public class AutoDestroyAnimationStopScript : MonoBehaviour {
	// 削除待ち
	private float m_fTime = 0.0f;
	private float m_fNextTime = 0.0f;
	private Animation[] m_cAnimations;
	private ParticleSystem[] m_cParticleSystems;
	

	// Use this for initialization
	void Start () {
		m_cAnimations	= this.GetComponentsInChildren<Animation>();
		m_cParticleSystems = this.GetComponentsInChildren<ParticleSystem>();
		foreach( Animation anime in m_cAnimations ) {
			// Sample applies the animation's current pose right away, before Play starts it.
			anime.Sample();
			anime.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// エフェクト再生終了チェック
		m_fTime = m_fTime + Time.deltaTime;
		if( m_fNextTime < m_fTime )
		{
			// The threshold advances by 1 rather than resetting, so checks run on the first frame
			// and then after m_fTime passes 1s, 2s and so on.
			m_fNextTime = m_fNextTime + 1;
			
			StartCoroutine( ExecuteExit() );
		}
	}



	// 実行待ち
	private IEnumerator ExecuteExit()
	{
		if( m_cAnimations != null ) {		
			bool bDestroyFlag = true;
	
			foreach( Animation anim in m_cAnimations ) {
				// One animation or particle system still playing is enough to keep the object
				// until the next check.
				if( anim.isPlaying == true ) {
					bDestroyFlag = false;
					break;
				}
			}
			
			foreach( ParticleSystem ps in m_cParticleSystems ) {
				if( ps.isPlaying == true ) {
					bDestroyFlag = false;
					break;
				}
			}
			
			
			if( bDestroyFlag == true ) {
				Destroy( this.gameObject );
			}
		}else{
			if( m_fTime >= 5.0f ) {
				Destroy( this.gameObject );
			}
		}
		yield return null;
	}
}
