/*
 * Registers each arrow in a static slot chosen by its serialized direction, so other code can
 * reach the right and left arrows through RightArrow and LeftArrow and show or hide their root
 * objects.
 */
using UnityEngine;

public class QuestTreeMapScrollArrow : MonoBehaviour {

    private static QuestTreeMapScrollArrow rightArrow;
    private static QuestTreeMapScrollArrow leftArrow;

    [SerializeField]
    private ArrowDirection direction;

    [SerializeField]
    private GameObject rootGameObject;

    #region property
    public static QuestTreeMapScrollArrow RightArrow {
        get { return rightArrow; }
    }

    public static QuestTreeMapScrollArrow LeftArrow {
        get { return leftArrow; }
    }

    public bool IsVisible {
        set {
            if (rootGameObject != null) {
                rootGameObject.SetActive(value);
            }
        }
    }
    #endregion

    void Awake() {
        // A later arrow with the same direction replaces the earlier one in its slot.
        switch (direction) {
            case ArrowDirection.Right: rightArrow = this; break;
            case ArrowDirection.Left: leftArrow = this; break;
        }
    }

    void Start() {
    }

    void Update() {
    }

    void OnDestroy() {
    }

    private enum ArrowDirection {
        Right = 0,
        Left,
    }
}
