/*
 * Caution sign created through one of two factories. Each factory loads its own prefab into the
 * given UI layer and sets whether taps may skip. While alive, the sign is registered with
 * StaticManager. It plays a sound at Start and removes itself through UIManager once its animation
 * stops. On destroy, it calls onDestroyDelegate before popping itself from StaticManager.
 */
using System;
using UnityEngine;

public class FieldmapEffectSignCaution : MonoBehaviour {
  public UIEventListener m_EventListener_Button;

  private Animation m_Anim = null;
  /// <summary>
  /// Defaults to true, so an instance not made through a factory can be skipped.
  /// </summary>
  private bool m_Skip = true;

  public Action onDestroyDelegate { get; set; }

  void Awake() {
    StaticManager.Push(this.gameObject);
  }

  void Start() {
    m_Anim = GetComponent<Animation>();
    m_EventListener_Button.onClick += (GameObject go) => skip();
    SeManager.PlaySE(132);
  }

  void Update() {
    if (!m_Anim.isPlaying) {
      UIManager.RemoveUIObject(this.gameObject);
    }
  }

  private void OnDestroy() {
    if (onDestroyDelegate != null) {
      onDestroyDelegate();
    }
    StaticManager.Pop(this.gameObject);
  }

  public static FieldmapEffectSignCaution CreateNormal(string layer, bool skip) {
    FieldmapEffectSignCaution script = null;
    GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/Fieldmap/Objects/fieldmapeffect_sign_caution.prefab", layer);
    // If instantiation fails, the factory returns null, so callers must check the result.
    if (ret != null) {
      script = ret.GetComponent<FieldmapEffectSignCaution>();
      script.m_Skip = skip;
    }
    return script;
  }

  public static FieldmapEffectSignCaution CreateEvent(string layer, bool skip) {
    FieldmapEffectSignCaution script = null;
    GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/Fieldmap/Objects/fieldmapeffect_sign_caution_event.prefab", layer);
    if (ret != null) {
      script = ret.GetComponent<FieldmapEffectSignCaution>();
      script.m_Skip = skip;
    }
    return script;
  }

  void SendMessageBack() {
    skip();
  }

  void skip() {
    // With skipping off, taps do nothing and the sign plays to its end.
    if (!m_Skip) {
      return;
    }

    // Moves the clip time to its length and samples it, so the final pose shows at once and the
    // sign's sound is stopped.
    if (m_Anim.isPlaying) {
      AnimationState state = m_Anim[m_Anim.clip.name];
      state.time = state.length;
      m_Anim.Sample();
      SeManager.StopSE();
    }
  }
}
