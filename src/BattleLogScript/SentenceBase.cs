/*
 * Defines one handler class per script line code, each turning the words of one line into calls on
 * the shared SentenceContext. Parser finds a handler by the line's first word and calls Accept,
 * which drops lines that have fewer words than the handler declares and otherwise runs
 * AcceptImplement. Most handlers build an Actor (MobileSuit, Pilot or Supporter) from the leading
 * arguments, parse the rest as integers or enum values, and push the result. The STRING handlers
 * instead join the remaining words into a message, and TURN pushes only for a nonzero side.
 */
namespace BattleLogScript
{
    /// <summary>
    /// Context must be assigned before Accept runs, because handlers call through it; Parser
    /// assigns it when it registers each handler.
    /// </summary>
    public abstract class SentenceBase
    {
        protected SentenceBase(){}

        public SentenceContext Context { get; set; }

        /// <summary>
        /// arguments[0] is the code itself, so a handler that declares N arguments needs at least N
        /// + 1 words. Shorter lines return silently with nothing pushed, while extra words are
        /// passed through. For example M-HEL declares 4, so "M-HEL 3 1 4" is ignored and "M-HEL 3 1
        /// 4 250" is handled.
        /// </summary>
        public void Accept(string[] arguments)
        {
            if (arguments.Length < this.GetNumArgument() + 1)
            {
                return;
            }

            this.AcceptImplement(arguments);
        }
        
        public abstract string GetCode();
        /// <summary>
        /// The indexes that AcceptImplement reads must not exceed this count, because Accept
        /// performs the only length check before they are used.
        /// </summary>
        protected abstract int GetNumArgument();
        /// <summary>
        /// This method is public, so calling it directly bypasses the length check in Accept.
        /// </summary>
        public abstract void AcceptImplement(string[] arguments);
    }




