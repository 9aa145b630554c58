/*
 * Pushes a weapon-driven damage change for a unit. The category, range and integer value are
 * packed into a WeaponBuffData and sent to the context along with the actor.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 武器状態変化によるダメージ変動
	//---------------------------------

	// パラメータ
	// 0 : M-DMG-BUFF
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : ウエポンカテゴリー
	// 5 : ウエポンレンジ
	// 6 : 値
	public class Sentence_M_DMG_BUFF : SentenceBase {
		public Sentence_M_DMG_BUFF() {
		}

		public override string GetCode() {
			return "M-DMG-BUFF";
		}

		protected override int GetNumArgument() {
			// Needs seven words: the code and six fields.
			return 6;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			WeaponBuffData buffData = new WeaponBuffData(
				(WeaponCategory)int.Parse(arguments[4]),
				(WeaponRange)int.Parse(arguments[5]),
				int.Parse(arguments[6]));

			Context.PushDamageBuff(actor, buffData);
		}
	}
}
