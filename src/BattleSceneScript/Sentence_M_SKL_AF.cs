/*
 * Pushes a forced activation for the unit named by the id, side and position fields; nothing else
 * on the line is read.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// キック強制発動
	//---------------------------------

	// パラメータ
	// 0 : M-SKL-AF
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	public class Sentence_M_SKL_AF : SentenceBase {
		public Sentence_M_SKL_AF() {
		}

		public override string GetCode() {
			return "M-SKL-AF";
		}

		protected override int GetNumArgument() {
			return 3;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushSkillAF(actor);
		}
	}
}
