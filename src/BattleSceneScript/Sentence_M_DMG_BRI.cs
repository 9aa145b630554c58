/*
 * Pushes a barrier event for a unit. The id, side and position fields build the actor, and the two
 * weapon fields are cast to WeaponCategory and WeaponType.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// バリアによるダメージ軽減
	//---------------------------------

	// パラメータ
	// 0 : M-DMG-BRI
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : ウエポンカテゴリー
	// 5 : ウエポンタイプ
	public class Sentence_M_DMG_BRI : SentenceBase {
		public Sentence_M_DMG_BRI() {
		}

		public override string GetCode() {
			return "M-DMG-BRI";
		}

		protected override int GetNumArgument() {
			// Five arguments, so the line needs six words.
			return 5;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushBarrier(
				actor,
				(WeaponCategory)int.Parse(arguments[4]),
				(WeaponType)int.Parse(arguments[5]));
		}
	}
}
