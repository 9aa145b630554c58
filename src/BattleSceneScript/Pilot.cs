/*
 * A pilot actor with the same name layout as a unit, but its name comes from BaseData's pilot
 * table by Id, and its weapon and skill names are the literal none.
 */
using UnityEngine;

namespace BattleSceneScript {
	public class Pilot : Actor {
		public Pilot() {
		}

		public override string GetName() {
			return string.Format(
				"{0}{1}{2}{3}",
				(Side == TeamSide.Attack ? "[A]" : "[D]"),
				DisplaySetting.GetIconColorString(Side),
				GetPosmaskName(),
				GetActorName());
		}

		public override string GetActorName() {
			return string.Format("{0}{1}[-]", DisplaySetting.GetNameColorString(Side), BaseData.GetPilotName(Id));
		}

		public override string GetSpecialWeaponName() {
			return "none";
		}

		public override string GetSkillName(int skillId) {
			return "none";
		}
	}
}
