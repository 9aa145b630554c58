/*
 * Pushes reaction damage for a unit. Field 4 is the damage and field 5 the HP left, both parsed as
 * integers, and the line needs at least six words.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// リアクションダメージ
	//---------------------------------
	// M-RDMG 0 0 1 100 5467 :リアクションダメージ
	// パラメータ
	// 0 : M-RDMG
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : リアクションダメージ
	// 5 : 残りHP

	public class Sentence_M_RDMG : SentenceBase {
		public Sentence_M_RDMG() {
		}

		public override string GetCode() {
			return "M-RDMG";
		}

		protected override int GetNumArgument() {
			return 5;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			Context.PushReactionDamage(actor, int.Parse(arguments[4]), int.Parse(arguments[5]));
		}
	}
}
