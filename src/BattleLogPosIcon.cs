/*
 * Sets the battle-log position icon's sprite from three inputs: side colour, attack or defence,
 * and field position.
 */
using UnityEngine;

public class BattleLogPosIcon : MonoBehaviour {

    public UISprite     m_Sprite;
    
    public void Initialize( bool attack,bool blue, BattleLogScript.Posmask posmask )
    {        
        m_Sprite.spriteName=getSpriteName(attack,blue,posmask);
    }

    private string getSpriteName( bool attack,bool blue,BattleLogScript.Posmask posmask )
    {
        string name_atkElm=attack ? "a" : "d";
        string name_bluRed=blue ? "blue" : "red";
        string name_posmask=string.Empty;
        switch( posmask )
        {
        case BattleLogScript.Posmask.FrontLeft :
        default:                                  name_posmask="fl"; break;
        case BattleLogScript.Posmask.FrontCenter: name_posmask="fc"; break;
        case BattleLogScript.Posmask.FrontRight:  name_posmask="fr"; break;
        case BattleLogScript.Posmask.BackLeft:    name_posmask="bl"; break;
        case BattleLogScript.Posmask.BackCenter:  name_posmask="bc"; break;
        case BattleLogScript.Posmask.BackRight:   name_posmask="br"; break;
        case BattleLogScript.Posmask.Supporter:   name_posmask="sp"; break;
        }
        
        // For example, attack true, blue false and BackCenter give "spr_log_red_a_bc"; any
        // position not listed takes the default branch and uses "fl".
        return string.Format( "spr_log_{0}_{1}_{2}", name_bluRed,name_atkElm,name_posmask );
    }
}
