using UnityEngine;

/// <summary>
/// Applies a speed and a uniform scale to every child Animation and ParticleSystem when it starts,
/// and hides animated renderers whose material alpha is 0 or below.
/// </summary>
public class EffectParam : MonoBehaviour {
	// エフェクトのスケール
	public float			EFFECT_SCALE = 1.0f;
	// エフェクトのスピード
	public float			EFFECT_SPEED = 1.0f;
	private Animation[]		m_anim;
	private ParticleSystem[] m_ps;

	// Use this for initialization
	void Start () {
		m_anim = gameObject.GetComponentsInChildren<Animation>();
		m_ps = gameObject.GetComponentsInChildren<ParticleSystem>();
		
		SetPlaySpeed( EFFECT_SPEED );
		// Run after the arrays are filled in Start; calling SetPlaySpeed or SetScale before Start
		// would hit null arrays.
		SetScale( new Vector3( EFFECT_SCALE, EFFECT_SCALE, EFFECT_SCALE ) );
	}
	
	// Update is called once per frame
	void Update () {
		// レンダラーの無効化
		if( m_anim != null ) {
			foreach( Animation anim in m_anim ) {
				if( anim != null ) {
					if( anim.renderer != null ) {
						// Reading renderer.material makes a per-object material copy in Unity, so
						// each animated renderer gets its own material.
						if( anim.renderer.material.color.a <= 0.0f ) {
							anim.renderer.enabled	= false;
						}else{
							anim.renderer.enabled	= true;
						}
					}
				}
			}
		}

	
	}
	
	
	// エフェクトのプレイ速度を変更
	public void SetPlaySpeed( float speed )
	{
		foreach( Animation anime in m_anim ) {
			foreach (AnimationState stateAnime in anime) {
				stateAnime.speed = speed;
			}
		}
		
		foreach( ParticleSystem partsys in m_ps ) {
			partsys.playbackSpeed = speed;
		}
	}
	
	
	// エフェクトのスケール変更
	public void SetScale( Vector3 scale )
	{
		gameObject.transform.localScale = scale;
		
		// Particles use the vector's length divided by the length of (1,1,1), so a uniform scale
		// gives the same factor as each axis.
		float scalar = scale.magnitude / Mathf.Sqrt( 3.0f );
		
		foreach( ParticleSystem partsys in m_ps ) {
			// These multiply the current values, so each call compounds; calling SetScale twice
			// scales particles twice.
			partsys.startSize		*= scalar;
			partsys.startSpeed		*= scalar;
			partsys.gravityModifier	*= scalar;
		}
		
	}
}
