// Stands in for NGUI 2.x UIEventListener: a component that turns the UI messages sent to its object
// (OnClick, OnPress, OnDrag…, as SendMessage delivers them) into delegate calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void StringDelegate(GameObject go, string text);
	public delegate void ObjectDelegate(GameObject go, GameObject draggedObject);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
	public delegate void SwipeDelegate(GameObject go, Vector2 deltaPerSec, DeltaDirection dir);

	/// <summary>Horizontal direction of a swipe.</summary>
	public enum DeltaDirection
	{
		Left,
		Right,
	}

	public object parameter;

	public VoidDelegate onSubmit;
	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;
	public FloatDelegate onScroll;
	public VoidDelegate onDragStart;
	public VectorDelegate onDrag;
	public VoidDelegate onDragEnd;
	public ObjectDelegate onDrop;
	public StringDelegate onInput;
	public KeyCodeDelegate onKey;
	public SwipeDelegate onSwipe;

	// The drag since the last press, for onSwipe.
	Vector2 mSwipeDelta;
	float mPressTime;

	void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
	void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
	void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
	void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
	void OnInput(string text) { if (onInput != null) onInput(gameObject, text); }
	void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			mSwipeDelta = Vector2.zero;
			mPressTime = Time.time;
		}
		if (onPress != null) onPress(gameObject, isPressed);
		if (!isPressed && onSwipe != null && mSwipeDelta.x != 0f)
		{
			float elapsed = Mathf.Max(Time.time - mPressTime, Time.deltaTime);
			Vector2 perSec = elapsed > 0f ? mSwipeDelta / elapsed : mSwipeDelta;
			onSwipe(gameObject, perSec, mSwipeDelta.x < 0f ? DeltaDirection.Left : DeltaDirection.Right);
		}
	}

	void OnDrag(Vector2 delta)
	{
		mSwipeDelta += delta;
		if (onDrag != null) onDrag(gameObject, delta);
	}

	/// <summary>The listener of the object, added when it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
