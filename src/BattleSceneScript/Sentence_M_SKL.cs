/*
 * Pushes a skill activation for a unit, with an optional friendly-fire flag.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// スキル発動
	//---------------------------------

	// パラメータ
	// 0 : M-SKL
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : スキルID
	// 5 : ウエポンタイプ
	// 6 : フレンドリーファイアフラグ
	public class Sentence_M_SKL : SentenceBase {
		public Sentence_M_SKL() {
		}

		public override string GetCode() {
			return "M-SKL";
		}

		protected override int GetNumArgument() {
			return 5;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			// The flag field is optional. With a seventh word, 0 means false and any other integer
			// means true; without it, the overload that takes no flag is called. Six words are the
			// minimum.
			if (arguments.Length > 6) {
				if (int.Parse(arguments[6]) == 0) {
					Context.PushSkill(actor, int.Parse(arguments[4]), (WeaponType)int.Parse(arguments[5]), false);
				}
				else {
					Context.PushSkill(actor, int.Parse(arguments[4]), (WeaponType)int.Parse(arguments[5]), true);
				}
			}
			else {
				Context.PushSkill(actor, int.Parse(arguments[4]), (WeaponType)int.Parse(arguments[5]));
			}
		}
	}
}
