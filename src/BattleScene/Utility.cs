/*
 * Battle-scene helpers that build prefab paths under one fixed asset folder, spawn and parent
 * effect objects, retune their animations and particles, and map an attack type to effect prefab
 * names, sound ids and tint colors. Load and Instantiate both prefix the given name with c_Path
 * and append ".prefab", and InstantiateEffect builds on Instantiate, so the names returned by the
 * nested lookup classes become full asset paths once passed to them. AttackShoot, BulletMove and
 * DamageHit hold no state: each switch on BattleSceneScript.AttackType picks a left or right
 * prefab variant from a bool, and falls back to string.Empty, -1 or white for any type it does not
 * list. The animation and particle helpers do nothing, or return false, when given a null
 * GameObject.
 */
using UnityEngine;

namespace BattleScene
{
	/// <summary>
	/// Holds only static members and const data, so nothing here depends on an instance or on call
	/// order.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Shared root for every prefab path built below; the trailing slash matters because names
		/// are appended directly, e.g. "Effects/Shots/bullet_cannon_s_l" becomes
		/// "Assets/Resources/Prefabs/BattleScene/Effects/Shots/bullet_cannon_s_l.prefab".
		/// </summary>
		const string c_Path = "Assets/Resources/Prefabs/BattleScene/";

		/// <summary>
		/// Builds the full asset path from c_Path, the name and the ".prefab" extension and returns
		/// whatever ResourceLoader.Load gives for it, without instantiating anything.
		/// </summary>
		public static Object Load(string prefabName)
		{
			return ResourceLoader.Load(string.Format("{0}{1}.prefab", c_Path, prefabName));
		}

		/// <summary>
		/// Uses the same path format as Load, so a name that loads here also resolves for Load; the
		/// transform is handed unchanged to SystemFunction.Instantiate as the intended parent.
		/// </summary>
		public static GameObject Instantiate(string prefabName, Transform transform)
		{
			return SystemFunction.Instantiate(string.Format("{0}{1}.prefab", c_Path, prefabName), transform);
		}

		/// <summary>
		/// Spawns an effect unparented, then, if a transform is given, moves it under that
		/// transform while keeping the prefab's authored local offset and switching it to the
		/// parent's layer; with a null transform the effect stays where Instantiate left it, on its
		/// prefab layer.
		/// </summary>
		public static GameObject InstantiateEffect(string prefabName, Transform transform)
		{
			// Passing null here keeps the new object unparented, so its local position and
			// rotation still equal the values stored in the prefab when they are read next.
			GameObject effect = Instantiate(prefabName, null);

			if (transform != null)
			{
				// エフェクトの位置・回転を初期化
				Vector3 position = effect.transform.localPosition;
				// Both values are captured before reparenting because assigning transform.parent
				// keeps the world pose and recalculates the local one, which would lose the
				// prefab's offset.
				Quaternion rotation = effect.transform.localRotation;

				// transformの子に埋め込み
				effect.transform.parent = transform;

				// Reapplying the saved local values makes the offset relative to the new parent:
				// prefab position (0,1,0) under a parent at (5,0,0) first becomes local (-5,1,0)
				// after parenting, and this restores local (0,1,0), placing the effect at world
				// (5,1,0).
				effect.transform.localPosition = position;
				effect.transform.localRotation = rotation;

				// エフェクトのレイヤーを変更
				NGUITools.SetLayer(effect, transform.gameObject.layer);
			}

			// The same object is returned whether or not it was parented, so callers can keep
			// adjusting it, for example with ApplayPlaybackRate or ScaleParticles.
			return effect;
		}

		/// <summary>
		/// Sets the speed of every AnimationState on the component to rate; a null component is
		/// skipped silently, which lets callers pass the result of GetComponent without checking
		/// it.
		/// </summary>
		public static void SetPlaybackRate(Animation animation, float rate)
		{
			if (animation != null)
			{
				// 再生速度を適用
				foreach (AnimationState state in animation.animation)
				{
					// Speed is a multiplier on normal playback: 1 is normal, 0.5 is half speed and
					// 0 stops the clip from advancing.
					state.speed = rate;
				}
			}
		}

