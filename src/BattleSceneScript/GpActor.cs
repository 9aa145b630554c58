/*
 * An actor known only by the name given at construction. Both name getters return that name
 * without color, and the weapon and skill names are the literal none.
 */
using UnityEngine;

namespace BattleSceneScript {
	public class GpActor : Actor {
		string m_Name = string.Empty;

		public GpActor(string name) {
			m_Name = name;
		}

		public override string GetName() {
			return m_Name;
		}

		public override string GetActorName() {
			return m_Name;
		}

		public override string GetSpecialWeaponName() {
			return "none";
		}

		public override string GetSkillName(int skillId) {
			return "none";
		}
	}
}
