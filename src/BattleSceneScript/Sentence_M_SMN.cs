/*
 * Handles M-SMN by building a mobile suit from id, side and posmask in arguments 1 to 3. It
 * ensures a builder is pending for that actor.
 */
namespace BattleSceneScript
{
    public class Sentence_M_SMN : SentenceBase
    {
        public override string GetCode()
        {
            return "M-SMN";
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
            actor.SetPosmask(arguments[3]);
            Context.PushMsSmn (actor);
        }
    }
}