		/// <summary>
		/// Applies one playback rate to the Animation on go and on all of its descendants, so a
		/// multi-part effect stays in sync.
		/// </summary>
		public static void ApplayPlaybackRate(GameObject go, float rate)
		{
			if (go != null)
			{
				// Sets the root's own Animation first; GetComponent may return null here, which
				// SetPlaybackRate ignores.
				SetPlaybackRate(go.GetComponent<Animation>(), rate);

				// GetComponentsInChildren also returns a component on go itself, so the root
				// Animation is set a second time with the same rate and the result does not
				// change; inactive children are not included.
				var animations = go.GetComponentsInChildren<Animation>();
				for (int i = 0; i < animations.Length; ++i)
				{
					SetPlaybackRate(animations[i], rate);
				}
			}
		}

		/// <summary>
		/// Multiplies start size, start speed and gravity modifier of every particle system under
		/// go, inactive ones included, by scale, so an effect can be resized as a whole.
		/// </summary>
		public static void ScaleParticles(GameObject go, float scale)
		{
			if (go != null)
			{
				// The true argument includes inactive objects, so systems that are switched on
				// later are scaled too.
				ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>(true);
				foreach (ParticleSystem particle in particles)
				{
					// Values are multiplied in place rather than set, so repeated calls compound:
					// startSize 0.5 scaled by 2 becomes 1.0, and a second call with 2 makes it
					// 2.0.
					particle.startSize   *= scale;
					particle.startSpeed  *= scale;
					particle.gravityModifier *= scale;
				}
			}
		}

