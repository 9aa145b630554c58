using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part of loading the game's first level: the objects that stand in the level before
/// any scene, made from the game's own classes, with the inspector values the code reads.
/// </summary>
public static class FirstLevel
{
	/// <summary>
	/// Creates the objects of the first level. The boot scene is a level (added with Engine.AddLevel)
	/// that SceneManager.Start loads on the first frame and makes the current scene.
	/// </summary>
	public static SceneManager Create(string bootScene)
	{
		GameObject scene_manager = new GameObject("SceneManager");
		SceneManager manager = scene_manager.AddComponent<SceneManager>();
		GameObject additive = new GameObject("additive");
		additive.transform.parent = scene_manager.transform;
		SetField(manager, "m_BootScene", new SceneManager.Scene(bootScene, SceneManager.Type.Level, false));
		SetField(manager, "m_AdditiveSceneObject", additive);

		new GameObject("StaticManager").AddComponent<StaticManager>();
		new GameObject("UIManager").AddComponent<UIManager>();
		new GameObject("Fade", typeof(UISprite), typeof(BoxCollider)).AddComponent<Fade>();
		new GameObject("ScreenMask", typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider)).AddComponent<ScreenMask>();
		new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
		new GameObject("ConnectManager").AddComponent<ConnectManager>();
		new GameObject("ChatManager").AddComponent<ChatManager>();
		new GameObject("AtomManager").AddComponent<AtomManager>();
		// The ad SDK's callbacks go to the object named "Noah", where the facade finds its handler.
		new GameObject("Noah").AddComponent<VelreniaNoahHandler>();
		new GameObject("VelreniaNoahFacade").AddComponent<VelreniaNoahFacade>();
		// The request facade it makes goes beside it, under the kept SceneManager.
		GameObject web_access = new GameObject("ServerWebAccess");
		web_access.transform.parent = scene_manager.transform;
		web_access.AddComponent<ServerWebAccessInitializer>();
		return manager;
	}

	/// <summary>
	/// Adds the level of a scene: loading it puts the scene's root in the world.
	/// </summary>
	public static void AddLevel<T>(string name) where T : Component
	{
		Engine.AddLevel(name, delegate { CreateSceneRoot<T>(name); });
	}

	/// <summary>
	/// Puts a scene's root in the level, as a level that holds the scene does: an object tagged
	/// "scene" with the scene's own *Main component and nothing else, for SceneManager to adopt.
	/// </summary>
	public static T CreateSceneRoot<T>(string name) where T : Component
	{
		GameObject root = new GameObject(name);
		root.tag = "scene";
		return root.AddComponent<T>();
	}

	private static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}
}
