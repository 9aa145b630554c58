/*
 * Pushes an incapacitation for a unit; like the kill line, it reads only id, side and position and
 * needs four words.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 戦闘不能
	//---------------------------------
	public class Sentence_M_FAIL : SentenceBase {
		public Sentence_M_FAIL() {
		}

		public override string GetCode() {
			return "M-FAIL";
		}

		protected override int GetNumArgument() {
			return 3;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushFail(actor);
		}
	}
}
