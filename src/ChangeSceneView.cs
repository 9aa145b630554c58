/*
 * On click, switches to the named scene, first disabling events on uiRoot when it is set; an empty
 * scene name does nothing.
 */
using System;
using UnityEngine;

public class ChangeSceneView : MonoBehaviour
{
	public GameObject uiRoot;

	public string sceneName;

	public SceneManager.Type type;

	public bool isStack = true;

	private void OnClick()
	{
		OnChangeScene();
	}

	private void OnChangeScene()
	{
		if(!string.IsNullOrEmpty(this.sceneName)) {
			if(uiRoot != null) {
				SystemFunction.DisableEvents(uiRoot);
			}
			SceneManager.ChangeScene(this.sceneName, SceneManager.Type.Object, isStack);
		}
	}
}
