/*
 * Holds the reinforcement it stands for and, when destroyed, passes its GameObject to
 * OnDestroyDelegate; it has no per-frame behaviour.
 */
using UnityEngine;

public class FieldmapEffectReinforcementMarker : MonoBehaviour {
  public FieldDef.UnitReinforcement Reinforcement { get; set; }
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
