/*
 * Turns a battle-end line into a result pushed to the context, seen from the viewer's side.
 */
using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 戦闘終了
	//---------------------------------

	// パラメータ
	// 0 : BTL_END
	// 1 : 結果
	public class Sentence_BTL_END : SentenceBase {
		public Sentence_BTL_END() {
		}

		public override string GetCode() {
			return "BTL_END";
		}

		protected override int GetNumArgument() {
			return 2;
		}

		public override void AcceptImplement(string[] arguments) {
			// arguments[2] is the side that Parser adds. For a Defense viewer, Win and Lose swap
			// and any other result becomes Win. For an Attack viewer, Draw becomes Lose and other
			// results pass through unchanged.
			if (TeamSide.Defense == (TeamSide)int.Parse(arguments[2])) {
				if (Result.Win == (Result)int.Parse(arguments[1])) {
					Context.PushBattleEnd(Result.Lose);
				}
				else if (Result.Lose == (Result)int.Parse(arguments[1])) {
					Context.PushBattleEnd(Result.Win);
				}
				else {
					Context.PushBattleEnd(Result.Win);
				}
			}
			else {
				if (Result.Draw == (Result)int.Parse(arguments[1])) {
					Context.PushBattleEnd(Result.Lose);
				}
				else {
					Context.PushBattleEnd((Result)int.Parse(arguments[1]));
				}
			}
		}
	}
}
