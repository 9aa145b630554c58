/*
 * Handles P-DMG by building a pilot from arguments 1 to 3, with damage and hit points in arguments
 * 4 and 5. Argument 6 is a percentage turned into a rate, so 150 becomes 1.5f.
 */
namespace BattleSceneScript
{
    public class Sentence_P_DMG : SentenceBase
    {
        public override string GetCode()
        {
            return "P-DMG";
        }

        protected override int GetNumArgument()
        {
            return 7;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new Pilot ();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask(arguments[3]);
            float damageRate = int.Parse(arguments[6]) / 100.0f;
			Context.PushPilotDamage(actor, int.Parse(arguments[4]), int.Parse(arguments[5]), damageRate,(EffectType)int.Parse(arguments[7]));
		}
    }
}
