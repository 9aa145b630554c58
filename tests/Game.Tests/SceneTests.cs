using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// SceneManager's changes, history and scene lookups, the entry request ConnectManager sends for a
/// scene, and SceneDestination's codes. Prefab scenes have no art here, so the changes that run go
/// to levels the test adds (Type.Level), each holding one object tagged "scene".
/// </summary>
[Collection("Engine")]
public class SceneTests
{
	/// <summary>The root of a test level: records the messages SceneManager sends it.</summary>
	public class T4SceneRoot : MonoBehaviour
	{
		public readonly List<string> Messages = new List<string>();
		public MailInBoxResponse Mail;

		void SendCompleteFadein() { Messages.Add("fadein"); }
		void SendCompleteConnect() { Messages.Add("connect"); Mail = ConnectManager.Response<MailInBoxResponse>(); }
		void SendFailedConnect() { Messages.Add("failed"); }
		void SendCompleteAssetBundle() { Messages.Add("bundle"); }
		void SendMessageBack() { Messages.Add("back"); }
	}

	private static void AddLevel(string name)
	{
		Engine.AddLevel(name, () => FirstLevel.CreateSceneRoot<T4SceneRoot>(name));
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

	private static T4SceneRoot Root(string name)
	{
		GameObject go = SceneManager.GetSceneObject(name);
		return go == null ? null : go.GetComponent<T4SceneRoot>();
	}

	[Theory]
	[InlineData("colony", SceneManager.Type.Object)]
	[InlineData("gacha", SceneManager.Type.AdditiveObject)]
	[InlineData("mail", SceneManager.Type.Object)]
	public void ChangeSceneToASceneWithoutPrefabReturnsFalseAndChangesNothing(string scene, SceneManager.Type type)
	{
		Boot();
		using (TestServer server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			SceneManager.Scene current = SceneManager.CurrentScene;
			bool changed = type == SceneManager.Type.Object ? SceneManager.ChangeScene(scene) : SceneManager.ChangeScene(scene, type);
			Engine.RunFrames(3);

			Assert.False(changed);
			Assert.True(SceneManager.IsDone);
			Assert.Null(SceneManager.NextScene);
			Assert.Same(current, SceneManager.CurrentScene);
			Assert.Empty(server.Paths);	// no entry request went out for "mail"
		}
	}

	[Fact]
	public void SceneHistoryPushesTheSceneLeftAndBackSceneWalksBackwards()
	{
		Boot();
		AddLevel("t4_a");
		AddLevel("t4_b");
		AddLevel("t4_c");

		// the short overload keeps the history (stack true)
		Assert.True(SceneManager.ChangeScene("t4_a", SceneManager.Type.Level));
		Assert.False(SceneManager.IsDone);
		WaitDone();
		Assert.True(SceneManager.IsCurrentScene("t4_a"));
		T4SceneRoot a = Root("t4_a");
		Assert.NotNull(a);
		Assert.Contains("fadein", a.Messages);
		SceneManager.ClearStackScene();

		Assert.True(SceneManager.ChangeScene("t4_b", SceneManager.Type.Level, true));
		WaitDone();
		Assert.True(SceneManager.IsBackScene);
		Assert.True(SceneManager.IsPrevScene("t4_a"));
		Assert.False(SceneManager.IsExistScene("t4_a"));

		// a scene changed to without history is not pushed when left
		Assert.True(SceneManager.ChangeScene("t4_c", SceneManager.Type.Level, false));
		WaitDone();
		Assert.True(SceneManager.ChangeScene("t4_b", SceneManager.Type.Level, true));
		WaitDone();

		// history now: t4_b (newest), t4_a. The entry equal to the current scene is skipped.
		SceneManager.BackScene();
		Assert.False(SceneManager.IsDone);
		SceneManager.BackScene();	// ignored while a change runs
		WaitDone();
		Assert.True(SceneManager.IsCurrentScene("t4_a"));
		Assert.True(SceneManager.IsPrevScene("t4_b"));
		Assert.NotNull(Root("t4_a"));
		// the scene left by Back is not pushed again, so the history is used up
		Assert.False(SceneManager.IsBackScene);
		SceneManager.BackScene();
		Assert.True(SceneManager.IsDone);
		Assert.True(SceneManager.IsCurrentScene("t4_a"));
	}

	[Fact]
	public void ChangeSceneWithInitializeClearsTheHistoryAndRebuildsTheUiCameras()
	{
		Boot();
		AddLevel("t4_a");
		AddLevel("t4_b");
		Assert.True(SceneManager.ChangeScene("t4_a", SceneManager.Type.Level, true));
		WaitDone();
		Assert.True(SceneManager.ChangeScene("t4_b", SceneManager.Type.Level, true));
		WaitDone();
		Assert.True(SceneManager.IsBackScene);
		Camera before = UIManager.GetCamera("ui");
		Assert.NotNull(before);

		Assert.True(SceneManager.ChangeScene("t4_a", SceneManager.Type.Level, true, 0.1f, true, false, true));
		WaitDone();
		Assert.False(SceneManager.IsBackScene);
		Assert.True(SceneManager.IsCurrentScene("t4_a"));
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
		AddLevel("t4_a");
		Assert.True(SceneManager.ChangeScene("t4_a", SceneManager.Type.Level, false));
		WaitDone();
		GameObject current = SceneManager.GetSceneObject("t4_a");
		Assert.NotNull(current);
		Assert.Same(SceneManager.Instance.transform, current.transform.parent);

		// an additive scene's root sits under the additive node, as LoadAdditive puts it
		GameObject overlay = new GameObject("t4_overlay");
		overlay.transform.parent = SceneManager.Instance.transform.Find("additive");
		Assert.True(SceneManager.IsExistScene("t4_overlay"));
		Assert.Same(overlay, SceneManager.GetSceneObject("t4_overlay"));
		Assert.False(SceneManager.IsExistScene("t4_none"));
		Assert.Null(SceneManager.GetSceneObject("t4_none"));

		SceneManager.RemoveScene("t4_overlay");
		Engine.RunFrames(1);
		Assert.False(SceneManager.IsExistScene("t4_overlay"));
		Assert.True(SceneManager.IsCurrentScene("t4_a"));

		SceneManager.RemoveScene("t4_a");
		Engine.RunFrames(1);
		Assert.False(SceneManager.IsExistScene("t4_a"));
		Assert.Null(SceneManager.CurrentScene);
	}

	[Fact]
	public void EnteringASceneSendsItsEntryRequestAndTheRootReadsTheResponse()
	{
		Boot();
		Engine.AddLevel("mail", () => FirstLevel.CreateSceneRoot<T4SceneRoot>("mail"));
		using (TestServer server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			server.Reply("MailInBox.do", "{\"res_code\":0,\"alliance_id\":7,\"cur_page\":1,\"max_page\":3,\"mail_list\":[]}");

			Assert.True(SceneManager.ChangeScene("mail", SceneManager.Type.Level, false));
			WaitDone();

			T4SceneRoot root = Root("mail");
			Assert.NotNull(root);
			Assert.Contains("connect", root.Messages);
			Assert.DoesNotContain("failed", root.Messages);
			Assert.NotNull(root.Mail);
			Assert.Equal(7, root.Mail.alliance_id);
			Assert.Equal(3, root.Mail.max_page);
			Assert.Equal(new[] { "MailInBox.do" }, server.Paths);
			Assert.Equal("param=" + Encrypted("page", "1"), server.Queries[0]);
		}
	}

	[Theory]
	[InlineData(77, "77")]
	[InlineData(null, "0")]
	public void ConnectManagerSendsTheVisitRequestWithTheSceneArgument(object visit, string sent)
	{
		Boot();
		using (TestServer server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			server.Reply("TownVisit.do", "{\"res_code\":0,\"is_already_visit\":1,\"user_defeat_rank\":4}");
			Dictionary<string, object> args = null;
			if (visit != null) args = new Dictionary<string, object> { { "town-visit", visit } };

			Assert.True(ConnectManager.Request("colony_visit", args));
			Assert.True(TestGame.RunUntil(() => ConnectManager.IsSuccess));
			TownVisitResponse response = ConnectManager.Response<TownVisitResponse>();
			Assert.NotNull(response);
			Assert.Equal((sbyte)1, response.is_already_visit);
			Assert.Equal(4, response.user_defeat_rank);
			Assert.Null(ConnectManager.Response<MailInBoxResponse>());
			Assert.Equal("param=" + Encrypted("tgt", sent), server.Queries[0]);

			// a scene with no entry request sends nothing and keeps the last response
			Assert.False(ConnectManager.Request("t4_none", null));
			Assert.Same(response, ConnectManager.Response<TownVisitResponse>());
		}
	}

	[Theory]
	[InlineData(100)]
	[InlineData(101)]
	[InlineData(110)]
	[InlineData(124)]
	[InlineData(139)]
	[InlineData(0)]
	public void SceneDestinationCodesWithoutAScreenReportNoChange(int code)
	{
		Boot();
		using (TestServer server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			Assert.False(new SceneDestination().Change(code));
			Engine.RunFrames(2);
			Assert.True(SceneManager.IsDone);
			Assert.Null(SceneManager.NextScene);
			Assert.Empty(server.Paths);
		}
	}

	[Fact]
	public void BackGoesToTheTopWindowAndThenToTheScene()
	{
		Boot();
		AddLevel("t4_a");
		Assert.True(SceneManager.ChangeScene("t4_a", SceneManager.Type.Level, false));
		WaitDone();
		T4SceneRoot scene = Root("t4_a");
		Assert.Same(scene.gameObject, StaticManager.GetStackTop());

		T4SceneRoot window = new GameObject("t4_window").AddComponent<T4SceneRoot>();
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
		AddLevel("t4_b");
		Assert.True(SceneManager.ChangeScene("t4_b", SceneManager.Type.Level, false));
		WaitDone();
		Assert.Same(SceneManager.GetSceneObject("t4_b"), StaticManager.GetStackTop());
	}

	/// <summary>The query a SIM request with a session carries for one field.</summary>
	private static string Encrypted(string key, string value)
	{
		WWWForm form = new WWWForm();
		form.AddField(key, value);
		return ServerParamsUtil.Encrypt(Encoding.ASCII.GetString(form.data), true);
	}
}
