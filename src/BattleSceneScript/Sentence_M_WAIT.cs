/*
 * Handles M-WAIT by building a mobile suit from id, side and posmask in arguments 1 to 3. It opens
 * a new cut with the wait line and a 0.75 second pause.
 */
namespace BattleSceneScript
{
    public class Sentence_M_WAIT : SentenceBase
    {
        public override string GetCode()
        {
            return "M-WAIT";
        }

        protected override int GetNumArgument()
        {
            return 3;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new MobileSuit ();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask (arguments [3]);
            Context.PushWait(actor);
        }
    }
}
