/*
 * Converts a battle report's result text into one ParseResult per line by sending each line's
 * first word to a registered sentence handler. Before parsing, it records the win flag in a
 * context that every handler shares and sets the team color tags that actor names read, so both
 * are in place before any line is converted. A line whose code is unknown, or that has too few
 * words, becomes a null entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleResultScript
{
	public class Parser
	{
		/// <summary>
		/// Keyed by each handler's code; a later registration with the same code replaces the
		/// earlier one.
		/// </summary>
		private Dictionary<string, SentenceBase> m_SentenceDictionary =
			new Dictionary<string, SentenceBase>();
		
		private SentenceContext m_Context = new SentenceContext();
		
		public Parser()
		{
			addSentence(new Sentence_STRING());
			addSentence(new Sentence_M_EXP());
			addSentence(new Sentence_M_LACK_STAMINA());
			addSentence(new Sentence_M_LV_UP());
			addSentence(new Sentence_P_EXP());
			addSentence(new Sentence_P_LACK_STAMINA());
			addSentence(new Sentence_P_LV_UP());
			addSentence(new Sentence_BASE());
			addSentence(new Sentence_RESULT());
			addSentence(new Sentence_COIN());
			addSentence(new Sentence_OIL());
			addSentence(new Sentence_IRON());
			addSentence(new Sentence_DP());
			addSentence(new Sentence_BATTLE_PT());
			addSentence(new Sentence_BATTLE_QUICK_PT());
			addSentence(new Sentence_SIEGE_PT());
			addSentence(new Sentence_C_MOVE_CANCEL());
			addSentence(new Sentence_C_MOVE_BEGIN());
			addSentence(new Sentence_C_MOVE_CANCEL_SIEGED());
			addSentence(new Sentence_NEXT());
			addSentence(new Sentence_INSUF_RULE());
			addSentence(new Sentence_NOT_BATTLE());
			addSentence(new Sentence_NOT_BATTLE_BASE_FALL());
			addSentence(new Sentence_NOT_BATTLE_C_MOVE_OF());
			addSentence(new Sentence_NOT_BATTLE_C_MOVE_NF());
			addSentence(new Sentence_IN_TRUCE());
			addSentence(new Sentence_IN_PROTECTION());
			addSentence(new Sentence_IN_MAINTENANCE());
		}
		
		private void addSentence(SentenceBase sentence)
		{
			// Every handler gets the same context object, so the win flag set in Parse is visible
			// to all of them.
			sentence.Context = m_Context;
			m_SentenceDictionary[sentence.GetCode()] = sentence;
		}
		
		public ParseResult[] Parse(ReportBattleDetailResponse response)
		{
			// A battle_result of 1 counts as a win; any other value counts as a loss.
			m_Context.Win = (response.cur_report.battle.battle_result == 1);
			
			// Report type 1 gives the attack side cyan names with the "[B]" icon string and the
			// defense side red with "[R]"; any other type swaps them.
			if (response.cur_report.type == 1)
			{
				DisplaySetting.SetNameColor(TeamSide.Attack, Color.cyan);
				DisplaySetting.SetNameColor(TeamSide.Defense, Color.red);
				DisplaySetting.SetIconColorString(TeamSide.Attack, "[B]");
				DisplaySetting.SetIconColorString(TeamSide.Defense, "[R]");
			}
			else {
				DisplaySetting.SetNameColor(TeamSide.Attack, Color.red);
				DisplaySetting.SetNameColor(TeamSide.Defense, Color.cyan);
				DisplaySetting.SetIconColorString(TeamSide.Attack, "[R]");
				DisplaySetting.SetIconColorString(TeamSide.Defense, "[B]");
			}

			string[] separator = {"\n"};
			string[] lines =
				response.battle_result.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			
			// Empty text, or text made only of newlines, returns null rather than an empty array.
			if (lines.Length <= 0)
				return null;
			
			ParseResult[] result = new ParseResult[lines.Length];
			
			for (int i = 0; i < lines.Length; ++i) {
				result[i] = parseLine(lines[i], index : i);
			}
			
			return result;
		}
		
		private ParseResult parseLine(string line, int index)
		{
			string[] separator = {" "};
			string[] arguments =
				line.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			
			// Because empty entries are removed, a run of spaces acts as one separator, and a line
			// of only spaces yields null.
			if (arguments.Length <= 0)
				return null;
			
			string code = arguments[0];
			
			if (m_SentenceDictionary.ContainsKey(code))
			{
				SentenceBase sentence = m_SentenceDictionary[code];
				ParseResult result = sentence.Convert(arguments);
				if (result == null) {
					return null;
				}
				return result;
			}
			
			return null;
		}
	}
}
