/*
 * Handles the MAP_WEAPON sentence by parsing arguments 1 and 2 as integer type and value for the
 * context's map-weapon builder.
 */
namespace BattleSceneScript
{
    public class Sentence_MAP_WEAPON : SentenceBase
    {
        public override string GetCode()
        {
            return "MAP_WEAPON";
        }

        protected override int GetNumArgument()
        {
            return 2;
        }

        public override void AcceptImplement(string[] arguments)
        {
			Context.PushMapWeapon(int.Parse(arguments[1]),int.Parse(arguments[2]));
		}
    }
}
