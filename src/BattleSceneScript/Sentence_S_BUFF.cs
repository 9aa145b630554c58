/*
 * Handles S-BUFF by building a supporter from id and side in arguments 1 and 2, with posmask fixed
 * at "0". Arguments 3 to 5 become buff kind, type and value for the support-buff push.
 */
namespace BattleSceneScript
{
    public class Sentence_S_BUFF : SentenceBase
    {
        public override string GetCode()
        {
            return "S-BUFF";
        }

        protected override int GetNumArgument()
        {
            return 5;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new Support ();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
			actor.SetPosmask ("0");
            BuffData data = new BuffData((BuffKind)int.Parse(arguments[3]), (BuffType)int.Parse(arguments[4]), int.Parse(arguments[5]));
            Context.PushSupportBuff(actor, data);
        }
    }
}
