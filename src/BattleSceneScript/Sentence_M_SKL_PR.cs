/*
 * Handles M-SKL-PR by building a mobile suit from id, side and posmask in arguments 1 to 3. Its
 * skill line is appended to the current cut.
 */
namespace BattleSceneScript
{
    public class Sentence_M_SKL_PR : SentenceBase
    {
        public override string GetCode()
        {
            return "M-SKL-PR";
        }

        protected override int GetNumArgument()
        {
            return 3;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new MobileSuit();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask(arguments[3]);
            Context.PushSkillPR(actor);
        }
    }
}
