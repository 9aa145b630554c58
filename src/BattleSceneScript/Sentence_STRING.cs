/*
 * Handles STRING by joining every argument from index 1, turning each <BR> into a newline and
 * adding a trailing space. For example, "A","B<BR>C" becomes "A B\nC ", appended to the current
 * cut.
 */
namespace BattleSceneScript
{
    public class Sentence_STRING : SentenceBase
    {
        public override string GetCode()
        {
            return "STRING";
        }

        protected override int GetNumArgument()
        {
            return 1;
        }
        public override void AcceptImplement(string[] arguments)
        {
            string text = string.Empty;
            for (int i = 1; i < arguments.Length; ++i)
            {
                string temp = arguments[i].Replace("<BR>", "\n");
                text += temp + " ";
            }

            Context.PushMessage(text);
        }
    }
}
