/*
 * Handles M-WSKL_BK by building a mobile suit from id, side and posmask in arguments 1 to 3. It
 * passes the skill-break wait to the pending or newly created builder.
 */
namespace BattleSceneScript
{
    public class Sentence_M_WSKL_BK : SentenceBase
    {
        public override string GetCode()
        {
            return "M-WSKL_BK";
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
            actor.SetPosmask(arguments[3]);
            Context.PushWaitSkillBreak(actor);
        }
    }
}
