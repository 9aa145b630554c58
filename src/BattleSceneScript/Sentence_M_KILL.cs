/*
 * Pushes a unit's destruction; Parser leaves PrevDmgFlg alone for this code, and the handler
 * itself never advances the cut.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 撃墜
	//---------------------------------

	// パラメータ
	// 0 : M-KILL
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	public class Sentence_M_KILL : SentenceBase {
		public Sentence_M_KILL() {
		}

		public override string GetCode() {
			return "M-KILL";
		}

		protected override int GetNumArgument() {
			return 3;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushDie(actor);
		}
	}
}
