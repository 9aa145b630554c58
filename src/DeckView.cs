/*
 * Builds a grid of rows times columns slot components under this object, centred on it. It reports
 * any object dropped on a slot through onDropSlot, together with that slot's index. Awake creates
 * the slots, and Reposition places them and gives each one a trigger collider sized to slotSize.
 */
using UnityEngine;

public class DeckView<T> : MonoBehaviour where T : MonoBehaviour {
    public delegate void DropSlotDelegate(int slotId, GameObject go, GameObject droppedObj);

    public DropSlotDelegate onDropSlot;
    public Vector2 slotSize;
    public T prefab;

    public int SlotCount { get { return this.slotList.Length; } }
    /// <summary>
    /// An index past the end gives null instead of throwing.
    /// </summary>
    public T this[int index] { get { return (index < this.SlotCount) ? this.slotList[index] : null; } }

    private T[] slotList;
    public int rows = 1;
    public int columns = 1;
    public float padding = 2.0f;

    protected virtual void Awake() {
        this.slotList = new T[this.rows * this.columns];
        for (int slotId = 0; slotId < this.rows * this.columns; ++slotId) {
            // Without a prefab, each slot is a new empty GameObject carrying a fresh T.
            T slot = (this.prefab != null) ? GameObject.Instantiate(this.prefab) as T : (new GameObject()).AddComponent<T>();
            slot.name = "_slot_" + slotId;
            this.slotList[slotId] = slot;
            NGUITools.SetLayer(slot.gameObject, this.gameObject.layer);

            Transform t = slot.transform;
            t.parent = this.transform;
            t.localScale = Vector3.one;
        }
        this.Reposition();
    }
    public void Reposition() {
        float x = this.slotSize.x;
        float y = this.slotSize.y;
        // org is the first slot's position, which centres the grid, and slot ids run down each
        // column first. With slotSize 100x50, padding 2, 3 columns and 2 rows, org is (102, 26);
        // slot 0 sits there, slot 1 at (102, -26) and slot 2 at (0, 26).
        Vector3 org = new Vector3((x + this.padding) * (this.columns - 1) * 0.5f, (y + this.padding) * (this.rows - 1) * 0.5f, 0.0f);
        for (int col = 0; col < this.columns; ++col) {
            for (int row = 0; row < this.rows; ++row) {
                int slotId = (col * this.rows) + row;
                T slot = this.slotList[slotId];
                slot.transform.localPosition = new Vector3(org.x - (x + this.padding) * col, org.y - (y + this.padding) * row, 0.0f);
                GameObject o = slot.gameObject;
                BoxCollider b = slot.GetComponent<BoxCollider>();
                if (b == null) { b = o.AddComponent<BoxCollider>(); }
                b.center = new Vector3(0.0f, 0.0f, 2.0f);
                b.size = this.slotSize;
                b.isTrigger = true;
                // slotId is declared inside the loop, so each handler reports its own slot.
                UIEventListener.Get(o).onDrop += (go, droppedObj) => {
                    if (this.onDropSlot != null) { this.onDropSlot(slotId, go, droppedObj); }
                };
            }
        }
    }

    protected virtual void RepositionSelf(T slot, int slotId) {
    }

}
