using UnityEngine;

namespace BattleSceneScript {
	//---------------------------------
	// 反撃によるダメージ軽減
	//---------------------------------
	//M - DMG - COU 1 0 29874 0 8 -1 :反撃
	//M - DMG - COU 1 0 7539 0 3 -1 :反撃
	// パラメータ
	// 0 : M-DMG-COU
	// 1 : 機体ID
	// 2 : サイド
	// 3 : ポジション
	// 4 : ウエポンカテゴリー
	// 5 : ウエポンタイプ
	// 6 : 減少量(少ない場合は0)
	public class Sentence_M_DMG_COU : SentenceBase {
		public Sentence_M_DMG_COU() {
		}

		public override string GetCode() {
			return "M-DMG-COU";
		}

		protected override int GetNumArgument() {
			return 6;
		}

		public override void AcceptImplement(string[] arguments) {
			Actor actor = new MobileSuit();
			actor.SetId(arguments[1]);
			actor.SetSide(arguments[2]);
			actor.SetPosmask(arguments[3]);

			// The reduction is 0 when only a small amount was reduced.
			Context.PushCounter(
				actor,
				(WeaponCategory)int.Parse(arguments[4]),
				(WeaponType)int.Parse(arguments[5]),
				int.Parse(arguments[6]));
		}
	}
}
