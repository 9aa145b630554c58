/*
 * Shows the hospital skill cut-in in the front layer. Start spawns the prefab, fills its cut-in
 * component with default unit and pilot textures and the localized hospital word, applies the
 * playback rate and plays a sound. Update destroys the cut-in once it stops playing, which is what
 * Done waits for; Clear destroys it at once.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 病院のカットイン
    /// </summary>
    public class CutInHospital : ActionBase
	{
		private GameObject m_Instance = null;

        public CutInHospital()
        {
        }
  
        public override void Start()
        {
            this.m_Instance = this.InstantiateCutin(PrefabName.GetCutinSkillName(true, false));
            BattleSceneEffectCutin effect = m_Instance.GetComponent<BattleSceneEffectCutin>();
            // Without this component, initialization is skipped, but the object is still tracked
            // for Update and Done.
            if (effect != null)
            {
                effect.Initialize(TextureUtil.Path.BATTLE_MS, "ms_default", TextureUtil.Path.BATTLE_PL, "pl_default", getHospitalName());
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
        /// 病院名を取得する
        /// </summary>
        /// <returns>病院名</returns>
        private string getHospitalName()
        {
            return Localization.Localize("BATTLE_WORD_HOSPITAL");
        }
	}
}
