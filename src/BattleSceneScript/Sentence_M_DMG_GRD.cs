/*
 * Pushes a guard event for a unit with the weapon category, the weapon type and the reduction
 * amount, all read as integers.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// ガードによるダメージ軽減
	//---------------------------------
	// パラメータ
	// 0 : M-DMG-GRD
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : ウエポンカテゴリー
	// 5 : ウエポンタイプ
	// 6 : 減少量(少ない場合は0)
	public class Sentence_M_DMG_GRD : SentenceBase {
		public Sentence_M_DMG_GRD() {
		}

		public override string GetCode() {
			return "M-DMG-GRD";
		}

		protected override int GetNumArgument() {
			return 6;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			// Unlike the barrier line, the guard line carries a reduction value as a sixth field.
			Context.PushGuard(
				actor,
				(WeaponCategory)int.Parse(arguments[4]),
				(WeaponType)int.Parse(arguments[5]),
				int.Parse(arguments[6]));
		}
	}
}
