/*
 * Handles STRING_SMN by setting a mobile suit actor from arguments 1 to 3, which opens a new cut.
 * The arguments from index 4 are then joined like STRING, with <BR> turned into newlines and a
 * space after each, and pushed as one message.
 */
namespace BattleSceneScript
{
    public class Sentence_STRING_SMN : SentenceBase
    {
        public override string GetCode()
        {
            return "STRING_SMN";
        }

        protected override int GetNumArgument()
        {
            return 4;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new MobileSuit ();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask (arguments [3]);
            Context.SetActor(actor);
            string text = string.Empty;
            for (int i = 4; i < arguments.Length; ++i)
            {
                string temp = arguments[i].Replace("<BR>", "\n");
                text += temp + " ";
            }

            Context.PushMessage(text);
        }
    }
}
