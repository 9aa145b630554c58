/*
 * Handles a buff or debuff line for a unit. It pushes the buff to the context and, in some cases,
 * also records the unit as the context's actor.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// バフ/デバフ処理
	//---------------------------------

	// パラメータ
	// 0 : M-BUFF
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : バフ区分
	// 5 : バフタイプ
	// 6 : 値
	public class Sentence_M_BUFF : SentenceBase {
		public Sentence_M_BUFF() {
		}

		public override string GetCode() {
			return "M-BUFF";
		}

		protected override int GetNumArgument() {
			return 6;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			BuffData buffData = new BuffData((BuffKind)int.Parse(arguments[4]), (BuffType)int.Parse(arguments[5]), int.Parse(arguments[6]));

			// After a damage-type line the cut advances, except for Guard and Barrier buffs, which
			// stay in the current cut.
			if (PrevDmgFlg && ((BuffType)int.Parse(arguments[5])) != BuffType.Guard && ((BuffType)int.Parse(arguments[5])) != BuffType.Barrier) {
				Context.IncrementCut();
			}

			// Removing a Guard, or removing or breaking a Barrier, also records this unit as the
			// context's actor before the buff is pushed.
			if (BuffKind.Delete == (BuffKind)int.Parse(arguments[4]) && BuffType.Guard == (BuffType)int.Parse(arguments[5])) {
				Context.SetActor(actor);
			}

			if (BuffKind.Delete == (BuffKind)int.Parse(arguments[4]) || BuffKind.Break == (BuffKind)int.Parse(arguments[4])) {
				if (BuffType.Barrier == (BuffType)int.Parse(arguments[5])) {
					Context.SetActor(actor);
				}
			}

			Context.PushBuff(actor, buffData);
		}
	}
}