		/// <summary>
		/// Reports whether an animation is running under go, returning false for a null object or
		/// when no Animation is found.
		/// </summary>
		public static bool IsPlaying(GameObject go)
		{
			if (go != null)
			{
				// Only the first Animation found, starting with go itself, is checked; another
				// Animation deeper in the hierarchy that is still playing does not make this
				// return true.
				Animation animation = go.GetComponentInChildren<Animation>();
				if (animation != null && animation.isPlaying)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true as soon as one particle system under go is still alive and false for null
		/// input or when none are alive, which lets a caller wait until all particles have
		/// finished.
		/// </summary>
		public static bool IsPlayingParticle(GameObject go)
		{
			if (go != null)
			{
				// Without the includeInactive argument, systems on inactive objects are left out
				// and cannot keep this returning true.
				ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>();
				foreach (ParticleSystem particle in particles)
				{
					// IsAlive is true while the system is emitting or still has live particles, so
					// a stopped system whose particles are fading still counts as playing.
					if (particle != null && particle.IsAlive())
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Lookups for the shot effect played by long-range attacks; beam, missile, rail gun and
		/// short-range types are not listed here.
		/// </summary>
		public class AttackShoot
		{
			/// <summary>
			/// Maps an attack type to a shot prefab name under Effects/Shots, picking the name
			/// ending in _l when attack is true and _r when false.
			/// </summary>
			public static string GetEffectName(BattleSceneScript.AttackType attackType, bool attack)
			{
				switch (attackType)
				{
					// For example LongBulletSingle with attack true gives
					// "Effects/Shots/bullet_physics_single_l", and with attack false gives the _r
					// name.
					case BattleSceneScript.AttackType.LongBulletSingle:      return attack ? "Effects/Shots/bullet_physics_single_l"   : "Effects/Shots/bullet_physics_single_r";
					case BattleSceneScript.AttackType.LongBulletMultiple:    return attack ? "Effects/Shots/bullet_physics_multiple_l" : "Effects/Shots/bullet_physics_multiple_r";
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					// The eight funnel types in this group share one common prefab pair;
					// LongFunnelZeong on the next line has its own.
					case BattleSceneScript.AttackType.LongFunnelGeymalk:     return attack ? "Effects/Shots/bullet_funnel_cmn_l"       : "Effects/Shots/bullet_funnel_cmn_r";
					case BattleSceneScript.AttackType.LongFunnelZeong:       return attack ? "Effects/Shots/bullet_funnel_c_l"         : "Effects/Shots/bullet_funnel_c_r";
					case BattleSceneScript.AttackType.LongBazookaLarge:      return attack ? "Effects/Shots/bullet_bazooka_l_l"        : "Effects/Shots/bullet_bazooka_l_r";
					case BattleSceneScript.AttackType.LongBazookaSmall:      return attack ? "Effects/Shots/bullet_bazooka_s_l"        : "Effects/Shots/bullet_bazooka_s_r";
					case BattleSceneScript.AttackType.LongCannonLarge:       return attack ? "Effects/Shots/bullet_cannon_l_l"         : "Effects/Shots/bullet_cannon_l_r";
					case BattleSceneScript.AttackType.LongCannonSmall:       return attack ? "Effects/Shots/bullet_cannon_s_l"         : "Effects/Shots/bullet_cannon_s_r";
					case BattleSceneScript.AttackType.LongEnergyBullet:      return attack ? "Effects/Shots/bullet_energy_bullet_l"    : "Effects/Shots/bullet_energy_bullet_r";
				}
				// Every type not listed above, such as the beam and missile types, yields an empty
				// name rather than a path.
				return string.Empty;
			}

			/// <summary>
			/// Returns false for all nine funnel types, LongFunnelZeong included, and true for
			/// every other type, including types that GetEffectName gives no shot effect for.
			/// </summary>
			public static bool IsFrontPosition(BattleSceneScript.AttackType attackType)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelZeong:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					// LongFunnelZeong is listed here with the other funnels, although
					// GetEffectName gives it a separate prefab.
					case BattleSceneScript.AttackType.LongFunnelGeymalk:     return false;
				}
				// The default is true, so a newly added attack type counts as a front position
				// unless it is added to the list above.
				return true;
			}
		}

		/// <summary>
		/// Lookups for the projectile that travels toward the target: its prefab, sound id, tint
		/// color and whether it stays at a fixed position.
		/// </summary>
		public class BulletMove
		{
			/// <summary>
			/// Maps an attack type to a projectile prefab name under Effects/Bullets, the _l name
			/// when attack is true and the _r name when false; unlisted types give an empty string.
			/// </summary>
			public static string GetMainEffectName(BattleSceneScript.AttackType attackType, bool attack)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.LongBeamPink:
					case BattleSceneScript.AttackType.LongBeamYellow:
					case BattleSceneScript.AttackType.LongBeamGreen:
					// All four colored beams share one prefab pair; within this class,
					// GetMaterialColor is what gives them different values: magenta, yellow, green
					// or blue.
					case BattleSceneScript.AttackType.LongBeamBlue:          return attack ? "Effects/Bullets/bullet_beam_l"           : "Effects/Bullets/bullet_beam_r";
					case BattleSceneScript.AttackType.LongBeamSpecial:       return attack ? "Effects/Bullets/bullet_beam_special_l"   : "Effects/Bullets/bullet_beam_special_r";
					case BattleSceneScript.AttackType.LongMegaBeamYellow:    return attack ? "Effects/Bullets/bullet_beam_mega_l"      : "Effects/Bullets/bullet_beam_mega_r";
					case BattleSceneScript.AttackType.LongMegaBeamPink:      return attack ? "Effects/Bullets/bullet_beam_mega_pink_l" : "Effects/Bullets/bullet_beam_mega_pink_r";
					case BattleSceneScript.AttackType.LongMegaBeamBlue:      return attack ? "Effects/Bullets/bullet_beam_mega_blue_l" : "Effects/Bullets/bullet_beam_mega_blue_r";
					case BattleSceneScript.AttackType.LongMissileL:          return attack ? "Effects/Bullets/bullet_missile_l_l"      : "Effects/Bullets/bullet_missile_l_r";
					case BattleSceneScript.AttackType.LongMissileM:          return attack ? "Effects/Bullets/bullet_missile_m_l"      : "Effects/Bullets/bullet_missile_m_r";
					case BattleSceneScript.AttackType.LongMissileS:          return attack ? "Effects/Bullets/bullet_missile_s_l"      : "Effects/Bullets/bullet_missile_s_r";
					case BattleSceneScript.AttackType.LongBulletSingle:      return attack ? "Effects/Bullets/bullet_physics_single_l"   : "Effects/Bullets/bullet_physics_single_r";
					case BattleSceneScript.AttackType.LongBulletMultiple:    return attack ? "Effects/Bullets/bullet_physics_multiple_l" : "Effects/Bullets/bullet_physics_multiple_r";
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					// As in AttackShoot, the eight funnel types share the common pair while
					// LongFunnelZeong uses its own prefab, and the folder is Effects/Bullets
					// rather than Effects/Shots.
					case BattleSceneScript.AttackType.LongFunnelGeymalk:     return attack ? "Effects/Bullets/bullet_funnel_cmn_l"       : "Effects/Bullets/bullet_funnel_cmn_r";
					case BattleSceneScript.AttackType.LongFunnelZeong:       return attack ? "Effects/Bullets/bullet_funnel_c_l"         : "Effects/Bullets/bullet_funnel_c_r";
					case BattleSceneScript.AttackType.LongBazookaLarge:      return attack ? "Effects/Bullets/bullet_bazooka_l_l"        : "Effects/Bullets/bullet_bazooka_l_r";
					case BattleSceneScript.AttackType.LongBazookaSmall:      return attack ? "Effects/Bullets/bullet_bazooka_s_l"        : "Effects/Bullets/bullet_bazooka_s_r";
					case BattleSceneScript.AttackType.LongCannonLarge:       return attack ? "Effects/Bullets/bullet_cannon_l_l"         : "Effects/Bullets/bullet_cannon_l_r";
					case BattleSceneScript.AttackType.LongCannonSmall:       return attack ? "Effects/Bullets/bullet_cannon_s_l"         : "Effects/Bullets/bullet_cannon_s_r";
					case BattleSceneScript.AttackType.LongRailGun:           return attack ? "Effects/Bullets/bullet_railgun_l"          : "Effects/Bullets/bullet_railgun_r";
					case BattleSceneScript.AttackType.LongBeamMagnum:        return attack ? "Effects/Bullets/bullet_beam_magnum_l"      : "Effects/Bullets/bullet_beam_magnum_r";
					case BattleSceneScript.AttackType.LongSpecialFullBurstOne:return attack? "Effects/Bullets/bullet_full_burst_one_l"    : "Effects/Bullets/bullet_full_burst_one_r";
					case BattleSceneScript.AttackType.LongSpecialFullBurstAll:return attack? "Effects/Bullets/bullet_full_burst_all_l"    : "Effects/Bullets/bullet_full_burst_all_r";
					case BattleSceneScript.AttackType.LongMeteorFullBurst:   return attack ? "Effects/Bullets/bullet_meteor_full_burst_l" : "Effects/Bullets/bullet_meteor_full_burst_r";
					case BattleSceneScript.AttackType.LongPsycoMega:         return attack ? "Effects/Bullets/bullet_psyco_mega_l" : "Effects/Bullets/bullet_psyco_mega_r";
					case BattleSceneScript.AttackType.LongDestroyBeam:       return attack ? "Effects/Bullets/bullet_destry_l" : "Effects/Bullets/bullet_destry_r";
					case BattleSceneScript.AttackType.LongDestroyScylla:     return attack ? "Effects/Bullets/bullet_destry_scylla_l" : "Effects/Bullets/bullet_destry_scylla_r";
					case BattleSceneScript.AttackType.LongEnergyBullet:      return attack ? "Effects/Bullets/bullet_energy_bullet_l" : "Effects/Bullets/bullet_energy_bullet_r";
				}
				// Short-range types and any other unlisted type fall through to an empty name.
				return string.Empty;
			}

			/// <summary>
			/// Maps an attack type to a sound effect id for the projectile; several types share an
			/// id, for example LongBeamMagnum returns the same value as LongBeamPink, and
			/// LongBeamSpecial the same value as the full-burst group.
			/// </summary>
			public static int GetMainSeId(BattleSceneScript.AttackType attackType)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.LongBeamPink:          return 54;
					case BattleSceneScript.AttackType.LongBeamYellow:        return 56;
					case BattleSceneScript.AttackType.LongBeamGreen:         return 53;
					// Some listed types return -1 explicitly, the same value the default gives
					// below, so a caller cannot tell a listed type with -1 from an unlisted one.
					case BattleSceneScript.AttackType.LongBeamBlue:          return -1;
					case BattleSceneScript.AttackType.LongBeamSpecial:       return 55;
					case BattleSceneScript.AttackType.LongMegaBeamYellow:
					case BattleSceneScript.AttackType.LongMegaBeamPink:
					case BattleSceneScript.AttackType.LongMegaBeamBlue:      return 61;
					case BattleSceneScript.AttackType.LongMissileL:          return 62;
					case BattleSceneScript.AttackType.LongMissileM:          return 63;
					case BattleSceneScript.AttackType.LongMissileS:          return 64;
					case BattleSceneScript.AttackType.LongBulletSingle:      return 58;
					case BattleSceneScript.AttackType.LongBulletMultiple:    return 57;
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelZeong:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					case BattleSceneScript.AttackType.LongFunnelGeymalk:     return -1;
					case BattleSceneScript.AttackType.LongBazookaLarge:      return 51;
					case BattleSceneScript.AttackType.LongBazookaSmall:      return 52;
					case BattleSceneScript.AttackType.LongCannonLarge:       return -1;
					case BattleSceneScript.AttackType.LongCannonSmall:       return -1;
					case BattleSceneScript.AttackType.LongRailGun:           return -1;
					case BattleSceneScript.AttackType.LongBeamMagnum:        return 54;
					case BattleSceneScript.AttackType.LongPsycoMega:
					case BattleSceneScript.AttackType.LongMeteorFullBurst:
					case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
					case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
					case BattleSceneScript.AttackType.LongDestroyBeam:
					case BattleSceneScript.AttackType.LongDestroyScylla:     return 55;
					case BattleSceneScript.AttackType.LongEnergyBullet:  return -1;
				}
				// Any type not in the switch, short-range attacks included, returns -1.
				return -1;
			}

