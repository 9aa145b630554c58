/*
 * Popup that shows a found NPC's bust-up texture, name and message, and stays registered with
 * StaticManager for its lifetime. A button click and SendMessageBack both go through skip. A press
 * while the animation runs jumps the animation and tween to their end and stops sounds. A press
 * after that calls onClickDelegate.
 */
using System;
using UnityEngine;

public class FieldmapEffectInfoFoundNPC : MonoBehaviour {
  public UIEventListener m_EventListener_Button;
  public UITweener m_Tweener;
  public UITexture m_TexChara;
  public UILabel m_Text_CharaName;
  public UILabel m_Text_Message;

  private Animation m_Anim = null;
  private TweenAlpha m_Tween = null;

  public SSvFieldMapNPCPilotInfo pilotInfo { get; set; }

  public Action onClickDelegate { get; set; }

  private void Awake() {
    StaticManager.Push(this.gameObject);
  }

  private void Start() {
    m_Anim = GetComponentInChildren<Animation>();
    m_Tween = GetComponentInChildren<TweenAlpha>();
    m_EventListener_Button.onClick += (GameObject go) => skip();

    SetPilotInfo();
    SeManager.PlaySE(131);
  }

  private void OnDestroy() {
    StaticManager.Pop(this.gameObject);
  }

  private void SetPilotInfo() {
    // Without pilotInfo, the texture and labels keep whatever the prefab holds.
    if (pilotInfo == null)
      return;

    TextureLoader.SetFullPath(m_TexChara, FieldmapResources.TexturePath_PilotBustup(pilotInfo.pilot_id));
    SSvPilotBaseData baseData = DataContext.GetPilotBaseData(pilotInfo.pilot_id);
    // A pilot id with no base data gives an empty name rather than failing.
    m_Text_CharaName.text = (baseData != null) ? baseData.name : string.Empty;
    m_Text_Message.text = pilotInfo.pilot_msg;
  }

  void SendMessageBack() {
    skip();
  }

  void skip() {

    if (!m_Anim.isPlaying) {
      if (onClickDelegate != null)
        onClickDelegate();
    }
    else {
      // Setting the time to the clip length and sampling snaps the pose to the final frame at
      // once.
      AnimationState state = m_Anim[m_Anim.clip.name];
      state.time = state.length;
      m_Anim.Sample();
      SeManager.StopSE();

      m_Tweener.Sample(1f, true);
      m_Tweener.enabled = false;
    }
  }
}
