/*
 * Defines the common base for one step of a battle performance. A caller gives each action a
 * BattleSceneComponent and a playback rate through Setup, then drives it by calling Start once,
 * Update repeatedly and Done to decide when to move on. The base keeps those two values and offers
 * helpers that place prefabs under the scene's root or front transform and push the playback rate
 * onto objects or mobile-suit groups. Every virtual hook is empty by default and Done returns
 * true, so a subclass that overrides nothing finishes as soon as it starts.
 */
using UnityEngine;

namespace BattleScene
{
	/// <summary>
	/// シーン内の動き1つを表す基底クラス.
	/// 
	/// 継承してStart()とUpdate(), Done()をオーバーライドして使う。
	/// 基本的にActionDirectorで管理していて、Stack構造に格納したaction classのStart()を順次呼び出す事で連続して戦闘演出シーンテーブルの各discriptionが実行されるようになる。
	/// 各Classで自由に動作開始のタイミングや終了の条件を実装することで柔軟に運用できる。
	/// </summary>
	public abstract class ActionBase
	{
        /// <summary>
        /// Null until Setup runs, and every helper below dereferences it, so Setup has to run
        /// before Start or any Instantiate call.
        /// </summary>
        private BattleSceneComponent m_Component = null;
		/// <summary>
		/// Stays at 1.0, normal speed, until Setup replaces it.
		/// </summary>
		private float m_PlaybackRate   = 1.0f;
		
		protected ActionBase() { }

		protected BattleSceneComponent Component { get { return this.m_Component; } }
		protected float PlaybackRate { get { return this.m_PlaybackRate; } }

		/// <summary>
		/// アクションの初期化.
		/// 戦闘演出シーンの基本処理を担うBattleSceneComponentと再生速度を取り込む
		/// </summary>
        public void Setup(BattleSceneComponent component, float playbackRate)
		{
            this.m_Component = component;
			this.m_PlaybackRate = playbackRate;
		}

		/// <summary>
		/// ゲームオブジェクトを階層内に配置する
		/// </summary>
		protected GameObject Instantiate(string prefabName)
		{
            // Ordinary objects go under RootTransform, while InstantiateCutin below uses
            // FrontTransform instead.
            return Utility.Instantiate(prefabName, this.m_Component.RootTransform);
		}

		/// <summary>
		/// カットインを配置する
		/// </summary>
		protected GameObject InstantiateCutin(string prefabName)
		{
            return Utility.Instantiate(prefabName, this.m_Component.FrontTransform);
		}

		/// <summary>
		/// エフェクトを階層内に配置する
		/// </summary>
		protected GameObject InstantiateEffect(string prefabName)
		{
            return Utility.InstantiateEffect(prefabName, this.m_Component.RootTransform);
		}

		/// <summary>
		/// ゲームオブジェクトの再生速度を適用する
		/// </summary>
		protected void ApplayPlaybackRate(GameObject go)
		{
			// Uses the rate captured by Setup; subclasses call it on each spawned object so that
			// object keeps pace with the scene speed.
			Utility.ApplayPlaybackRate(go, this.m_PlaybackRate);
		}

		/// <summary>
		/// 機体の再生速度を適用する
		/// </summary>
		protected void ApplayPlaybackRate(BattleSceneGroupMobileSuit group)
		{
			group.ApplyPlaybackRate(this.m_PlaybackRate);
		}

        /// <summary>
        /// アクション開始処理
        /// </summary>
		virtual public void Start() {}

        /// <summary>
        /// アクション更新処理
        /// </summary>
		virtual public void Update() {}

		/// <summary>
		/// 終了判定
		/// 現在のアクションの終了条件を満たしていたら、次のアクションを実行するようになる
        /// </summary>
        /// <returns>true:終了済み false:進行中</returns>
		virtual public bool Done() { return true; }

		/// <summary>
		/// 強制的に終了させる
		/// </summary>
		virtual public void Clear() {}
	}
}
