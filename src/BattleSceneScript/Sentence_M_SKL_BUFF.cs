/*
 * Handles M-SKL-BUFF: builds a mobile suit from id, side and posmask in arguments 1 to 3, then a
 * skill buff from kind, type and value in arguments 4 to 6, and pushes its message line.
 */
using System;

namespace BattleSceneScript
{
    public class Sentence_M_SKL_BUFF : SentenceBase
    {
        public override string GetCode()
        {
            return "M-SKL-BUFF";
        }

        protected override int GetNumArgument()
        {
            return 6;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor actor = new MobileSuit ();
            actor.SetId(arguments[1]);
            actor.SetSide(arguments[2]);
            actor.SetPosmask (arguments [3]);
            SkillBuffData data = new SkillBuffData((BuffKind)int.Parse(arguments[4]), (SkillBuffType)int.Parse(arguments[5]), int.Parse(arguments[6]));
			// After a damage sentence, a new cut is opened first unless the type argument is 12 or
			// 13.
			if(this.PrevDmgFlg && int.Parse(arguments[5]) != 12 && int.Parse(arguments[5]) != 13)
			{
				Context.IncrementCut();
			}
            // Delete kind combined with a type equal to BuffType.Guard sets the actor, so the
            // message starts a new cut headed by it.
            if (BuffKind.Delete.Equals((BuffKind)int.Parse(arguments[4])) && BuffType.Guard.Equals((BuffType)int.Parse(arguments[5])))
            {
                Context.SetActor(actor);

            }
			Context.PushSkillBuff(actor, data);
        }
    }
}
