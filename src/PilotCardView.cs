/*
 * A pilot card view that maps a drag flag, a layer overlay and an ESP effect onto the active state
 * of three child objects. The filter shows while the card is not draggable.
 */
using UnityEngine;

public class PilotCardView : PilotCardBaseView, CardView.IDraggable {
    [SerializeField] private GameObject filter;
    [SerializeField] private GameObject layer;
    [SerializeField] private GameObject espEffect;

    private bool isDraggable = true;
    public bool IsDraggable {
        get { return this.isDraggable; }
        set {
            this.isDraggable = value;
            this.filter.SetActive(!value);
        }
    }

    public bool Layer {
        // The getter reads activeSelf, so it reports the object's own flag even when a parent is
        // inactive.
        get { return this.layer.activeSelf; }
        set { this.layer.SetActive(value); }
    }

    public bool EspEffect {
        get { return this.espEffect.activeSelf; }
        set { this.espEffect.SetActive(value); }
    }

    private void onFinishedEspEffect() {
        EspEffect = false;
    }
}
