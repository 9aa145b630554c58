/*
 * Plays one sound effect when one chosen event reaches this component. Each event method first
 * returns unless the component is enabled and the serialized trigger matches that event, then
 * calls Play. Play turns the chosen sound value into an index into SE_TABLE and passes that entry
 * to SeManager. Events that don't match the trigger are ignored.
 */
using UnityEngine;

/// <summary>
/// UIにアタッチしたら効果音をイベントで鳴らすためのスクリプト
/// </summary>
[AddComponentMenu("Velrenia/Common/Event Sound")]
public class EventSound : MonoBehaviour
{
	/// <summary>
	/// 鳴らすSEの定義
	/// </summary>
	[SerializeField]
	protected enum Se
	{
		/// <summary>
		/// Play uses each member's position as an index into SE_TABLE, so reordering or inserting
		/// members changes which table entry sounds; Ok takes the first entry.
		/// </summary>
		Ok,
		Cancel,
		Decide,
		Open,
		Close,
		Drag,
		Drop,
		Switch
	}

	/// <summary>
	/// ENumからSEの繋ぎ込み
	/// </summary>
	protected static readonly int[] SE_TABLE = new int[]
	{
		87,
		80,
		82,
		88,
		81,
		83,
		84,
		89,
	};

	/// <summary>
	/// SEを鳴らす際のトリガー定義
	/// </summary>
	[SerializeField]
	protected enum Trigger
	{
		OnAwake,
		OnDestroy,
		OnEnable,
		OnDisable,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnSelect,
		OnClick,
		OnDoubleClick,
		OnDrag,
		OnDrop,
		OnInput,
		OnTooltip,
		OnScroll,
		OnKey,
	}

	/// <summary> 鳴らすSE </summary>
	[SerializeField]
	protected Se m_Se;
	/// <summary> SEを鳴らすトリガー </summary>
	[SerializeField]
	protected Trigger m_Trigger = Trigger.OnClick;

	private void Awake()
	{
		// Unity calls Awake even when the component starts disabled, so this check keeps a
		// disabled component silent.
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnAwake) { return; }

		Play();
	}

	private void OnDestroy()
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnDestroy) { return; }

		Play();
	}

	private void OnEnable()
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnEnable) { return; }

		Play();
	}

	private void OnDisable()
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnDisable) { return; }

		Play();
	}

	private void Play()
	{
		// The enum cast gives the member's position: Se.Drag is 5 and plays the sixth table entry.
		// A value outside 0 to 7 would throw.
		SeManager.PlaySE(SE_TABLE[(int)m_Se]);
	}

	/// <summary>
	/// UIがタッチされた？
	/// </summary>
	private void OnHover(bool over)
	{
		if (!enabled) { return; }

		// && binds tighter than ||, so this one test plays on hover-in for OnMouseOver and on
		// hover-out for OnMouseOut.
		if (over && m_Trigger == Trigger.OnMouseOver ||
			!over && m_Trigger == Trigger.OnMouseOut)
		{
			Play();
		}
	}

	/// <summary>
	/// UIが押された？
	/// </summary>
	private void OnPress(bool press)
	{
		if (!enabled) { return; }

		// Same pattern as hover: press down matches OnPress, release matches OnRelease.
		if (press && m_Trigger == Trigger.OnPress ||
			!press && m_Trigger == Trigger.OnRelease)
		{
			Play();
		}
	}

	/// <summary>
	/// UIが選択された？
	/// </summary>
	private void OnSelect(bool selected)
	{
		if (!enabled) { return; }
		// The selected flag isn't checked, so both selecting and deselecting play the sound.
		if (m_Trigger != Trigger.OnSelect) { return; }

		Play();
	}

	/// <summary>
	/// UIがクリックされた？
	/// </summary>
	private void OnClick()
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnClick) { return; }

		Play();
	}

	/// <summary>
	/// UIがダブルクリックされた？
	/// </summary>
	private void OnDoubleClick()
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnDoubleClick) { return; }

		Play();
	}

	/// <summary>
	/// UIがドラッグされた？
	/// </summary>
	private void OnDrag(Vector2 delta)
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnDrag) { return; }

		Play();
	}

	/// <summary>
	/// UIがドロップされた？
	/// </summary>
	private void OnDrop(GameObject go)
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnDrop) { return; }

		Play();
	}

	/// <summary>
	/// UIに入力（text?）があった？ 
	/// </summary>
	private void OnInput(string text)
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnInput) { return; }

		Play();
	}

	/// <summary>
	/// 説明文が表示された？
	/// </summary>
	private void OnTooltip(bool show)
	{
		if (!enabled) { return; }
		// show isn't checked either, so showing and hiding the tooltip both play.
		if (m_Trigger != Trigger.OnTooltip) { return; }

		Play();
	}

	/// <summary>
	/// UIがスクロールされた？
	/// </summary>
	private void OnScroll(float delta)
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnScroll) { return; }

		Play();
	}

	/// <summary>
	/// UIにキーが入力された？
	/// </summary>
	private void OnKey(KeyCode key)
	{
		if (!enabled) { return; }
		if (m_Trigger != Trigger.OnKey) { return; }

		Play();
	}
}
