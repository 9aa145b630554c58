/*
 * Plays a sound and lets its tween run. When the tween finishes, the object destroys itself, and
 * OnDestroy passes the object to OnDestroyDelegate if one is set.
 */
using UnityEngine;

public class FieldmapEffectDiscoveryRadar : MonoBehaviour {
  public UITweener m_Tweener;

  public System.Action<GameObject> OnDestroyDelegate { get; set; }

  void Awake() {
  }

  void Start() {
    m_Tweener.onFinished += delegate (UITweener tween) {
      GameObject.Destroy(this.gameObject);
    };
    SeManager.PlaySE(126);
  }

  void Update() {
  }

  void OnDestroy() {
    if (OnDestroyDelegate != null) {
      OnDestroyDelegate(this.gameObject);
    }
  }
}
