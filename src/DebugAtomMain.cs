/*
 * Draws an immediate-mode debug panel that shows a stored custom URL scheme and fetches it from
 * the AtomManager singleton when the button is pressed.
 */
using UnityEngine;


public class DebugAtomMain : MonoBehaviour
{
	/// <summary>
	/// Stays null until the button is first pressed, so the label shows only its prefix until then.
	/// </summary>
	string customURLScheme;

	// Use this for initialization
	void Awake()
	{
	}
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnDestroy()
	{
	}

	private float buttonWidth = 200f;
	private float buttonHeight = 80f;

	void OnGUI()
	{
		GUILayout.Label("custom URL Scheme :"+customURLScheme);

		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Get custum url Scheme", GUILayout.Height (buttonHeight), GUILayout.Width (buttonWidth))) 
		{
			customURLScheme = SingletonBase<AtomManager>.Instance.GetURLScheme();
		}
		GUILayout.EndHorizontal();
	}
};
