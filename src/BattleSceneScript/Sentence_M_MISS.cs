/*
 * Pushes a miss for the unit given by the id, side and position fields; Parser hands it the
 * previous damage flag and then clears the flag.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// ミス
	//---------------------------------

	// パラメータ
	// 0 : M-MISS
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	public class Sentence_M_MISS : SentenceBase {
		public Sentence_M_MISS() {
		}

		public override string GetCode() {
			return "M-MISS";
		}

		protected override int GetNumArgument() {
			return 3;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushMiss(actor);
		}
	}
}
