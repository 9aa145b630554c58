/*
 * Fills a row of prefab icon slots from a list of player icon entries, showing each icon's texture
 * and marking it locked, unlocked or new from the controller's data model. Unlocked icons are
 * clickable. A click looks up the icon id in the parameter list for the model's current card type
 * and opens that card's simple detail view.
 */
using System;
using UnityEngine;

public class CollectionIconItemView : MonoBehaviour 
{
    [System.Serializable]
    public class Icon
    {
        public GameObject _root;
        public UITexture _tex;
        public GameObject _lock;
        public GameObject _unlock;
        public GameObject _new;
        public UIEventListener _event;
    }
    
    /// <summary>
    /// Slots are matched to entries by position, so this array needs at least as many entries as
    /// any list passed to Setup.
    /// </summary>
    [SerializeField] private Icon[] m_Icon;

    private CollectionController m_Controller;

    public void Setup(SSvPlayerIconItem[] icons, CollectionController controller) 
    {
        if (icons == null) { return; }
        
        m_Controller = controller;
        
        for (int i = 0; i < icons.Length; ++i )
        {
            SSvPlayerIconItem ic = icons[i];
			if (ic == null)
			{
				// A null entry hides its slot and leaves a gap in the row.
				m_Icon[i]._root.SetActive( false );
			}
			else
			{
				m_Icon[i]._root.SetActive( true );
				// A placeholder texture goes on first. The loader is then given a file name built
				// from the id, for example ic12.png for id 12.
				m_Icon[i]._tex.mainTexture = m_Controller.CollectionView.TextureDummy;
				TextureLoader.Set( m_Icon[i]._tex, TextureUtil.Path.PLAYER_ICON, "ic" + ic.id + ".png" );

                int[] unlock = controller.DataModel.UnlockIconList;
                // Array.Find returns the matching id, or 0 when none matches, so a non-zero result
                // means the id is in the list. Both lists must be non-null, since Array.Find
                // throws on a null array.
                bool isUnlock = Array.Find( unlock, t => t == ic.id ) != 0;

                int[] newIcon = controller.DataModel.NewIconList;
                bool isNew = Array.Find( newIcon, t => t == ic.id ) != 0;
                
                // Locked slots are greyed out, lose their collider and drop their click handler
                // and parameter, so only unlocked icons can open a detail view.
                if (isUnlock)
                {
                    m_Icon[i]._unlock.SetActive( true );
                    m_Icon[i]._lock.SetActive( false );
                    m_Icon[i]._tex.color = Color.white;
                    m_Icon[i]._root.collider.enabled = true;
                    
                    // The id is carried on the listener's parameter and read back by OnClickIcon.
                    m_Icon[i]._event.parameter = ic.id;
                    m_Icon[i]._event.onClick = OnClickIcon;
                }
                else
                {
                    m_Icon[i]._unlock.SetActive( false );
                    m_Icon[i]._lock.SetActive( true );
                    m_Icon[i]._tex.color = Color.gray;
                    m_Icon[i]._root.collider.enabled = false;
                    
                    m_Icon[i]._event.parameter = null;
                    m_Icon[i]._event.onClick = null;
                }
                
                if (isNew)
                {
                    m_Icon[i]._new.SetActive(true);
                }
                else
                {
                    m_Icon[i]._new.SetActive(false);
                }
			}
        }
    }

    /// <summary>
    /// If no entry in the current type's list has the clicked id, a newly constructed default
    /// object is shown instead. A card type outside 0 to 2 shows nothing.
    /// </summary>
    private void OnClickIcon(GameObject go)
    {
        int id = (int)go.GetComponent<UIEventListener>().parameter;

        switch(m_Controller.DataModel.CardType)
        {
            // MS
            case 0:
            {
                SSvMobileSuit[] msList = m_Controller.DataModel.MSParamList;
                SSvMobileSuit ms = new SSvMobileSuit();
                
                foreach (SSvMobileSuit param in msList)
                {
                    if(param.mid == id)
                    {
                        ms = param;
                        break;
                    }
                }
                
                CardUtils.ShowMSSimpleDetail(ms, false);
                break;
            }
            // Pilot
            case 1:
            {
                SSvPilot[] plList = m_Controller.DataModel.PilotParamList;
                SSvPilot pl = new SSvPilot();
                
                foreach (SSvPilot param in plList)
                {
                    if(param.pid == id)
                    {
                        pl = param;
                        break;
                    }
                }
                
                CardUtils.ShowPilotSimpleDetail(pl, false);
                break;
            }
            // Supporter
            case 2:
            {
                SSvSupporter[] spList = m_Controller.DataModel.SupportParamList;
                SSvSupporter sp = new SSvSupporter();
                
                foreach (SSvSupporter param in spList)
                {
                    if(param.sid == id)
                    {
                        sp = param;
                        break;
                    }
                }
                
                CardUtils.ShowSupportSimpleDetail(sp, false);
                break;
            }
            default: { break; }
        }
    }
}
