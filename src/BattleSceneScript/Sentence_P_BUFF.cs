/*
 * Handles P-BUFF by building a pilot from id, side and posmask in arguments 1 to 3. Arguments 4 to
 * 6 become buff kind, type and value, and go to the pending builder or a new Msmn builder.
 */
namespace BattleSceneScript
{
    public class Sentence_P_BUFF : SentenceBase
    {
        public override string GetCode()
        {
            return "P-BUFF";
        }

        protected override int GetNumArgument()
        {
            return 6;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new Pilot ();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask(arguments[3]);
            BuffData data = new BuffData((BuffKind)int.Parse(arguments[4]), (BuffType)int.Parse(arguments[5]), int.Parse(arguments[6]));
            Context.PushPilotBuff(actor, data);
        }
    }
}
