/*
 * Exposes a battle schedule record as a settable property on a game object.
 */
using UnityEngine;

public class WarSelectionBattleView : MonoBehaviour {

    public SSvWarSelectionBattleSchedule View { get; set; }
}
