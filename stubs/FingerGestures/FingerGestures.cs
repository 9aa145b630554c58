// Stand-in for the FingerGestures gesture library: input from a touch screen, so a plain stand-in.
// The static events exist and fire only when raised (a test or host calls the Raise... methods);
// no finger is ever down on its own.
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection
	{
		Right = 1,
		Left = 2,
		// The upper-case names are the same directions.
		RIGHT = Right,
		LEFT = Left,
		UP = 4,
		DOWN = 8,
	}

	public enum FingerPhase
	{
		None = 0,
		Ended = 4,
	}

	public class Finger
	{
		// No finger ever touches: every finger stays in phase None at (0, 0).
		public FingerPhase Phase { get { return FingerPhase.None; } }
		public Vector2 Position { get { return Vector2.zero; } }
	}

	public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
	public delegate void FingerStationaryEventHandler(int fingerIndex, Vector2 fingerPos, float elapsedTime);
	public delegate void FingerMoveEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void TapEventHandler(Vector2 fingerPos);
	public delegate void LongPressEventHandler(Vector2 fingerPos);
	public delegate void DragBeginEventHandler(Vector2 fingerPos, Vector2 startPos);
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void DragEndEventHandler(Vector2 fingerPos);
	public delegate void SwipeEventHandler(Vector2 startPos, SwipeDirection direction, float velocity);
	public delegate void PinchEventHandler(Vector2 fingerPos1, Vector2 fingerPos2);
	public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerUpEventHandler OnFingerUp;
	public static event FingerStationaryEventHandler OnFingerStationary;
	public static event FingerMoveEventHandler OnFingerMoveBegin;
	public static event FingerMoveEventHandler OnFingerMoveEnd;
	public static event FingerDragMoveEventHandler OnFingerDragMove;
	public static event TapEventHandler OnTap;
	public static event LongPressEventHandler OnLongPress;
	public static event DragBeginEventHandler OnDragBegin;
	public static event DragMoveEventHandler OnDragMove;
	public static event DragEndEventHandler OnDragEnd;
	public static event DragMoveEventHandler OnTwoFingerDragMove;
	public static event SwipeEventHandler OnSwipe;
	public static event PinchEventHandler OnPinchBegin;
	public static event PinchMoveEventHandler OnPinchMove;
	public static event PinchEventHandler OnPinchEnd;

	private static FingerGestures s_Instance;
	private readonly Finger[] m_Fingers;

	private FingerGestures()
	{
		m_Fingers = new Finger[MaxFingers];
		for (int i = 0; i < m_Fingers.Length; i++)
		{
			m_Fingers[i] = new Finger();
		}
	}

	public static FingerGestures Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new FingerGestures();
			}
			return s_Instance;
		}
	}

	public int MaxFingers { get { return 5; } }

	// Seconds since the last input; the clock of the stand-in engine counts from the start, as no
	// finger ever touches.
	public float IdleLength { get { return Time.time - m_LastInputTime; } }

	private float m_LastInputTime = 0f;

	public static Finger GetFinger(int index)
	{
		return Instance.m_Fingers[index];
	}

	// ---- raising the events (for a test or a host that feeds input) ----

	private static void Touched() { Instance.m_LastInputTime = Time.time; }

	public static void RaiseTap(Vector2 fingerPos) { Touched(); if (OnTap != null) OnTap(fingerPos); }
	public static void RaiseFingerDown(int fingerIndex, Vector2 fingerPos) { Touched(); if (OnFingerDown != null) OnFingerDown(fingerIndex, fingerPos); }
	public static void RaiseFingerUp(int fingerIndex, Vector2 fingerPos) { Touched(); if (OnFingerUp != null) OnFingerUp(fingerIndex, fingerPos, 0f); }
}
