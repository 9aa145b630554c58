/*
 * Shows a short-lived message by playing the object's Animation, then removes itself when the
 * animation stops. Message clears any panel still showing and builds a new one in its own group.
 * Through onFinished, that group is cleared once Update sees the animation has ended.
 */
using UnityEngine;
using System;

[RequireComponent( typeof( Animation ) )]
public class NotificationPanel : MonoBehaviour {
	private static readonly string groupName = "notification_panel";

	[SerializeField]
	private UILabel dispMessage;
	private Animation anim;
	private bool isStarted = false;

	public Action<NotificationPanel> onFinished { get; set; }

	private void Awake() {
		anim = GetComponent<Animation>();
	}

	/// <summary>
	/// Polled every frame. isStarted is reset before the callback, so onFinished fires once per
	/// Setup.
	/// </summary>
	private void Update() {
		if( isStarted ) {
			if( !anim.isPlaying ) {
				isStarted = false;
				if( onFinished != null ) {
					onFinished( this );
				}
			}
		}
	}

	public void Setup( string message ) {
		dispMessage.text = message;
		anim.Play();
		isStarted = true;
	}

	private static Action<NotificationPanel> cmp;

	public static void Message( string message, string layer = "overlay" ) {
		UIManager.ClearGroup( groupName );

		UIManager.BeginGroup( groupName );
		{
			GameObject root = UIManager.Instantiate( "Assets/Resources/Prefabs/View/notification.prefab", layer, UIAnchor.Side.Center );
			NotificationPanel panel = root.GetComponent<NotificationPanel>();
			panel.onFinished += delegate( NotificationPanel p ) { UIManager.ClearGroup( groupName ); };
			panel.Setup( message );
		}
		UIManager.EndGroup();
	}

	private void OnStop() {
	}

	private void OnRestart() {
	}

	private void OnFinished() {
	}
}
