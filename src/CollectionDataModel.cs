/*
 * Holds card album data for three card types, with separate unlocked, new and displayed id lists
 * plus detail parameters for each. A response fills only the lists of its own type. The public
 * icon-list getters pick the set that matches the most recent card type, so changing CardType
 * changes what the icon views read without a new request.
 */
using UnityEngine;

public class CollectionDataModel : ConnectBase
{
    /// <summary>
    /// The ms, pl and sp prefixes line up with card types 0, 1 and 2 in SetData and in the getters.
    /// </summary>
    private int[] unlock_ms_list;
    private int[] unlock_pl_list;
    private int[] unlock_sp_list;
    private int[] new_ms_list;
    private int[] new_pl_list;
    private int[] new_sp_list;
    private int[] disp_ms_list;
    private int[] disp_pl_list;
    private int[] disp_sp_list;
    
    private SSvMobileSuit[] ms_param_list;
    private SSvPilot[] pl_param_list;
    private SSvSupporter[] sp_param_list;

    private int card_type;
    private int get_card;
    private int all_card;
    
    /// <summary>
    /// Any card type other than 0 or 1 falls through to the type-2 list, including out-of-range
    /// values that SetData never fills.
    /// </summary>
    public int[] UnlockIconList
    {
        get 
        {
            if (card_type == 0)
            {
                return unlock_ms_list;
            }
            else if (card_type == 1) 
            {
                return unlock_pl_list; 
            }
            else
            {
                return unlock_sp_list;
            }
        }
    }
    
    public int[] NewIconList
    {
        get 
        {
            if (card_type == 0)
            {
                return new_ms_list;
            }
            else if (card_type == 1) 
            {
                return new_pl_list; 
            }
            else
            {
                return new_sp_list;
            }
        }
    }

    public int[] DispIconList
    {
        get
        {
            if (card_type == 0)
            {
                return disp_ms_list;
            }
            else if (card_type == 1)
            {
                return disp_pl_list;
            }
            else
            {
                return disp_sp_list;
            }
        }
    }
    
    public SSvMobileSuit[] MSParamList
    {
        get { return ms_param_list; }
    }
    public SSvPilot[] PilotParamList
    {
        get { return pl_param_list; }
    }
    public SSvSupporter[] SupportParamList
    {
        get { return sp_param_list; }
    }
    
    public int CardType
    {
        get { return card_type; }
        set { card_type = value; }
    }
    
    public int GetCard
    {
        get { return get_card; }
        set { get_card = value; }
    }
    
    public int AllCard
    {
        get { return all_card; }
        set { all_card = value; }
    }

    public CollectionDataModel(UserProfileCardAlbumResponse response)
    {
        SetData(response);
    }

    /// <summary>
    /// Always records the response's card type and counts, but stores its lists only the first time
    /// data arrives for that type. Once that type's parameter list is non-empty, later responses
    /// for it leave the cached lists as they were. A card type outside 0 to 2 stores no lists at
    /// all.
    /// </summary>
    public void SetData(UserProfileCardAlbumResponse response)
    {
        {
            card_type = response.card_type;
            get_card = response.get_card;
            all_card = response.all_card;

            switch (card_type)
            {
                case 0:
                {
                    // The parameter list marks a type as loaded. An empty one counts as not
                    // loaded, so the next response can still fill it.
                    if (ms_param_list == null || ms_param_list.Length == 0)
                    {
                        unlock_ms_list   = response.unlock_list;
                        new_ms_list      = response.new_list;
                        ms_param_list    = response.ms_param_list;
                        disp_ms_list     = response.disp_list;
                    }
                }
                break;
                case 1:
                {
                    if (pl_param_list == null || pl_param_list.Length == 0)
                    {
                        unlock_pl_list  = response.unlock_list;
                        new_pl_list     = response.new_list;
                        pl_param_list   = response.pl_param_list;
                        disp_pl_list    = response.disp_list;
                    }
                }
                break;
                case 2:
                {
                    if (sp_param_list == null || sp_param_list.Length == 0)
                    {
                        unlock_sp_list  = response.unlock_list;
                        new_sp_list     = response.new_list;
                        sp_param_list   = response.sp_param_list;
                        disp_sp_list    = response.disp_list;
                    }
                }
                break;
            }
            
        }
    }
}
