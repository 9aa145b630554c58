/*
 * Handles P-KILL by building a pilot from id, side and posmask in arguments 1 to 3. It parses
 * argument 4 as the mobile suit id for the pilot-death push.
 */
namespace BattleSceneScript
{
    public class Sentence_P_KILL : SentenceBase
    {
        public override string GetCode()
        {
            return "P-KILL";
        }

        protected override int GetNumArgument()
        {
            return 4;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new Pilot();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask(arguments[3]);
            Context.PushPilotDie(actor, int.Parse(arguments[4]));
        }
    }
}
