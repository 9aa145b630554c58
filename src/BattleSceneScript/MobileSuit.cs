/*
 * A unit actor whose display name comes from BaseData by Id and is wrapped in its side's colors.
 */
using UnityEngine;

namespace BattleSceneScript {
	public class MobileSuit : Actor {
		public MobileSuit() {
		}

		/// <summary>
		/// Builds [A] for Attack and [D] for any other side, then adds the side's icon string, the
		/// position tag and the colored unit name.
		/// </summary>
		public override string GetName() {
			return string.Format(
				"{0}{1}{2}{3}",
				(Side == TeamSide.Attack ? "[A]" : "[D]"),
				DisplaySetting.GetIconColorString(Side),
				GetPosmaskName(),
				GetActorName());
		}

		public override string GetActorName() {
			return string.Format("{0}{1}[-]", DisplaySetting.GetNameColorString(Side), BaseData.GetMobileSuitName(Id));
		}

		/// <summary>
		/// Returned without a color prefix, unlike the other names.
		/// </summary>
		public override string GetSpecialWeaponName() {
			return BaseData.GetSpecialWeaponName(Id);
		}

		public override string GetSkillName(int skillId) {
			return string.Format("{0}{1}[-]", DisplaySetting.GetSkillNameColorString(Side), BaseData.GetSkillName(skillId));
		}
	}
}
