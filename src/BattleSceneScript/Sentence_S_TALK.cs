/*
 * Handles S-TALK by building a supporter from id and side. SetActor opens a cut and leaves no
 * builder, so PushSupportTalk opens another cut through newBuilder.
 */
namespace BattleSceneScript
{
    public class Sentence_S_TALK : SentenceBase
    {
        public override string GetCode()
        {
            return "S-TALK";
        }

        protected override int GetNumArgument()
        {
            return 3;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new Support();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            Context.SetActor(actor);
            Context.PushSupportTalk(actor, int.Parse(arguments[3]));
        }
    }
}
