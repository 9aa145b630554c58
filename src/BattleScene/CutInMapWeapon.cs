/*
 * Shows the cut-in for a ready map weapon or EX burst, with the same life cycle as the hospital
 * cut-in. Start spawns the prefab in the front layer, fills in default textures and a localized
 * weapon word, applies the playback rate and plays a sound. The cut-in is then destroyed once
 * playback stops, or at once through Clear.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// マップ武器・EXバーストの準備ができた時のカットイン
    /// </summary>
    public class CutInMapWeapon : ActionBase
	{
		private GameObject m_Instance = null;

        public CutInMapWeapon(int type)
        {
        }
  
        public override void Start()
        {
            // Both flags are false here, while the hospital cut-in passes true first, so the two
            // request different prefab names.
            this.m_Instance = this.InstantiateCutin(PrefabName.GetCutinSkillName(false, false));
            BattleSceneEffectCutin effect = m_Instance.GetComponent<BattleSceneEffectCutin>();
            if (effect != null)
            {
                effect.Initialize(TextureUtil.Path.BATTLE_MS, "ms_default", TextureUtil.Path.BATTLE_PL, "pl_default", getWeaponName());
            }

			this.ApplayPlaybackRate(this.m_Instance);

			SeManager.PlaySE(79);
        }

		public override void Update()
        {
			if (this.m_Instance != null && !Utility.IsPlaying(this.m_Instance))
			{
				GameObject.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
        }

		public override bool Done()
		{
            return (this.m_Instance == null);
		}

		public override void Clear()
		{
			if (this.m_Instance != null)
			{
				GameObject.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}

        /// <summary>
        /// マップ兵器名を取得する
        /// </summary>
        /// <returns>マップ兵器名</returns>
        private string getWeaponName()
        {
            // The localization key is fixed, so every instance shows the same word.
            return Localization.Localize("BATTLE_WORD_BALLISTA");
        }
	}
}
