/*
 * Converts a battle report's text script into cuts on a Scene. The constructor registers one
 * handler per line code, and all of them share a single SentenceContext. Parse sets the per-side
 * display colors, prepares the context, splits the script into lines and hands each line to the
 * handler keyed by its first word. It stops at the first line that fails. Three flags carry state
 * from one line to the next and decide when handlers advance to a new cut.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSceneScript {
	public class Parser {
		/// <summary>
		/// Keyed by each handler's GetCode; a second handler with the same code replaces the first.
		/// </summary>
		Dictionary<string, SentenceBase> m_SentenceDictionary = new Dictionary<string, SentenceBase>();
		SentenceContext m_Context = new SentenceContext();
		/// <summary>
		/// Set once the startup marker has been pushed and never cleared here, so a Parser reused
		/// for another Parse inserts no second startup.
		/// </summary>
		bool m_StartUpInsert = false;
		/// <summary>
		/// True after a damage-type line; it is handed to the next handler as PrevDmgFlg so that
		/// handler can start a new cut.
		/// </summary>
		bool m_IncrementFlg = false;
		/// <summary>
		/// The viewer's side as a number, passed on to BTL_END; Parse overwrites it before any line
		/// is read.
		/// </summary>
		int m_TeamSide = 1;
		/// <summary>
		/// True while waiting for the first bomb-type M-DMG after a skill; only that line receives
		/// BombSkillFlg true.
		/// </summary>
		bool m_BombFlg = true;

		public Parser() {
			addSentence(new Sentence_BTL_END());
			addSentence(new Sentence_M_BUFF());
			addSentence(new Sentence_M_DMG());
			addSentence(new Sentence_M_DMG_BRI());
			addSentence(new Sentence_M_DMG_BUFF());
			addSentence(new Sentence_M_DMG_COU());
			addSentence(new Sentence_M_DMG_GRD());
			addSentence(new Sentence_M_DODGE());
			addSentence(new Sentence_M_FAIL());
			addSentence(new Sentence_M_HEL());
			addSentence(new Sentence_M_KILL());
			addSentence(new Sentence_M_MISS());
			addSentence(new Sentence_M_RDMG());
			addSentence(new Sentence_M_REC());
			addSentence(new Sentence_M_SKL());
			addSentence(new Sentence_M_SKL_BUFF());
			addSentence(new Sentence_M_SKL_AF());
			addSentence(new Sentence_M_SKL_IV());
			addSentence(new Sentence_M_SKL_PR());
			addSentence(new Sentence_M_SMN());
			addSentence(new Sentence_M_SPCL());
			addSentence(new Sentence_M_STN());
			addSentence(new Sentence_M_WAIT());
			addSentence(new Sentence_M_WSKL_BK());
			addSentence(new Sentence_MAP_WEAPON());
			addSentence(new Sentence_P_BUFF());
			addSentence(new Sentence_P_DMG());
			addSentence(new Sentence_P_KILL());
			addSentence(new Sentence_S_TALK());
			addSentence(new Sentence_S_SKL());
			addSentence(new Sentence_S_BUFF());
			addSentence(new Sentence_STRING());
			addSentence(new Sentence_STRING_SMN());
			addSentence(new Sentence_TURN());
		}

		void addSentence(SentenceBase sentence) {
			sentence.Context = m_Context;
			m_SentenceDictionary[sentence.GetCode()] = sentence;
		}

		/// <summary>
		/// Returns false on null input before any display color is changed.
		/// </summary>
		public bool Parse(ReportBattleDetailResponse response, Scene scene) {
			if (response == null) {
				return false;
			}

			if (scene == null) {
				return false;
			}

			// Report type 1 puts the viewer on the Attack side and any other type on Defense.
			// Either way the viewer's side gets cyan names and the [B] icon string, and the
			// opponent gets red names and [R].
			if (response.cur_report.type == 1) {
				m_TeamSide = (int)TeamSide.Attack;
				DisplaySetting.SetIconColorString(TeamSide.Attack, "[B]");
				DisplaySetting.SetIconColorString(TeamSide.Defense, "[R]");
				DisplaySetting.SetNameColor(TeamSide.Attack, Color.cyan);
				DisplaySetting.SetNameColor(TeamSide.Defense, Color.red);
				DisplaySetting.SetSkillNameColor(TeamSide.Attack, Color.cyan);
				DisplaySetting.SetSkillNameColor(TeamSide.Defense, Color.red);
				DisplaySetting.SetHpValueColor(TeamSide.Attack, Color.red, Color.green);
				DisplaySetting.SetHpValueColor(TeamSide.Defense, Color.cyan, Color.magenta);
				DisplaySetting.SetBuffTypeColor(TeamSide.Attack, new Color(0f, 0.5f, 1f), new Color(1f, 0.5f, 0f));
				DisplaySetting.SetBuffTypeColor(TeamSide.Defense, new Color(1f, 0.5f, 0f), new Color(0f, 0.5f, 1f));
				DisplaySetting.SetBuffValueColor(TeamSide.Attack, Color.green, Color.red);
				DisplaySetting.SetBuffValueColor(TeamSide.Defense, Color.magenta, Color.cyan);
			}
			else {
				m_TeamSide = (int)TeamSide.Defense;
				DisplaySetting.SetIconColorString(TeamSide.Attack, "[R]");
				DisplaySetting.SetIconColorString(TeamSide.Defense, "[B]");
				DisplaySetting.SetNameColor(TeamSide.Attack, Color.red);
				DisplaySetting.SetNameColor(TeamSide.Defense, Color.cyan);
				DisplaySetting.SetSkillNameColor(TeamSide.Attack, Color.red);
				DisplaySetting.SetSkillNameColor(TeamSide.Defense, Color.cyan);
				DisplaySetting.SetHpValueColor(TeamSide.Attack, Color.cyan, Color.magenta);
				DisplaySetting.SetHpValueColor(TeamSide.Defense, Color.red, Color.green);
				DisplaySetting.SetBuffTypeColor(TeamSide.Attack, new Color(1f, 0.5f, 0f), new Color(0f, 0.5f, 1f));
				DisplaySetting.SetBuffTypeColor(TeamSide.Defense, new Color(0f, 0.5f, 1f), new Color(1f, 0.5f, 0f));
				DisplaySetting.SetBuffValueColor(TeamSide.Attack, Color.magenta, Color.cyan);
				DisplaySetting.SetBuffValueColor(TeamSide.Defense, Color.green, Color.red);
			}

			// Runs even for an empty script, which skips Begin and the line loop but still reaches
			// Finish.
			m_Context.Setup(response.dead_msg_list, scene, response.supporter_msg_list);

			string battleScript = response.battle_script;
			if (battleScript.Length > 0) {
				m_Context.Begin(response);
				m_Context.PushBattleStart();

				string[] separators = { "\n" };
				string[] lineList = battleScript.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);

				// A script made only of newlines returns false after Begin and PushBattleStart
				// have run, without calling Finish.
				if (lineList.Length <= 0) {
					return false;
				}

				// The first failing line returns false at once, and Finish is skipped.
				for (int i = 0; i < lineList.Length; i++) {
					if (parseLine(lineList[i], i) == false) {
						return false;
					}
				}
			}

			m_Context.Finish(response);

			return true;
		}

		bool parseLine(string line, int index) {
			string[] separators = { " " };
			// A line holding only spaces yields no words and fails the whole parse.
			string[] words = line.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
			if (words.Length <= 0) {
				return false;
			}

			string code = words[0];

			if (index > 0 && code.Equals("S-TALK") == false && m_StartUpInsert == false) {
				m_Context.PushStartup();
				m_StartUpInsert = true;
			}

			// 辞書に登録されていたらアクセプトする
			if (m_SentenceDictionary.ContainsKey(code)) {
				// words[7] is read before the length check in Accept, so an M-DMG line with fewer
				// than 8 words throws here. The value 4 is compared the same way as
				// EffectType.BombAll in Sentence_M_DMG.
				if (code.Equals("M-DMG") && int.Parse(words[7]) == 4) {
					// ボムスキルの対象者に最初にDMG表示した時だけカットを進める
					m_SentenceDictionary[code].BombSkillFlg = m_BombFlg;
					// Cleared right after it is handed over, so later bomb M-DMG lines before the
					// next M-SKL get BombSkillFlg false.
					m_BombFlg = false;
				}

				// 戦闘終了は一定パターンでDEFO勝利に変えるのでちょっと変わる
				if (code.Equals("BTL_END")) {
					// The handler receives only the code, the result and the viewer's side; extra
					// words are dropped, and the line needs at least two words.
					string[] data = { words[0], words[1], m_TeamSide.ToString() };
					m_SentenceDictionary[code].Accept(data);

				// ダメージ、回避のあるやつがきたら次はインクリメントする
				} else if (
					   code.Equals("M-DMG")
					|| code.Equals("M-DMG-BRI")
					|| code.Equals("M-DMG-GRD")
					|| code.Equals("M-DODGE")
					|| code.Equals("P-KILL")) {
					m_SentenceDictionary[code].PrevDmgFlg = m_IncrementFlg;
					m_SentenceDictionary[code].Accept(words);
					// Set after Accept, so this handler sees the previous line's flag while the
					// next handler sees true.
					m_IncrementFlg = true;
					m_BombFlg = false;

				// 撃墜はインクリメント1つだけ下げるので特別扱い
				} else if (code.Equals("M-KILL")) {
					// Neither the flag nor PrevDmgFlg is touched, so the line after a kill sees
					// the same state the kill did.
					m_SentenceDictionary[code].Accept(words);

				// 回復はダメージ後のみインクリメントする
				} else if (code.Equals("M-HEL") && m_IncrementFlg) {
					m_SentenceDictionary[code].PrevDmgFlg = m_IncrementFlg;
					m_SentenceDictionary[code].Accept(words);

				// スキルはそのままだけどフラグを変える. フラグ維持中はボムスキル対応待機
				} else if (code.Equals("M-SKL")) {
					m_SentenceDictionary[code].PrevDmgFlg = m_IncrementFlg;
					m_SentenceDictionary[code].Accept(words);
					// A skill starts a fresh sequence: no damage is pending, and the next bomb
					// M-DMG may advance the cut.
					m_IncrementFlg = false;
					m_BombFlg = true;

				} else {
					m_SentenceDictionary[code].PrevDmgFlg = m_IncrementFlg;
					m_SentenceDictionary[code].Accept(words);
					// Any other code consumes the flag, so only the line right after damage sees
					// it true.
					m_IncrementFlg = false;
				}
			}
			else {
				// An unregistered code fails the line, and with it the whole parse.
				return false;
			}

			return true;
		}
	}
}