    public class Sentence_BTL_END : SentenceBase
    {
        public Sentence_BTL_END()
        {}
        public override string GetCode()
        {
            return "BTL_END";
        }
        protected override int GetNumArgument()
        {
            return 1;
        }
        /// <summary>
        /// Casting the parsed integer to Result does not throw even when no member has that value,
        /// so only a non-numeric word fails here.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Context.PushBattleEnd((Result)int.Parse(arguments[1]));
        }
    }
    public class Sentence_M_BUFF : SentenceBase
    {
        public Sentence_M_BUFF()
        {}
        public override string GetCode()
        {
            return "M-BUFF";
        }
        protected override int GetNumArgument()
        {
            return 6;
        }
        /// <summary>
        /// The layout is id, side and position mask, followed by buff kind, buff type and an
        /// integer value; the last three are parsed and bundled into a BuffData for a MobileSuit
        /// actor.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            // The first three arguments are handed to the new actor as raw strings; this id, side,
            // position mask sequence opens every MobileSuit and Pilot handler in this file.
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            BuffData buffData = new BuffData((BuffKind)int.Parse(arguments[4]), (BuffType)int.Parse(arguments[5]), int.Parse(arguments[6]));

            Context.PushBuff(target, buffData);
        }
    }
    public class Sentence_M_DMG : SentenceBase
    {
        public Sentence_M_DMG()
        {}
        public override string GetCode()
        {
            return "M-DMG";
        }
        protected override int GetNumArgument()
        {
            return 7;
        }
        /// <summary>
        /// arguments[4] and [5] go to PushDamage as integers, arguments[6] is scaled down by 100
        /// into a float, and arguments[7] selects the EffectType. For example, a value of 150 in
        /// arguments[6] gives 1.5f, and a value of 5 gives 0.05f.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            int num1 = int.Parse(arguments[6]);

            // Dividing by the float 100.0f keeps the fraction; dividing by the integer 100 would
            // turn 150 into 1.
            float effectValue = num1 / 100.0f;

            Context.PushDamage(target, int.Parse(arguments[4]), int.Parse(arguments[5]), effectValue, (EffectType)int.Parse(arguments[7]));
        }
    }
    public class Sentence_M_DMG_BRI : SentenceBase
    {
        public Sentence_M_DMG_BRI()
        {}
        public override string GetCode()
        {
            return "M-DMG-BRI";
        }
        protected override int GetNumArgument()
        {
            return 5;
        }
        /// <summary>
        /// After the actor fields, this reads a weapon category and a weapon type and passes both
        /// to PushBarrier; it reads no amount.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            WeaponCategory weaponCategory = (WeaponCategory)int.Parse(arguments[4]);
            WeaponType weaponType = (WeaponType)int.Parse(arguments[5]);
            
            Context.PushBarrier(target, weaponCategory, weaponType);
        }
    }
    public class Sentence_M_DMG_BUFF : SentenceBase
    {
        public Sentence_M_DMG_BUFF()
        {}
        public override string GetCode()
        {
            return "M-DMG-BUFF";
        }
        protected override int GetNumArgument()
        {
            return 6;
        }
        /// <summary>
        /// Unlike the guard and counter handlers, this one casts arguments[5] to WeaponRange rather
        /// than WeaponType. The three values are then bundled into a WeaponBuffData before
        /// PushDamageBuff is called.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            WeaponCategory weaponCategory = (WeaponCategory)int.Parse(arguments[4]);
            WeaponRange weaponRange = (WeaponRange)int.Parse(arguments[5]);

            WeaponBuffData weaponBuffData = new WeaponBuffData(weaponCategory, weaponRange, int.Parse(arguments[6]));
            
            Context.PushDamageBuff(target, weaponBuffData);
        }
    }
    public class Sentence_M_DMG_COU : SentenceBase
    {
        public Sentence_M_DMG_COU()
        {}
        public override string GetCode()
        {
            return "M-DMG-COU";
        }
        protected override int GetNumArgument()
        {
            return 6;
        }
        /// <summary>
        /// The layout matches M-DMG-GRD: weapon category, weapon type and an integer in
        /// arguments[4] to [6], sent to PushCounter instead of PushGuard.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            WeaponCategory weaponCategory = (WeaponCategory)int.Parse(arguments[4]);
            WeaponType weaponType = (WeaponType)int.Parse(arguments[5]);

            Context.PushCounter(target, weaponCategory, weaponType, int.Parse(arguments[6]));
        }
    }
    public class Sentence_M_DMG_GRD : SentenceBase
    {
        public Sentence_M_DMG_GRD()
        {}
        public override string GetCode()
        {
            return "M-DMG-GRD";
        }
        protected override int GetNumArgument()
        {
            return 6;
        }
        /// <summary>
        /// arguments[6] is passed to PushGuard as a plain integer, without the division by 100 used
        /// in M-DMG.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            WeaponCategory weaponCategory = (WeaponCategory)int.Parse(arguments[4]);
            WeaponType weaponType = (WeaponType)int.Parse(arguments[5]);

            Context.PushGuard(target, weaponCategory, weaponType, int.Parse(arguments[6]));
        }
    }
    /// <summary>
    /// This handler declares three arguments and reads exactly id, side and position mask. The same
    /// pattern is shared by M-FAIL, M-KILL, M-MISS, M-SKL-AF, M-SKL-IV, M-SKL-PR, M-SPCL, M-STN,
    /// M-WAIT and M-WSKL_BK, which differ only in the context method they call.
    /// </summary>
    public class Sentence_M_DODGE : SentenceBase
    {
        public Sentence_M_DODGE()
        {}
        public override string GetCode()
        {
            return "M-DODGE";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushDodge(target);
        }
    }
    public class Sentence_M_FAIL : SentenceBase
    {
        public Sentence_M_FAIL()
        {}
        public override string GetCode()
        {
            return "M-FAIL";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushFail(target);
        }
    }
    public class Sentence_M_HEL : SentenceBase
    {
        public Sentence_M_HEL()
        {}
        public override string GetCode()
        {
            return "M-HEL";
        }
        protected override int GetNumArgument()
        {
            return 4;
        }
        /// <summary>
        /// arguments[4] is the only numeric value, and it goes unscaled to PushHeal.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushHeal(target, int.Parse(arguments[4]));
        }
    }
    public class Sentence_M_KILL : SentenceBase
    {
        public Sentence_M_KILL()
        {}
        public override string GetCode()
        {
            return "M-KILL";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        /// <summary>
        /// This handler pushes through PushDie with no extra value, whereas its pilot counterpart
        /// P-KILL needs an additional integer.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushDie(target);
        }
    }
    public class Sentence_M_MISS : SentenceBase
    {
        public Sentence_M_MISS()
        {}

        public override string GetCode()
        {
            return "M-MISS";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushMiss(target);
        }
    }
    public class Sentence_M_RDMG : SentenceBase
    {
        public Sentence_M_RDMG()
        {}
        public override string GetCode()
        {
            return "M-RDMG";
        }
        protected override int GetNumArgument()
        {
            return 5;
        }
        /// <summary>
        /// This handler takes two integers, arguments[4] and [5], with no division by 100 and no
        /// effect type, unlike M-DMG.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushReactionDamage(target, int.Parse(arguments[4]), int.Parse(arguments[5]));
        }
    }
    public class Sentence_M_REC : SentenceBase
    {
        public Sentence_M_REC()
        {}
        public override string GetCode()
        {
            return "M-REC";
        }
        protected override int GetNumArgument()
        {
            return 4;
        }
        /// <summary>
        /// The layout matches M-HEL, but the single integer is pushed through PushRecover.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushRecover(target, int.Parse(arguments[4]));
        }
    }
    public class Sentence_M_SKL : SentenceBase
    {
        public Sentence_M_SKL()
        {}
        public override string GetCode()
        {
            return "M-SKL";
        }
        protected override int GetNumArgument()
        {
            return 5;
        }
        /// <summary>
        /// arguments[4] is passed as an integer and arguments[5] is cast to WeaponType; S-SKL calls
        /// the same PushSkill but fixes the type to WeaponType.Skill.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushSkill(target, int.Parse(arguments[4]), (WeaponType)int.Parse(arguments[5]));
        }
    }
    public class Sentence_M_SKL_AF : SentenceBase
    {
        public Sentence_M_SKL_AF()
        {}
        public override string GetCode()
        {
            return "M-SKL-AF";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushSkillAF(target);
        }
    }
    public class Sentence_M_SKL_BUFF : SentenceBase
    {
        public Sentence_M_SKL_BUFF()
        {}
        public override string GetCode()
        {
            return "M-SKL-BUFF";
        }
        protected override int GetNumArgument()
        {
            return 6;
        }
        /// <summary>
        /// The layout matches M-BUFF, but arguments[5] is cast to SkillBuffType and the values are
        /// bundled into a SkillBuffData.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            SkillBuffData skillBuffData = new SkillBuffData((BuffKind)int.Parse(arguments[4]), (SkillBuffType)int.Parse(arguments[5]), int.Parse(arguments[6]));

            Context.PushSkillBuff(target, skillBuffData);
        }
    }
    public class Sentence_M_SKL_IV : SentenceBase
    {
        public Sentence_M_SKL_IV()
        {}
        public override string GetCode()
        {
            return "M-SKL-IV";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushSkillIV(target);
        }
    }
    public class Sentence_M_SKL_PR : SentenceBase
    {
        public Sentence_M_SKL_PR()
        {}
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
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushSkillPR(target);
        }
    }
    public class Sentence_M_SMN : SentenceBase
    {
        public Sentence_M_SMN()
        {}
        public override string GetCode()
        {
            return "M-SMN";
        }
        /// <summary>
        /// A line needs four words after the code to be accepted, although AcceptImplement reads
        /// only the first three, so Accept drops a line that ends right after the position mask.
        /// </summary>
        protected override int GetNumArgument()
        {
            return 4;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushMsSmn(target);
        }
    }
    public class Sentence_M_SPCL : SentenceBase
    {
        public Sentence_M_SPCL()
        {}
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
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushSpecialWeapon(target);
        }
    }
    public class Sentence_M_STN : SentenceBase
    {
        public Sentence_M_STN()
        {}
        public override string GetCode()
        {
            return "M-STN";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushStun(target);
        }
    }
    public class Sentence_M_WAIT : SentenceBase
    {
        public Sentence_M_WAIT()
        {}
        public override string GetCode()
        {
            return "M-WAIT";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushWait(target);
        }
    }
    public class Sentence_M_WSKL_BK : SentenceBase
    {
        public Sentence_M_WSKL_BK()
        {}
        /// <summary>
        /// The code mixes a hyphen and an underscore, and the dictionary lookup is exact, so script
        /// lines must use this spelling.
        /// </summary>
        public override string GetCode()
        {
            return "M-WSKL_BK";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushWaitSkillBreak(target);
        }
    }




    public class Sentence_MAP_WEAPON : SentenceBase
    {
        public Sentence_MAP_WEAPON()
        {}
        public override string GetCode()
        {
            return "MAP_WEAPON";
        }
        protected override int GetNumArgument()
        {
            return 2;
        }
        /// <summary>
        /// This handler builds no actor; arguments[1] and [2] are parsed as integers and passed
        /// straight to PushMapWeapon.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Context.PushMapWeapon(int.Parse(arguments[1]), int.Parse(arguments[2]));
        }
    }






    public class Sentence_P_BUFF : SentenceBase
    {
        public Sentence_P_BUFF()
        {}
        public override string GetCode()
        {
            return "P-BUFF";
        }
        protected override int GetNumArgument()
        {
            return 6;
        }
        /// <summary>
        /// The layout matches M-BUFF, but the actor is a Pilot and the BuffData goes to
        /// PushPilotBuff.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new Pilot();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            BuffData buffData = new BuffData((BuffKind)int.Parse(arguments[4]), (BuffType)int.Parse(arguments[5]), int.Parse(arguments[6]));

            Context.PushPilotBuff(target, buffData);
        }
    }

    public class Sentence_P_DMG : SentenceBase
    {
        public Sentence_P_DMG()
        {}
        public override string GetCode()
        {
            return "P-DMG";
        }
        protected override int GetNumArgument()
        {
            return 7;
        }
        /// <summary>
        /// This mirrors M-DMG with a Pilot actor, including the division of arguments[6] by 100
        /// into a float.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new Pilot();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            int num1 = int.Parse(arguments[6]);

            float effectValue = num1 / 100.0f;

            Context.PushPilotDamage(target, int.Parse(arguments[4]), int.Parse(arguments[5]), effectValue, (EffectType)int.Parse(arguments[7]));
        }
    }


    public class Sentence_P_KILL : SentenceBase
    {
        public Sentence_P_KILL()
        {}
        
        public override string GetCode()
        {
            return "P-KILL";
        }
        /// <summary>
        /// A line needs four arguments: the pilot's id, side and position mask, plus an integer in
        /// arguments[4] that M-KILL does not have.
        /// </summary>
        protected override int GetNumArgument()
        {
            return 4;
        }
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new Pilot();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);

            Context.PushPilotDie(target, int.Parse(arguments[4]));
        }
    }




    public class Sentence_S_TALK : SentenceBase
    {
        public Sentence_S_TALK()
        {}
        public override string GetCode()
        {
            return "S-TALK";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        /// <summary>
        /// Supporter lines carry only id and side, with no position mask, so the first numeric
        /// value sits at arguments[3] instead of [4].
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new Supporter();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);

            Context.PushSupportTalk(target, int.Parse(arguments[3]));
        }
    }
    public class Sentence_S_SKL : SentenceBase
    {
        public Sentence_S_SKL()
        {}
        public override string GetCode()
        {
            return "S-SKL";
        }
        protected override int GetNumArgument()
        {
            return 3;
        }
        /// <summary>
        /// This uses the supporter layout and fixes the weapon type to WeaponType.Skill instead of
        /// reading it from the line.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new Supporter();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);

            Context.PushSkill(target, int.Parse(arguments[3]), WeaponType.Skill);
        }
    }
    public class Sentence_S_BUFF : SentenceBase
    {
        public Sentence_S_BUFF()
        {}
        public override string GetCode()
        {
            return "S-BUFF";
        }
        protected override int GetNumArgument()
        {
            return 5;
        }
        /// <summary>
        /// The buff kind, type and value sit one index earlier than in M-BUFF and P-BUFF, at
        /// arguments[3] to [5], because no position mask is read.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new Supporter();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);

            BuffData buffData = new BuffData((BuffKind)int.Parse(arguments[3]), (BuffType)int.Parse(arguments[4]), int.Parse(arguments[5]));

            Context.PushSupportBuff(target, buffData);
        }
    }





    public class Sentence_STRING : SentenceBase
    {
        public Sentence_STRING()
        {}
        public override string GetCode()
        {
            return "STRING";
        }

        /// <summary>
        /// At least one word must follow the code; all further words are taken into the message.
        /// </summary>
        protected override int GetNumArgument()
        {
            return 1;
        }

        /// <summary>
        /// Every word after the code is followed by a space, and each &lt;BR&gt; inside a word
        /// becomes a newline. For example "STRING Hi&lt;BR&gt;there   you" pushes Hi, a newline,
        /// then "there you " with its trailing space, since the Parser split has already collapsed
        /// the run of spaces.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            string s = string.Empty;

            for (int i = 1; i < arguments.Length; ++i)
            {
                string tmp = arguments[i].Replace("<BR>", "\n");
                s += tmp + " ";
            }

            Context.PushMessage(s);
        }
    }
    public class Sentence_STRING_SMN : SentenceBase
    {
        public Sentence_STRING_SMN()
        {}
        public override string GetCode()
        {
            return "STRING_SMN";
        }

        /// <summary>
        /// Accept needs the three actor fields plus at least one message word.
        /// </summary>
        protected override int GetNumArgument()
        {
            return 4;
        }

        public override void AcceptImplement(string[] arguments)
        {
            Actor target = new MobileSuit();
            target.SetId(arguments[1]);
            target.SetSide(arguments[2]);
            target.SetPosmask(arguments[3]);
            // The actor is stored on the shared context before PushMessage, so the context already
            // holds it when the message is pushed.
            Context.SetActor(target);

            string s = string.Empty;

            // Message words start at arguments[4], after the actor fields, and are joined as in
            // STRING.
            for (int i = 4; i < arguments.Length; ++i)
            {
                string tmp = arguments[i].Replace("<BR>", "\n");
                s += tmp + " ";
            }

            Context.PushMessage(s);
        }
    }
    public class Sentence_TURN : SentenceBase
    {
        public Sentence_TURN()
        {}
        public override string GetCode()
        {
            return "TURN";
        }
        protected override int GetNumArgument()
        {
            return 2;
        }
        /// <summary>
        /// arguments[1] is the turn event and arguments[2] is the side. Only a nonzero side leads
        /// to a push, and the event is parsed only in that branch, so when side is 0 a non-numeric
        /// event word never reaches int.Parse.
        /// </summary>
        public override void AcceptImplement(string[] arguments)
        {
            int side = int.Parse(arguments[2]);

            // 0:プレイヤ陣営
            if (side == 0)
            {
                // 何もしない
            }
            // 1:敵陣営
            else
            {
                // Only events 0 and 1 push; any other value is ignored. For example "TURN 0 1"
                // calls PushTurnStart(1) and "TURN 1 1" calls PushTurnEnd, which receives no side.
                int type = int.Parse(arguments[1]);

                // 0:ターン開始
                if (type == 0)
                {
                    Context.PushTurnStart(side);
                }
                // 1:ターン終了
                else if (type == 1)
                {
                    Context.PushTurnEnd();
                }
            }
        }
    }
}
