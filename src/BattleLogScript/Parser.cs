/*
 * Turns a battle detail response into a list of ParseResult entries by running a text script
 * through a table of sentence handlers. The constructor registers one handler per line code, all
 * sharing one SentenceContext. Parse sets the side colors in DisplaySetting, hands the caller's
 * list to the context, and pushes the opening entries. It then feeds each script line to the
 * handler named by its first word and ends with Finish. A line with an unknown code stops the
 * parse with false, and Finish is then not called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BattleLogScript
{
    /// <summary>
    /// The properties have private setters, so the three strings are fixed once the constructor has
    /// run.
    /// </summary>
    public class ParseResult
    {
        public ParseResult(string string1, string string2, string string3)
        {
            String1 = string1;
            String2 = string2;
            String3 = string3;
        }

        public string String1 { get; private set; }
        public string String2 { get; private set; }
        public string String3 { get; private set; }
    }

    public class Parser
    {
        /// <summary>
        /// Field initializers run before this body, so the dictionary and the context already exist
        /// when each handler is registered.
        /// </summary>
        public Parser()
        {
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

        /// <summary>
        /// Each handler gets the shared context and is keyed by its own code; because the indexer
        /// is used instead of Add, a second handler with the same code would replace the first
        /// rather than throw.
        /// </summary>
        void addSentence(SentenceBase sentence)
        {
            sentence.Context = m_Context;
            m_SentenceDictionary[sentence.GetCode()] = sentence;
        }
        
        public bool Parse(ReportBattleDetailResponse response, List<ParseResult> resultList)
        {
            if (response == null)
            {
                return false;
            }

            if (resultList == null)
            {
                return false;
            }

            // Both branches fill every DisplaySetting slot with mirrored values: whatever one side
            // gets when type is 1, the other side gets otherwise. For example, the attacking name
            // tag is [00ffff] from Color.cyan when type is 1 and [ff0000] from Color.red
            // otherwise.
            if (response.cur_report.type == 1)
            {
                DisplaySetting.SetIconColorString(TeamSide.Attack, "[B]");
                DisplaySetting.SetIconColorString(TeamSide.Defense, "[R]");
                DisplaySetting.SetNameColor(TeamSide.Attack, Color.cyan);
                DisplaySetting.SetNameColor(TeamSide.Defense, Color.red);
                DisplaySetting.SetSkillNameColor(TeamSide.Attack, Color.cyan);
                DisplaySetting.SetSkillNameColor(TeamSide.Defense, Color.red);
                DisplaySetting.SetHpValueColor(TeamSide.Attack, Color.red, Color.green);
                DisplaySetting.SetHpValueColor(TeamSide.Defense, Color.cyan, Color.magenta);
                DisplaySetting.SetBuffTypeColor(TeamSide.Attack, new Color(0.0f, 0.5f, 1.0f), new Color(1.0f, 0.5f, 0.0f));
                DisplaySetting.SetBuffTypeColor(TeamSide.Defense, new Color(1.0f, 0.5f, 0.0f), new Color(0.0f, 0.5f, 1.0f));
                DisplaySetting.SetBuffValueColor(TeamSide.Attack, Color.green, Color.red);
                DisplaySetting.SetBuffValueColor(TeamSide.Defense, Color.magenta, Color.cyan);
            }
            else
            {
                DisplaySetting.SetIconColorString(TeamSide.Attack, "[R]");
                DisplaySetting.SetIconColorString(TeamSide.Defense, "[B]");
                DisplaySetting.SetNameColor(TeamSide.Attack, Color.red);
                DisplaySetting.SetNameColor(TeamSide.Defense, Color.cyan);
                DisplaySetting.SetSkillNameColor(TeamSide.Attack, Color.red);
                DisplaySetting.SetSkillNameColor(TeamSide.Defense, Color.cyan);
                DisplaySetting.SetHpValueColor(TeamSide.Attack, Color.cyan, Color.magenta);
                DisplaySetting.SetHpValueColor(TeamSide.Defense, Color.red, Color.green);
                DisplaySetting.SetBuffTypeColor(TeamSide.Attack, new Color(1.0f, 0.5f, 0.0f), new Color(0.0f, 0.5f, 1.0f));
                DisplaySetting.SetBuffTypeColor(TeamSide.Defense, new Color(0.0f, 0.5f, 1.0f), new Color(1.0f, 0.5f, 0.0f));
                DisplaySetting.SetBuffValueColor(TeamSide.Attack, Color.magenta, Color.cyan);
                DisplaySetting.SetBuffValueColor(TeamSide.Defense, Color.green, Color.red);
            }

            // The context receives the caller's list here, before any of the pushes below.
            m_Context.Setup(resultList);

            string script = response.battle_script;

            // An empty script skips every push and goes straight to Finish, and Parse still
            // returns true.
            if (script.Length > 0)
            {
                m_Context.PushBattleStart();

                m_Context.PushUnit(response.mons_a_list, TeamSide.Attack);
                m_Context.PushUnit(response.mons_d_list, TeamSide.Defense);

                m_Context.PushStartup();

                // Blank lines are dropped by RemoveEmptyEntries; a script made only of newlines
                // yields no lines, so the parse returns false after the opening entries have
                // already been pushed.
                string[] lineArray = script.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

                if (lineArray.Length <= 0)
                {
                    return false;
                }

                // Lines are handled in script order, and the first failing line ends the parse
                // without reaching Finish.
                for (int i = 0; i < lineArray.Length; ++i)
                {
                    if (!parseLine(lineArray[i], i))
                    {
                        return false;
                    }
                }
            }

            m_Context.Finish(response);

            return true;
        }

        /// <summary>
        /// Splitting on single spaces with empty entries removed collapses runs of spaces; for
        /// example "M-HEL 3 1 4 250" yields five words and goes to the M-HEL handler. A known code
        /// with too few words is dropped by Accept but still counts as success. A non-numeric
        /// argument makes int.Parse throw a FormatException out of Parse.
        /// </summary>
        bool parseLine(string line, int index)
        {
            string[] arguments = line.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
            
            // A line of only spaces survives the newline split but has no words, so it fails here.
            if (arguments.Length <= 0)
            {
                return false;
            }
            
            string top = arguments[0];

            // The lookup is exact and case-sensitive against the strings returned by GetCode.
            if (m_SentenceDictionary.ContainsKey(top))
            {
                m_SentenceDictionary[top].Accept(arguments);
            }
            else
            {
                return false;
            }

            return true;
        }

        Dictionary<string, SentenceBase> m_SentenceDictionary = new Dictionary<string, SentenceBase>();

        SentenceContext m_Context = new SentenceContext();
    }
}
