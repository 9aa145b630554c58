/*
 * Maps a feed category number to the name of its icon sprite.
 */
using UnityEngine;


public class FeedIcon : MonoBehaviour 
{
    public static string GetSpriteName(int category)
    {
        switch(category)
        {
            // 移動
            case 1:         return "spr_fd01";
            // 遠征 
            case 2:         return "spr_fd02";
            // 生産 
            case 3:         return "spr_fd03";
            // 戦闘 
            case 4:         return "spr_fd04";
            // 建築 
            case 5:         return "spr_fd05";
            // 交易 
            case 6:         return "spr_fd06";
            // 進化 
            case 7:         return "spr_fd07";
            // Category 8 and every unknown value share spr_fd08, including the 0 passed when an
            // alliance has no feed.
            case 8:         return "spr_fd08";
            default:        return "spr_fd08";
        }
    }
}
