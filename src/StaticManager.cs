/*
 * Holds global runtime state. Each frame it recomputes screen and DPI scale factors against a
 * 960x640, 320 dpi base, caches TimeManager.CurrentTime, and turns Escape presses into a
 * "SendMessageBack" message for the object at the top of a back stack. It also keeps a read-once
 * string buffer and fades the screen in from black on focus or resume. When
 * NetworkContext.rebootTime is positive, it measures how long the app stayed paused and opens a
 * reboot dialog if that limit was exceeded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class StaticManager : SingletonBase<StaticManager> {
	public const float	BASE_SCREEN_WIDTH	= 960f;
	public const float	BASE_SCREEN_HEIGHT	= 640f;
	public const float	BASE_DPI			= 320f;
	public const int	TARGET_FRAME_RATE	= 30;
	
	private static float	s_ScreenScaleH = 0.0f;
	private static float	s_ScreenScaleV = 0.0f;
	
	private static float	s_DpiScale	 = 0.0f;
	
	private static bool		s_LowMemoryWarning;
	
	private static long		s_PauseTime;
	private static bool		s_Pause;
	
	private static GameObject s_DialogObject;

	private static Dictionary<string, string> s_TemporaryBuffer = new Dictionary<string, string>();
	
	public static float ScreenScaleH {
		get { return s_ScreenScaleH; }
	}
	
	public static float ScreenScaleV {
		get { return s_ScreenScaleV; }
	}
	
	public static float DpiScale {
		get { return s_DpiScale; }
	}
	
	public static bool LowMemoryWarning {
		get { return s_LowMemoryWarning; }
		set { s_LowMemoryWarning = value; }
	}

	public static long CurrentTime { get; set; } 

	public static bool BackKeyLock { get; set; }
	
	private static List<GameObject> m_BackStack = new List<GameObject>();
	
	void Start() {
		Application.targetFrameRate = TARGET_FRAME_RATE;
	}
	
	void Update() {
		// Example: a 1920-wide screen gives 960 / 1920 = 0.5. Both values are 0 until the first
		// Update.
		s_ScreenScaleH = BASE_SCREEN_WIDTH / Screen.width;
		s_ScreenScaleV = BASE_SCREEN_HEIGHT / Screen.height;
		
		// When Screen.dpi is 0 the previous scale is kept, which starts at 0.
		if ( Screen.dpi != 0 ) {
			s_DpiScale = BASE_DPI / Screen.dpi;
		}

		// Escape is ignored while BackKeyLock is set or any UI touch is active.
		if ( Input.GetKeyUp(KeyCode.Escape) && BackKeyLock == false && UICamera.touchCount == 0 ) {
			Back();
		}
		
		CurrentTime = TimeManager.CurrentTime;
	}
	
	void OnApplicationFocus(bool focusStatus) {
		if (focusStatus) {
			if (ScreenMask.IsDone) {
				ScreenMask.SetColor(Color.black);
				ScreenMask.Start(Color.clear, 0.5f);
			}
		}
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (!pauseStatus) {
			if (ScreenMask.IsDone) {
				ScreenMask.SetColor(Color.black);
				ScreenMask.Start(Color.clear, 0.5f);
			}
		}

		// 일정시간이상 응답이 없으므로 재부팅 필요
		if (NetworkContext.rebootTime > 0) {
			if (!pauseStatus) {
				
				// s_Pause keeps only the first pause timestamp. Example in TimeManager.CurrentTime
				// units: paused at 1000, resumed at 1400, rebootTime 300, so 400 > 300 opens the
				// dialog.
				if (s_Pause) {
					s_Pause = false;
					
					long sec = TimeManager.CurrentTime - s_PauseTime;

					if (sec > NetworkContext.rebootTime) {
						// The coroutine is started by name, with 0.3f passed as its sec argument.
						StartCoroutine("OpenRebootDialog", 0.3f);
					}
				}
			} else {
				if (!s_Pause) {
					s_Pause = true;
					s_PauseTime = TimeManager.CurrentTime;
				}
			}
		}
	}

	public static void SetTemporaryBuffer(string key, string value) {
		// The first write wins, so an existing key keeps its value.
		if (s_TemporaryBuffer.ContainsKey(key)) {
			return;
		}
		
		s_TemporaryBuffer.Add(key, value);
	}
	
	public static string GetTemporaryBuffer(string key, string defaultValue = null) {
		if (!s_TemporaryBuffer.ContainsKey(key)) {
			return defaultValue;
		}

		string value = s_TemporaryBuffer[key];

		// Reading removes the entry, so a second call with the same key returns defaultValue.
		s_TemporaryBuffer.Remove(key);

		return value;
	}
	
	public static void RemoveTemporaryBuffer(string key) {
		if (!s_TemporaryBuffer.ContainsKey(key)) {
			return;
		}
		
		s_TemporaryBuffer.Remove(key);
	}
	
	public static void ClearTemporaryBuffer() {
		s_TemporaryBuffer.Clear();
	}

	public static void Add(GameObject go) {
		// Index 0 is the top of the back stack. Add places go at the bottom, Push at the top. Null
		// and duplicate objects are ignored.
		if ( m_BackStack == null ) {
			return;
		}
		
		if (go == null) {
			return;
		}
		if (m_BackStack.Contains(go)) {
			return;
		}
		
		m_BackStack.Add(go);
	}
	
	public static void Push(GameObject go) {
		if ( m_BackStack == null ) {
			return;
		}
		
		if (go == null) {
			return;
		}
		if (m_BackStack.Contains(go)) {
			return;
		}
		
		m_BackStack.Insert(0, go);
	}
	
	public static void Pop(GameObject go) {
		if ( m_BackStack == null ) {
			return;
		}

		if (go == null) {
			return;
		}
		if (m_BackStack.Count <= 0) {
			return;
		}
		if (!m_BackStack.Contains(go)) {
			return;
		}
		
		m_BackStack.Remove(go);
	}
	
	public static void Back() {
		// Top Window
		if ( m_BackStack.Count > 0 ) {
			var go = m_BackStack[0];
			if (go == null) {
				return;
			}
			
			go.SendMessage("SendMessageBack", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static GameObject GetStackTop() {
		if ( m_BackStack.Count > 0 ) {
			return m_BackStack[0];
		}
		
		return null;
	}
	
	public static void Initialize() {
		BackKeyLock = false;
		
		ClearTemporaryBuffer();

		// Resetting rebootTime to 0 turns off the pause-duration check until it is set again.
		NetworkContext.rebootTime = 0;
	}
	
	protected override void OnSingletonAwake() {
		// add memory pool
		System.Object[] objMemoryPool = new object[4096];
		// Allocates 4096 arrays of 4096 bytes (16,777,216 bytes) and drops the only reference at
		// once, leaving them to the garbage collector.
		for (int i = 0; i < objMemoryPool.Length; i++) {
			objMemoryPool[i] = new byte[4096];
		}
		objMemoryPool = null;
	}
	
	protected override void OnSingletonDestroy() {
		m_BackStack.Clear();
		// Once the stack is null, Add, Push and Pop return early.
		m_BackStack = null;
	}
	
	private void OnLowMemoryWarning() {
		s_LowMemoryWarning = true;
	}
	
	private IEnumerator OpenRebootDialog(float sec) {
		// While a dialog is open, a repeat call does nothing.
		if (s_DialogObject != null) {
			yield break;
		}
		
		// An invisible wall prefab is created in group "system_wall" before the delay, and that
		// group is cleared after the dialog opens.
		UIManager.BeginGroup("system_wall");

		UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_invisible.prefab", "system");
		
		UIManager.EndGroup();
		
		yield return new WaitForSeconds(sec);
		
		// The same action serves both dialog callbacks: it clears s_DialogObject and then calls
		// SceneManager.ReDownload.
		Action reboot = delegate {
			s_DialogObject = null;
			
			SceneManager.ReDownload();
		};
		
		s_DialogObject = SimpleDialog.Open(Localization.Localize("OTHER_TIMEOUT_REBOOT_MESSAGE"), "system", null, null, reboot, reboot);
		
		UIManager.Instance.BroadcastMessage("SendMessageCloseWebviewObject", SendMessageOptions.DontRequireReceiver);
		
		SceneManager.Instance.BroadcastMessage("SendMessageReboot", SendMessageOptions.DontRequireReceiver);
		
		UIManager.ClearGroup("system_wall");
	}
}
