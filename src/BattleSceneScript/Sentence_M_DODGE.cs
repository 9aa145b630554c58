/*
 * Pushes a dodge for the unit named by the line's id, side and position fields; Parser treats this
 * code like damage when deciding whether to advance the cut.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 回避成功
	//---------------------------------
	// パラメータ
	// 0 : M-DODGE
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	public class Sentence_M_DODGE : SentenceBase {
		public Sentence_M_DODGE() {
		}

		public override string GetCode() {
			return "M-DODGE";
		}

		protected override int GetNumArgument() {
			return 3;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushDodge(actor);
		}
	}
}
