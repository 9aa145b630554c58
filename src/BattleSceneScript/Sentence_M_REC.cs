using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// カテゴリXの反応素質によるHP回復. スキル演出でスキル名の上に出力. 戦闘終了時は本作対象にはならない
	//---------------------------------
	// M-REC - 1 0 1 726 0 ;機体別反応ギフト
	// Mの次の数字が機体ID. 0 と 1の違いがわからない. 他と違って負の数が送られてくることがある
	// パラメータ
	// 0 : M-REC
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : HPの変化量
	public class Sentence_M_REC : SentenceBase {
		public Sentence_M_REC() {
		}

		public override string GetCode() {
			return "M-REC";
		}

		protected override int GetNumArgument() {
			return 4;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			// The amount can be negative, and it is passed on unchanged.
			Context.PushRecover(actor, int.Parse(arguments[4]));
		}
	}
}
