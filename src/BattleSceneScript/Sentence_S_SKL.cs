/*
 * Handles S-SKL by building a supporter from id and side. It pushes argument 3 as a skill id with
 * WeaponType.Skill, so a skill builder opens in a new cut.
 */
namespace BattleSceneScript
{
    public class Sentence_S_SKL : SentenceBase
    {
        public override string GetCode()
        {
            return "S-SKL";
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
            Context.PushSkill(actor, int.Parse(arguments[3]), WeaponType.Skill);
        }
    }
}
