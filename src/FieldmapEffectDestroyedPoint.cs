/*
 * Has no behaviour of its own; its one job is to pass its GameObject to OnDestroyDelegate when it
 * is destroyed.
 */
using UnityEngine;

public class FieldmapEffectDestroyedPoint : MonoBehaviour {
  public FieldmapEffectDestroyedPoint() {
  }

  public System.Action<GameObject> OnDestroyDelegate { get; set; }

  void Awake() {
  }

  void Start() {
  }

  void Update() {
  }

  void OnDestroy() {
    if (OnDestroyDelegate != null) {
      OnDestroyDelegate(this.gameObject);
    }
  }
}
