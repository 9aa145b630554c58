/*
 * Pushes a heal for a unit, first advancing the cut when Parser reports the previous line as
 * damage.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 回復
	//---------------------------------

	// パラメータ
	// 0 : M-HEL
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : 回復量
	public class Sentence_M_HEL : SentenceBase {
		public Sentence_M_HEL() {
		}

		public override string GetCode() {
			return "M-HEL";
		}

		protected override int GetNumArgument() {
			return 4;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			// Advancing before the push puts the heal at the start of the new cut.
			if (PrevDmgFlg) {
				Context.IncrementCut();
			}

			Context.PushHeal(
				actor,
				int.Parse(arguments[4]));
		}
	}
}
