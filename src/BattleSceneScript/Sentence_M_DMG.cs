/*
 * Pushes one damage line for a unit to the context, with the change rate passed as a fraction.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// ダメージ
	//---------------------------------

	// パラメータ
	// 0 : M-DMG
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : 与えたダメージ
	// 5 : 残HP量
	// 6 : ダメージ変化率
	// 7 : EffectType_Wa等
	public class Sentence_M_DMG : SentenceBase {
		public Sentence_M_DMG() {
		}

		public override string GetCode() {
			return "M-DMG";
		}

		protected override int GetNumArgument() {
			return 7;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			// The percentage field is divided by 100, so 150 becomes 1.5.
			float persent = int.Parse(arguments[6]) / 100f;

			Context.PushDamage(
				actor,
				int.Parse(arguments[4]),
				int.Parse(arguments[5]),
				persent,
				(EffectType)int.Parse(arguments[7]));

			// The cut advances after the push, so the first bomb hit stays in the current cut and
			// later lines go to the next one.
			if (((EffectType)int.Parse(arguments[7])) == EffectType.BombAll && BombSkillFlg) {
				Context.IncrementCut();
			}
		}
	}
}
