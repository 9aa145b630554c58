/*
 * Holds the skit panel's tap listener, the container that cast, effect and item objects go under,
 * and the title label.
 */
using UnityEngine;

public class SkitView : MonoBehaviour
{
    public UIEventListener tapEvent;

    [SerializeField] private Transform container;
    [SerializeField] private UILabel dispTitle;

    public Transform Container {
        get { return container; }
    }

    public void Setup(string title)
    {
        dispTitle.text = title;
    }
}
