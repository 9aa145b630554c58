/*
 * Base for line handlers; Parser sets Context and both flags before it calls Accept.
 */
using UnityEngine;

namespace BattleSceneScript {
	public abstract class SentenceBase {
		protected SentenceBase() {
		}

		public SentenceContext Context { get; set; }

		public bool PrevDmgFlg { get; set; }

		public bool BombSkillFlg { get; set; }

		/// <summary>
		/// Needs the code word plus GetNumArgument values, so 3 arguments need 4 words; shorter
		/// lines are ignored without any error.
		/// </summary>
		public void Accept(string[] arguments) {
			if (arguments.Length < GetNumArgument() + 1) {
				return;
			}

			AcceptImplement(arguments);
		}

		public abstract string GetCode();
		protected abstract int GetNumArgument();
		public abstract void AcceptImplement(string[] arguments);
	}
}
