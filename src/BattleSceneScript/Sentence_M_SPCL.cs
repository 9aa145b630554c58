/*
 * Handles M-SPCL by building a mobile suit from arguments 1 to 3. It appends the special-weapon
 * line with the suit and weapon names to the current cut.
 */
namespace BattleSceneScript
{
    public class Sentence_M_SPCL : SentenceBase
    {
        public override string GetCode()
        {
            return "M-SPCL";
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
            Context.PushSpecialWeapon(actor);
        }
    }
}
