using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// SceneManager's changes, history and scene lookups, and SceneDestination's codes. Prefab scenes
/// have no art here, so the changes that run go to levels the test adds (Type.Level), each holding
/// one object tagged "scene".
/// </summary>
[Collection("Engine")]
public class SceneTests
{
	/// <summary>The root of a test level: records the messages SceneManager sends it.</summary>
	public class RecordingSceneRoot : MonoBehaviour
	{
		public readonly List<string> Messages = new List<string>();

		void SendCompleteFadein() { Messages.Add("fadein"); }
		void SendCompleteConnect() { Messages.Add("connect"); }
		void SendFailedConnect() { Messages.Add("failed"); }
		void SendCompleteAssetBundle() { Messages.Add("bundle"); }
		void SendMessageBack() { Messages.Add("back"); }
	}

	private static void AddLevel(string name)
	{
		Engine.AddLevel(name, () => FirstLevel.CreateSceneRoot<RecordingSceneRoot>(name));
	}

	private static void WaitDone()
	{
		Assert.True(TestGame.RunUntil(() => SceneManager.IsDone));
	}

	/// <summary>
	/// Boots, and waits until no scene change is running.
	/// </summary>
	private static void Boot()
	{
		TestGame.Boot();
		WaitDone();
	}

	private static RecordingSceneRoot Root(string name)
	{
		GameObject go = SceneManager.GetSceneObject(name);
		return go == null ? null : go.GetComponent<RecordingSceneRoot>();
	}

	[Fact]
	public void SceneHistoryPushesTheSceneLeftAndBackSceneWalksBackwards()
	{
		Boot();
		AddLevel("scene_a");
		AddLevel("scene_b");
		AddLevel("scene_c");

		// the short overload keeps the history (stack true)
		Assert.True(SceneManager.ChangeScene("scene_a", SceneManager.Type.Level));
		Assert.False(SceneManager.IsDone);
		WaitDone();
		Assert.True(SceneManager.IsCurrentScene("scene_a"));
		RecordingSceneRoot a = Root("scene_a");
		Assert.NotNull(a);
		Assert.Contains("fadein", a.Messages);
		SceneManager.ClearStackScene();

		Assert.True(SceneManager.ChangeScene("scene_b", SceneManager.Type.Level, true));
		WaitDone();
		Assert.True(SceneManager.IsBackScene);
		Assert.True(SceneManager.IsPrevScene("scene_a"));
		Assert.False(SceneManager.IsExistScene("scene_a"));

		// a scene changed to without history is not pushed when left
		Assert.True(SceneManager.ChangeScene("scene_c", SceneManager.Type.Level, false));
		WaitDone();
		Assert.True(SceneManager.ChangeScene("scene_b", SceneManager.Type.Level, true));
		WaitDone();

		// history now: scene_b (newest), scene_a. The entry equal to the current scene is skipped.
		SceneManager.BackScene();
		Assert.False(SceneManager.IsDone);
		SceneManager.BackScene();	// ignored while a change runs
		WaitDone();
		Assert.True(SceneManager.IsCurrentScene("scene_a"));
		Assert.True(SceneManager.IsPrevScene("scene_b"));
		Assert.NotNull(Root("scene_a"));
		// the scene left by Back is not pushed again, so the history is used up
		Assert.False(SceneManager.IsBackScene);
		SceneManager.BackScene();
		Assert.True(SceneManager.IsDone);
		Assert.True(SceneManager.IsCurrentScene("scene_a"));
	}

	[Fact]
	public void ChangeSceneWithInitializeClearsTheHistoryAndRebuildsTheUiCameras()
	{
		Boot();
		AddLevel("scene_a");
		AddLevel("scene_b");
		Assert.True(SceneManager.ChangeScene("scene_a", SceneManager.Type.Level, true));
		WaitDone();
		Assert.True(SceneManager.ChangeScene("scene_b", SceneManager.Type.Level, true));
		WaitDone();
		Assert.True(SceneManager.IsBackScene);
		Camera before = UIManager.GetCamera("ui");
		Assert.NotNull(before);

		Assert.True(SceneManager.ChangeScene("scene_a", SceneManager.Type.Level, true, 0.1f, true, false, true));
		WaitDone();
		Assert.False(SceneManager.IsBackScene);
		Assert.True(SceneManager.IsCurrentScene("scene_a"));
		Camera after = UIManager.GetCamera("ui");
		Assert.NotNull(after);
		Assert.NotSame(before, after);
		foreach (string layer in new[] { "ui_back", "ui", "ui_fore", "overlay", "system" })
		{
			Assert.NotNull(UIManager.GetCamera(layer));
		}
	}

