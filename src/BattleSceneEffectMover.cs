/// <summary>
/// Starts the effect's movement from one point to another, but only for the long-range attack types
/// listed in the switch. For each of those it looks up the animation state named after the
/// Animation component's default clip. It passes that state and both endpoints to the inherited
/// StartMove overload and returns that call's result. Any other attack type, or a clip with no
/// matching state, falls through and returns false, so callers can tell whether a move began.
/// </summary>
public class BattleSceneEffectMover : BattleSceneObjectMover
{
	public bool StartMove(BattleSceneScript.AttackType attackType, UnityEngine.Vector3 from, UnityEngine.Vector3 to)
	{
		switch (attackType)
		{
		case BattleSceneScript.AttackType.LongBeamPink:
		case BattleSceneScript.AttackType.LongBeamYellow:
		case BattleSceneScript.AttackType.LongBeamGreen:
		case BattleSceneScript.AttackType.LongBeamBlue:
		case BattleSceneScript.AttackType.LongBeamSpecial:
		case BattleSceneScript.AttackType.LongMegaBeamYellow:
		case BattleSceneScript.AttackType.LongMegaBeamPink:
		case BattleSceneScript.AttackType.LongMegaBeamBlue:
		case BattleSceneScript.AttackType.LongFunnelNewGundam:
		case BattleSceneScript.AttackType.LongFunnelElmeth:
		case BattleSceneScript.AttackType.LongFunnelZeong:
		case BattleSceneScript.AttackType.LongFunnelQubeley:
		case BattleSceneScript.AttackType.LongFunnelSazabi:
		case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
		case BattleSceneScript.AttackType.LongFunnelProvidence:
		case BattleSceneScript.AttackType.LongFunnelLegend:
		case BattleSceneScript.AttackType.LongFunnelGeymalk:
		case BattleSceneScript.AttackType.LongPsycoMega:
		case BattleSceneScript.AttackType.LongMeteorFullBurst:
		case BattleSceneScript.AttackType.LongBazookaLarge:
		case BattleSceneScript.AttackType.LongBazookaSmall:
		case BattleSceneScript.AttackType.LongCannonLarge:
		case BattleSceneScript.AttackType.LongCannonSmall:
		case BattleSceneScript.AttackType.LongMissileL:
		case BattleSceneScript.AttackType.LongMissileM:
		case BattleSceneScript.AttackType.LongMissileS:
		case BattleSceneScript.AttackType.LongBulletSingle:
		case BattleSceneScript.AttackType.LongBulletMultiple:
		case BattleSceneScript.AttackType.LongRailGun:
		case BattleSceneScript.AttackType.LongBeamMagnum:
		case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
		case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
		case BattleSceneScript.AttackType.LongDestroyBeam:
		case BattleSceneScript.AttackType.LongDestroyScylla:
		case BattleSceneScript.AttackType.LongEnergyBullet:
		{
			// The Animation indexer yields null when no state has that name, and the check below
			// turns that into a false result instead of a move.
			UnityEngine.AnimationState animationState = base.Animation[base.Animation.clip.name];
			if (animationState != null)
			{
				return StartMove(animationState, from, to);
			}
			break;
		}
		}
		return false;
	}
}
