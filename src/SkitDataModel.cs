/*
 * Turns the server's skit data into steps a player can walk through. Each script body is read line
 * by line, split on whitespace and made into a CutScene that holds a Direction, the raw words and
 * their leading numbers. The other methods look up scripts, messages and actors in the same skit
 * by id, or a script by position, and return null when nothing matches.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;

public class SkitDataModel 
{
    /// <summary>
    /// Any run of whitespace counts as one separator, so "MSG  3" splits into two words, and a line
    /// that starts with whitespace gives an empty first word.
    /// </summary>
    static readonly Regex splitter = new Regex(@"[\s\t\n\r]+");

    /// <summary>
    /// One parsed script line: strList keeps all words, paramList holds the first five as numbers,
    /// and word 0 is the command itself.
    /// </summary>
    public struct CutScene
    {
        public Direction direction;
        public string[] strList;
        public int[] paramList;
        public long extParam;

        public CutScene(Direction direction, string[] paramList)
        {
            this.direction = direction;
            this.strList = paramList;

            this.paramList = new int[5];
            this.extParam = 0;

            // Only the first five words are parsed; a non-number becomes -1 and missing slots stay
            // 0, so "ITEM 12 3" gives paramList {-1, 12, 3, 0, 0}.
            for (int i = 0; i < Mathf.Min(paramList.Length, this.paramList.Length); ++i) {
                if (!int.TryParse(paramList[i], out this.paramList[i])) {
                    this.paramList[i] = -1;
                }
            }

            // extParam is taken from the last non-empty word, so for "MSG 3 12 " it is 12; if that
            // word is not a number it ends up 0.
            if (paramList.Length > 0) {
                int last = paramList.Length - 1;
                while (last > 0 && paramList[last].Length == 0) {
                    --last;
                }
                long.TryParse(paramList[last], out extParam);
            }
        }
    }

    public enum Direction
    {
        Idle = 0,
        Talk,
        Effect,
        Item,
        End
    }

    private SSvSkit skit;

    public int ScriptCount {
        get { return (skit != null && skit.skit_list != null)? skit.skit_list.Length : 0; }
    }

    public SkitDataModel(SSvSkit skit)
    {
        this.skit = skit;
    }

    /// <summary>
    /// The sequence is lazy, so the body is read and parsed again on every enumeration, which lets
    /// callers walk the same scenario more than once; a null script gives an empty sequence.
    /// </summary>
    public IEnumerable<CutScene> GetScenario(SSvSkitScript script)
    {
        if (script == null) {
            yield break;
        }
                
        string line = null;
        var sr = new StringReader(SystemFunction.ParseNewLine(script.body));
        while ((line = sr.ReadLine()) != null) {
            yield return ParseDirection(line);
        }
    }

    public SSvSkitMessage GetMessage(long id)
    {
        if (skit == null || skit.message_list == null) {
            return null;
        }

        // Array.Find returns the first match when ids repeat and null when none matches.
        return Array.Find(skit.message_list, t => t.id == id);
    }

    public SSvSkitActor GetActor(int id)
    {
        if (skit == null || skit.name_list == null) {
            return null;
        }

        return Array.Find(skit.name_list, t => t.id == id);
    }

    public SSvSkitScript GetScript(int id)
    {
        if (skit == null || skit.skit_list == null) {
            return null;
        }

        return Array.Find(skit.skit_list, t => t.id == id);
    }

    public SSvSkitScript GetScriptAt(int index)
    {
        if (skit == null || skit.skit_list == null) {
            return null;
        }

        // An index outside the list gives null instead of throwing.
        return (index >= 0 && index < skit.skit_list.Length)? skit.skit_list[index] : null;
    }

    /// <summary>
    /// Command words must match exactly, including case; anything else, such as an empty line or
    /// one with leading whitespace, becomes Idle.
    /// </summary>
    private CutScene ParseDirection(string line)
    {
        string[] words = splitter.Split(line);

        if (words[0].Equals("MSG")) {
            return new CutScene(Direction.Talk, words);
        }

        if (words[0].Equals("EFFECT")) {
            return new CutScene(Direction.Effect, words);
        }

        if (words[0].Equals("ITEM")) {
            return new CutScene(Direction.Item, words);
        }

        if (words[0].Equals("END")) {
            return new CutScene(Direction.End, words);
        }

        return new CutScene(Direction.Idle, words);
    }
}