	[Fact]
	public void SceneLookupsFindTheCurrentAndAdditiveRootsAndRemoveSceneRemovesThem()
	{
		Boot();
		AddLevel("scene_a");
		Assert.True(SceneManager.ChangeScene("scene_a", SceneManager.Type.Level, false));
		WaitDone();
		GameObject current = SceneManager.GetSceneObject("scene_a");
		Assert.NotNull(current);
		Assert.Same(SceneManager.Instance.transform, current.transform.parent);

		// an additive scene's root sits under the additive node, as LoadAdditive puts it
		GameObject overlay = new GameObject("scene_overlay");
		overlay.transform.parent = SceneManager.Instance.transform.Find("additive");
		Assert.True(SceneManager.IsExistScene("scene_overlay"));
		Assert.Same(overlay, SceneManager.GetSceneObject("scene_overlay"));
		Assert.False(SceneManager.IsExistScene("scene_none"));
		Assert.Null(SceneManager.GetSceneObject("scene_none"));

		SceneManager.RemoveScene("scene_overlay");
		Engine.RunFrames(1);
		Assert.False(SceneManager.IsExistScene("scene_overlay"));
		Assert.True(SceneManager.IsCurrentScene("scene_a"));

		SceneManager.RemoveScene("scene_a");
		Engine.RunFrames(1);
		Assert.False(SceneManager.IsExistScene("scene_a"));
		Assert.Null(SceneManager.CurrentScene);
	}

	// A received present's link (SceneDestination) opens the screen its code names, with that
	// screen's arguments; code 100 and unknown codes change nothing.
	[Theory]
	[InlineData(124, "synthesis")]
	[InlineData(100, null)]
	[InlineData(139, null)]
	public void SceneDestinationCodesOpenTheirScreens(int code, string scene)
	{
		Boot();
		bool changed = false;
		SceneManager.Scene change = Screens.ChangeOf(() => changed = new SceneDestination().Change(code), "presentbox", "exchange", "synthesis");
		Assert.Equal(scene != null, changed);
		Assert.Equal(scene, change == null ? null : change.name);
		if (code == 124) Assert.Equal(SynthesisDataModel.SynthMode.Enhance, change.args["synth_mode"]);
	}

	// Its war codes open the field map of the war joined: 118 a daily war, 119 a full-scale one.
	[Theory]
	[InlineData(118, 1)]
	[InlineData(119, 0)]
	public void SceneDestinationWarCodesOpenTheJoinedWarsField(int code, int battleType)
	{
		Boot();
		SSvWarInfo before = PlayerContext.warInfo;
		PlayerContext.warInfo = new SSvWarInfo { battle_id = 7, battle_type = battleType };
		try {
			SceneManager.Scene change = Screens.ChangeOf(() => new SceneDestination().Change(code), "fieldmap", "war_selection");
			Assert.Equal("fieldmap", change.name);
		} finally {
			PlayerContext.warInfo = before;
		}
	}

	[Fact]
	public void BackGoesToTheTopWindowAndThenToTheScene()
	{
		Boot();
		AddLevel("scene_a");
		Assert.True(SceneManager.ChangeScene("scene_a", SceneManager.Type.Level, false));
		WaitDone();
		RecordingSceneRoot scene = Root("scene_a");
		Assert.Same(scene.gameObject, StaticManager.GetStackTop());

		RecordingSceneRoot window = new GameObject("window").AddComponent<RecordingSceneRoot>();
		StaticManager.Push(window.gameObject);
		StaticManager.Back();
		Assert.Equal(new[] { "back" }, window.Messages);
		Assert.DoesNotContain("back", scene.Messages);

		StaticManager.Pop(window.gameObject);
		StaticManager.Back();
		Assert.Single(window.Messages);
		Assert.Contains("back", scene.Messages);
		UnityEngine.Object.Destroy(window.gameObject);

		// the scene left is taken off the back stack
		AddLevel("scene_b");
		Assert.True(SceneManager.ChangeScene("scene_b", SceneManager.Type.Level, false));
		WaitDone();
		Assert.Same(SceneManager.GetSceneObject("scene_b"), StaticManager.GetStackTop());
	}
}
