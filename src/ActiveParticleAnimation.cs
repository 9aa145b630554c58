/*
 * Watches every ParticleSystem and Animation under this object and reports when they finish. Awake
 * collects the components and arms the watch if any of them start on their own, and Play arms it
 * explicitly. While armed, Update fires the done delegate once nothing is alive and can destroy
 * the object; a separate flag destroys it as soon as nothing is actively playing.
 */
using UnityEngine;

[AddComponentMenu("Velrenia/Common/ActiveParticleAnimation")]
public class ActiveParticleAnimation : MonoBehaviour {
	// メンバ変数

	[SerializeField] private bool		m_DoneDelete;
	/// <summary>
	/// Destroys the object once IsPlaying turns false, without calling the done delegate.
	/// </summary>
	[SerializeField] private bool		m_PauseDelete;
	/// <summary>
	/// When set, disabling the object runs the completion path: the delegate, a destroy if
	/// m_DoneDelete is set, and disarming.
	/// </summary>
	[SerializeField] private bool		m_DisableDelete;

	private ParticleSystem[]	m_Particles;
	private Animation[]			m_Animations;
	/// <summary>
	/// Update checks for completion only while this is true. Awake or Play set it; completion or a
	/// pause-delete clears it.
	/// </summary>
	private bool				m_Playing;
	private System.Action<ActiveParticleAnimation>	m_DoneDelegate;

	// アクセッサー

	public System.Action<ActiveParticleAnimation> DoneDelegate {
		get {
			return(m_DoneDelegate);
		}
		set {
			m_DoneDelegate = value;
		}
	}

	public bool DoneDelete {
		set {
			m_DoneDelete = value;
		}
	}

	public bool PauseDelete {
		set {
			m_PauseDelete = value;
		}
	}

	public bool DisableDelete {
		set {
			m_DisableDelete = value;
		}
	}

	/// <summary>
	/// いずれかのパーティクル・アニメーションが生存中なら true を返します。
	/// </summary>
	public bool IsAlive {
		get {
			// A system still counts while it has live particles. With no components at all the
			// result is false.
			foreach (ParticleSystem particle in m_Particles) {
				if(particle.IsAlive() == true) {
					return true;
				}
			}
			
			foreach (Animation anim in m_Animations) {
				if(anim.isPlaying == true) {
					return true;
				}
			}
			
			return false;
		}
	}

	/// <summary>
	/// いずれかのパーティクル・アニメーションがアクティブなら true を返します。
	/// </summary>
	public bool IsPlaying {
		get {
			foreach (ParticleSystem particle in m_Particles) {
				// Stricter than IsAlive: a paused or stopped system does not count, even with
				// particles still visible.
				if(particle.isPlaying == true && particle.isPaused == false && particle.isStopped == false) {
					return true;
				}
			}
			
			foreach (Animation anim in m_Animations) {
				if(anim.isPlaying == true) {
					return true;
				}
			}
			
			return false;
		}
	}

	// 初期化

	private void Awake() {
		// パーティクル
		m_Particles = this.GetComponentsInChildren<ParticleSystem>();

		// Only the flag is derived here; nothing is started, because auto-play components begin on
		// their own.
		foreach (ParticleSystem particle in m_Particles) {
			if (particle.playOnAwake == true) {
				m_Playing = true;
				break;
			}
		}

		// アニメーション
		m_Animations = this.GetComponentsInChildren<Animation>();
		
		foreach (Animation anim in m_Animations) {
			if (anim.playAutomatically == true) {
				m_Playing = true;
				break;
			}
		}
	}

	// 開始

	private void Start() {}

	// 更新

	private void Update() {
		if (m_Playing == true) {
			// 完了した？
			if(IsAlive == false) {
				// 関数が登録されていれば
				if (m_DoneDelegate != null) {
					// 呼ぶ
					m_DoneDelegate(this);
				}

				// GameObject を削除する？
				if (m_DoneDelete == true) {
					// Destroy takes effect at the end of the frame, so the lines below still run
					// this frame.
					Destroy(gameObject);
				}
				
				// 再生していない
				m_Playing = false;
			}
			
			// 全てアクティブでなくなった？
			if(IsPlaying == false) {
				// GameObject を削除する？
				if (m_PauseDelete == true) {
					// This path can run while IsAlive is still true, for example with paused
					// particles, and it skips the done delegate.
					Destroy(gameObject);
					
					// 再生していない
					m_Playing = false;
				}
			}
		}
	}

	private void OnDestroy() {
		m_Particles = null;
		m_Animations = null;
		m_DoneDelegate = null;
	}

	private void OnEnable() {
	}

	private void OnDisable() {
		// GameObject を削除する？
		if (m_DisableDelete == true) {
			// 関数が登録されていれば
			if (m_DoneDelegate != null) {
				// 呼ぶ
				m_DoneDelegate(this);
			}
			
			// GameObject を削除する？
			if (m_DoneDelete == true) {
				Destroy(gameObject);
			}
			
			// 再生していない
			m_Playing = false;
		}
	}

	//////////////////////////////////////////////////
	// パブリック関数
	//////////////////////////////////////////////////

	public void Play() {
		foreach (ParticleSystem particle in m_Particles) {
			particle.Play();
		}

		foreach (Animation anim in m_Animations) {
			anim.Play();
		}
		
		// Stop leaves this flag set, so a stopped effect still reports completion once its
		// particles die out.
		m_Playing = true;
	}

	public void Stop() {
		foreach (ParticleSystem particle in m_Particles) {
			particle.Stop();
		}

		foreach (Animation anim in m_Animations) {
			anim.Stop();
		}
	}
}
