/*
 * A support actor whose display name uses the fixed [SP] tag where units show their position; the
 * name comes from BaseData's supporter table by Id.
 */
using UnityEngine;

namespace BattleSceneScript {
	public class Support : Actor {
		public Support() {
		}

		public override string GetName() {
			return string.Format(
				"{0}{1}{2}{3}",
				(Side == TeamSide.Attack ? "[A]" : "[D]"),
				DisplaySetting.GetIconColorString(Side),
				"[SP]",
				GetActorName());
		}

		public override string GetActorName() {
			return string.Format("{0}{1}[-]", DisplaySetting.GetNameColorString(Side), BaseData.GetSupporterName(Id));
		}

		public override string GetSpecialWeaponName() {
			return "none";
		}

		/// <summary>
		/// Skill names are colored with the side's skill-name prefix, the same as for units.
		/// </summary>
		public override string GetSkillName(int skillId) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetSkillNameColorString(Side), BaseData.GetSkillName(skillId));
		}
	}
}
