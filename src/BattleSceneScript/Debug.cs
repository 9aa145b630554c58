/*
 * Exposes a static hook from WeaponType to AttackType that starts as null.
 */
using System;

namespace BattleSceneScript {
	public class Debug {
		public static Func<WeaponType, AttackType> getAttackType = null;
	}
}