			/// <summary>
			/// Gives the tint for a projectile: funnels follow their unit's color and the four
			/// colored beams and two mega beams follow their names; everything else is white.
			/// </summary>
			public static Color GetMaterialColor(BattleSceneScript.AttackType attackType)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongBeamPink:          
					// LongFunnelNewGundam is grouped with the pink beams, so its funnel shots
					// share their magenta tint.
					case BattleSceneScript.AttackType.LongMegaBeamPink:      return Color.magenta;

					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelZeong:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelGeymalk:
					case BattleSceneScript.AttackType.LongBeamYellow:        
					case BattleSceneScript.AttackType.LongMegaBeamYellow:    return Color.yellow;

					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					case BattleSceneScript.AttackType.LongBeamGreen:         return Color.green;

					case BattleSceneScript.AttackType.LongBeamBlue:          return Color.blue;
				}
				// Types not listed, such as LongBeamSpecial, LongMegaBeamBlue, missiles and
				// physical bullets, get white.
				return Color.white;
			}

			/// <summary>
			/// Returns true for the nine funnel types plus LongMeteorFullBurst,
			/// LongSpecialFullBurstAll and LongDestroyScylla; their counterparts
			/// LongSpecialFullBurstOne and LongDestroyBeam are not listed and return false.
			/// </summary>
			public static bool IsFixedPosition(BattleSceneScript.AttackType attackType)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelZeong:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					case BattleSceneScript.AttackType.LongFunnelGeymalk:
					case BattleSceneScript.AttackType.LongMeteorFullBurst:
					case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
					case BattleSceneScript.AttackType.LongDestroyScylla:     return true;
				}
				// The default is false, so a new type counts as fixed only when added to the list
				// above.
				return false;
			}
		}

		/// <summary>
		/// Lookups for the hit effect shown on the target: its prefab, sound id and tint, covering
		/// both short-range and long-range attack types.
		/// </summary>
		public class DamageHit
		{
			/// <summary>
			/// Maps an attack type to a hit prefab under Effects/Damages, the _l name when defense
			/// is true and the _r name when false; the flag is named defense here, unlike attack in
			/// the other two classes.
			/// </summary>
			public static string GetMainEffectName(BattleSceneScript.AttackType attackType, bool defense)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.ShortSlashLargePink:   
					case BattleSceneScript.AttackType.ShortSlashLargeYellow: 
					case BattleSceneScript.AttackType.ShortSlashLargeGreen:  
					// The color variants of a slash size share one prefab pair; color comes only
					// from GetMaterialColor, for example ShortSlashLargeGreen and
					// ShortSlashLargeBlue both give "Effects/Damages/slash_l_l" when defense is
					// true.
					case BattleSceneScript.AttackType.ShortSlashLargeBlue:   return defense ? "Effects/Damages/slash_l_l"      : "Effects/Damages/slash_l_r";
					case BattleSceneScript.AttackType.ShortSlashMiddlePink:  
					case BattleSceneScript.AttackType.ShortSlashMiddleYellow:
					case BattleSceneScript.AttackType.ShortSlashMiddleGreen: 
					case BattleSceneScript.AttackType.ShortSlashMiddleBlue:  return defense ? "Effects/Damages/slash_m_l"      : "Effects/Damages/slash_m_r";
					case BattleSceneScript.AttackType.ShortSlashSmallPink:   
					case BattleSceneScript.AttackType.ShortSlashSmallYellow: 
					case BattleSceneScript.AttackType.ShortSlashSmallGreen:  
					case BattleSceneScript.AttackType.ShortSlashSmallBlue:   return defense ? "Effects/Damages/slash_s_l"      : "Effects/Damages/slash_s_r";
					case BattleSceneScript.AttackType.ShortThrustPink:       
					case BattleSceneScript.AttackType.ShortThrustYellow:     
					case BattleSceneScript.AttackType.ShortThrustGreen:      
					case BattleSceneScript.AttackType.ShortThrustBlue:       return defense ? "Effects/Damages/thrust_l"       : "Effects/Damages/thrust_r";
					case BattleSceneScript.AttackType.ShortBlowLarge:        return defense ? "Effects/Damages/blow_l_l"       : "Effects/Damages/blow_l_r";
					case BattleSceneScript.AttackType.ShortBlowSmall:        return defense ? "Effects/Damages/blow_s_l"       : "Effects/Damages/blow_s_r";
					case BattleSceneScript.AttackType.ShortBlowMultipleSmall:return defense ? "Effects/Damages/blow_multi_s_l" : "Effects/Damages/blow_multi_s_r";
					case BattleSceneScript.AttackType.ShortBlowShining:      return defense ? "Effects/Damages/blow_shining_l" : "Effects/Damages/blow_shining_r";
					case BattleSceneScript.AttackType.ShortBlowMaster:       return defense ? "Effects/Damages/blow_master_l"  : "Effects/Damages/blow_master_r";
					case BattleSceneScript.AttackType.ShortBeamSlashZ:       return defense ? "Effects/Damages/slash_z_l"      : "Effects/Damages/slash_z_r";
					case BattleSceneScript.AttackType.LongBeamPink:   
					case BattleSceneScript.AttackType.LongBeamYellow:
					case BattleSceneScript.AttackType.LongBeamGreen:  
					case BattleSceneScript.AttackType.LongBeamBlue:   
					case BattleSceneScript.AttackType.LongBeamSpecial:
					case BattleSceneScript.AttackType.LongMegaBeamYellow:
					case BattleSceneScript.AttackType.LongMegaBeamPink:
					case BattleSceneScript.AttackType.LongMegaBeamBlue:
					// Every beam type, all three mega beams and LongBeamMagnum share the plain
					// beam hit prefab.
					case BattleSceneScript.AttackType.LongBeamMagnum:        return defense ? "Effects/Damages/bullet_beam_l"      : "Effects/Damages/bullet_beam_r";
					case BattleSceneScript.AttackType.LongMissileL:
					case BattleSceneScript.AttackType.LongMissileM:
					case BattleSceneScript.AttackType.LongMissileS:          return defense ? "Effects/Damages/bullet_missile_l"   : "Effects/Damages/bullet_missile_r";
					case BattleSceneScript.AttackType.LongBulletSingle:      
					case BattleSceneScript.AttackType.LongBulletMultiple:    return defense ? "Effects/Damages/bullet_physics_l"   : "Effects/Damages/bullet_physics_r";
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					case BattleSceneScript.AttackType.LongFunnelGeymalk:     return defense ? "Effects/Damages/bullet_funnel_cmn_l" : "Effects/Damages/bullet_funnel_cmn_r";
					case BattleSceneScript.AttackType.LongFunnelZeong:       return defense ? "Effects/Damages/bullet_funnel_c_l"   : "Effects/Damages/bullet_funnel_c_r";
					case BattleSceneScript.AttackType.LongBazookaLarge:      
					// Bazookas, and on the following lines cannons and LongEnergyBullet, reuse the
					// missile hit prefab instead of having their own.
					case BattleSceneScript.AttackType.LongBazookaSmall:      return defense ? "Effects/Damages/bullet_missile_l"  : "Effects/Damages/bullet_missile_r";
					case BattleSceneScript.AttackType.LongCannonLarge:      return defense ? "Effects/Damages/bullet_missile_l" : "Effects/Damages/bullet_missile_r";
					case BattleSceneScript.AttackType.LongCannonSmall:      return defense ? "Effects/Damages/bullet_missile_l" : "Effects/Damages/bullet_missile_r";
					case BattleSceneScript.AttackType.LongRailGun:           return defense ? "Effects/Damages/bullet_railgun_l"  : "Effects/Damages/bullet_railgun_r";
					case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
					// The full-burst, meteor, psyco and destroy types all reuse the beam hit
					// prefab, even though each has its own projectile prefab in BulletMove.
					case BattleSceneScript.AttackType.LongSpecialFullBurstAll:    return defense ? "Effects/Damages/bullet_beam_l" : "Effects/Damages/bullet_beam_r";
					case BattleSceneScript.AttackType.LongMeteorFullBurst:        return defense ? "Effects/Damages/bullet_beam_l" : "Effects/Damages/bullet_beam_r";
					case BattleSceneScript.AttackType.LongPsycoMega:              return defense ? "Effects/Damages/bullet_beam_l" : "Effects/Damages/bullet_beam_r";
					case BattleSceneScript.AttackType.LongDestroyBeam:            return defense ? "Effects/Damages/bullet_beam_l" : "Effects/Damages/bullet_beam_r";
					case BattleSceneScript.AttackType.LongDestroyScylla:          return defense ? "Effects/Damages/bullet_beam_l" : "Effects/Damages/bullet_beam_r";
					case BattleSceneScript.AttackType.LongEnergyBullet:      return defense ? "Effects/Damages/bullet_missile_l" : "Effects/Damages/bullet_missile_r";
				}
				// Types not listed above fall back to an empty name.
				return string.Empty;
			}

			/// <summary>
			/// Maps an attack type to a hit sound id; ids are shared widely, for example all beams,
			/// funnels and full-burst types return 48, and all missile, bazooka, cannon, rail gun
			/// and energy bullet types return 50.
			/// </summary>
			public static int GetMainSeId(BattleSceneScript.AttackType attackType)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.ShortSlashLargePink:   return 70;
					case BattleSceneScript.AttackType.ShortSlashLargeYellow: return 110;
					// Some color variants return -1, the same value the default gives, while
					// ShortSlashMiddleGreen and ShortSlashMiddleBlue return ids, so a sound's
					// presence does not follow a color or size rule.
					case BattleSceneScript.AttackType.ShortSlashLargeGreen:  return -1;
					case BattleSceneScript.AttackType.ShortSlashLargeBlue:   return -1;
					case BattleSceneScript.AttackType.ShortSlashMiddlePink:  return 72;
					case BattleSceneScript.AttackType.ShortSlashMiddleYellow:return 73;
					case BattleSceneScript.AttackType.ShortSlashMiddleGreen: return 71;
					case BattleSceneScript.AttackType.ShortSlashMiddleBlue:  return 72;
					case BattleSceneScript.AttackType.ShortSlashSmallPink:   return 72;
					case BattleSceneScript.AttackType.ShortSlashSmallYellow: return 74;
					case BattleSceneScript.AttackType.ShortSlashSmallGreen:  return -1;
					case BattleSceneScript.AttackType.ShortSlashSmallBlue:   return -1;
					case BattleSceneScript.AttackType.ShortThrustPink:       return 75;
					case BattleSceneScript.AttackType.ShortThrustYellow:     return 76;
					case BattleSceneScript.AttackType.ShortThrustGreen:      return -1;
					case BattleSceneScript.AttackType.ShortThrustBlue:       return -1;
					case BattleSceneScript.AttackType.ShortBlowLarge:        return 68;
					case BattleSceneScript.AttackType.ShortBlowSmall:        return 69;
					case BattleSceneScript.AttackType.ShortBlowMultipleSmall:return 135;
					case BattleSceneScript.AttackType.ShortBlowShining:      return 68;
					case BattleSceneScript.AttackType.ShortBlowMaster:       return 68;
					case BattleSceneScript.AttackType.ShortBeamSlashZ:       return 70;
					case BattleSceneScript.AttackType.LongBeamPink:   
					case BattleSceneScript.AttackType.LongBeamYellow:
					case BattleSceneScript.AttackType.LongBeamGreen:  
					case BattleSceneScript.AttackType.LongBeamBlue:   
					case BattleSceneScript.AttackType.LongBeamSpecial:
					case BattleSceneScript.AttackType.LongMegaBeamYellow:
					case BattleSceneScript.AttackType.LongMegaBeamPink:
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelZeong:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					case BattleSceneScript.AttackType.LongFunnelGeymalk:
					// LongMegaBeamBlue is not in this group, unlike its yellow and pink siblings,
					// so it falls through to -1 at the end.
					case BattleSceneScript.AttackType.LongBeamMagnum:        return 48;
					case BattleSceneScript.AttackType.LongBazookaLarge:      
					case BattleSceneScript.AttackType.LongBazookaSmall:      
					case BattleSceneScript.AttackType.LongCannonLarge:      
					case BattleSceneScript.AttackType.LongCannonSmall:      
					case BattleSceneScript.AttackType.LongMissileL:          
					case BattleSceneScript.AttackType.LongMissileM:          
					case BattleSceneScript.AttackType.LongMissileS:
					case BattleSceneScript.AttackType.LongRailGun:           return 50;
					case BattleSceneScript.AttackType.LongBulletSingle:      
					case BattleSceneScript.AttackType.LongBulletMultiple:    return 49;
					case BattleSceneScript.AttackType.LongPsycoMega:
					case BattleSceneScript.AttackType.LongMeteorFullBurst:
					case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
					case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
					case BattleSceneScript.AttackType.LongDestroyBeam:
					case BattleSceneScript.AttackType.LongDestroyScylla:     return 48;
					case BattleSceneScript.AttackType.LongEnergyBullet:    return 50;
				}
				// Any type not in the switch returns -1.
				return -1;
			}

			/// <summary>
			/// Gives the hit tint: slash and thrust variants follow their color names, funnels
			/// match the tints BulletMove.GetMaterialColor gives them, and ShortBeamSlashZ is
			/// magenta.
			/// </summary>
			public static Color GetMaterialColor(BattleSceneScript.AttackType attackType)
			{
				switch (attackType)
				{
					case BattleSceneScript.AttackType.ShortSlashLargePink:   
					case BattleSceneScript.AttackType.ShortSlashMiddlePink:  
					case BattleSceneScript.AttackType.ShortSlashSmallPink:   
					case BattleSceneScript.AttackType.LongFunnelNewGundam:
					case BattleSceneScript.AttackType.ShortThrustPink:
					case BattleSceneScript.AttackType.LongBeamPink:          
					case BattleSceneScript.AttackType.LongMegaBeamPink:
					// ShortBeamSlashZ shares magenta with the pink variants, although it has its
					// own hit prefab.
					case BattleSceneScript.AttackType.ShortBeamSlashZ:       return Color.magenta;
					
					case BattleSceneScript.AttackType.ShortSlashLargeYellow: 
					case BattleSceneScript.AttackType.ShortSlashMiddleYellow:
					case BattleSceneScript.AttackType.ShortSlashSmallYellow: 
					case BattleSceneScript.AttackType.LongFunnelElmeth:
					case BattleSceneScript.AttackType.LongFunnelZeong:
					case BattleSceneScript.AttackType.LongFunnelQubeley:
					case BattleSceneScript.AttackType.LongFunnelSazabi:
					case BattleSceneScript.AttackType.LongFunnelGeymalk:
					case BattleSceneScript.AttackType.ShortThrustYellow:     
					case BattleSceneScript.AttackType.LongBeamYellow:        
					case BattleSceneScript.AttackType.LongMegaBeamYellow:    return Color.yellow;
					
					case BattleSceneScript.AttackType.ShortSlashLargeGreen:  
					case BattleSceneScript.AttackType.ShortSlashMiddleGreen: 
					case BattleSceneScript.AttackType.ShortSlashSmallGreen:  
					case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
					case BattleSceneScript.AttackType.LongFunnelProvidence:
					case BattleSceneScript.AttackType.LongFunnelLegend:
					case BattleSceneScript.AttackType.ShortThrustGreen:      
					case BattleSceneScript.AttackType.LongBeamGreen:         return Color.green;
					
					case BattleSceneScript.AttackType.ShortSlashLargeBlue:   
					case BattleSceneScript.AttackType.ShortSlashMiddleBlue:  
					case BattleSceneScript.AttackType.ShortSlashSmallBlue:   
					case BattleSceneScript.AttackType.ShortThrustBlue:       
					case BattleSceneScript.AttackType.LongBeamBlue:          return Color.blue;
				}
				// The blow types, LongBeamSpecial, LongMegaBeamBlue and every other unlisted type
				// get white.
				return Color.white;
			}
		}
	}
}
