/*
 * Plays the ace event. On Start it loads three event textures, clears the BGM and plays a sound
 * effect. When FinishedAnimation runs, it opens an overlay skit built from the ace event data.
 * After the skit's first scene ends, it switches to the colony BGM, closes the player and calls
 * FinishedDelegate if one is set.
 */
using System;
using UnityEngine;

public class AceEventController : MonoBehaviour
{
    [SerializeField] private UITexture m_TextureMobileSuit;
    [SerializeField] private UITexture m_TextureCharacter;
    [SerializeField] private UITexture m_TextureMessage;

    public Action FinishedDelegate { get; set; }

    private bool m_FinishedAnimation = false;

    private void Start()
    {
        TextureLoader.Set(m_TextureMobileSuit, TextureUtil.Path.EVENT_ACE, "evt_ace_mobilesuit.png");
        TextureLoader.Set(m_TextureCharacter, TextureUtil.Path.EVENT_ACE, "evt_ace_character.png");
        TextureLoader.Set(m_TextureMessage, TextureUtil.Path.EVENT_ACE, "evt_ace_message.png");

        BgmManager.ChangeBGM(BgmManager.BGM_INDEX.None);
        SeManager.PlaySE(136);
    }

    private void FinishedAnimation()
    {
        var player = SkitPlayer.Open("overlay");
        player.DataModel = new SkitDataModel(PlayerContext.aceEventInfo.skit);
        player.PlaySceneAt(0, () =>
        {
            BgmManager.ChangeBGM(BgmManager.BGM_INDEX.Colony);
            player.Close();
            if (FinishedDelegate != null)
            {
                FinishedDelegate();
            }
        });
    }
}
