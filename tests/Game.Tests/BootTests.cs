using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The boot chain: the loaders get_url, basedata and download, each an additive scene root as
/// LogoMain loads them, run by the engine's frames against a TestServer; then first_download_wait's
/// choice of the next scene.
/// </summary>
[Collection("Engine")]
public class BootTests
{
	// An additive scene root where SceneManager.LoadAdditive puts one: a child of the level's
	// "additive" object, named after the scene, holding the scene's *Main.
	private static T AddAdditiveScene<T>(string name) where T : Component
	{
		GameObject root = new GameObject(name);
		root.transform.parent = SceneManager.Instance.transform.Find("additive");
		return root.AddComponent<T>();
	}

	private static string Param(string form, bool session)
	{
		return "param=" + ServerParamsUtil.Encrypt(form, session);
	}

	[Fact]
	public void LoadersFetchUrlsThenBaseDataThenFirstDataBundles()
	{
		TestGame.Boot();
		using (TestServer server = new TestServer())
		{
			string firstData = "first bundle bytes";
			string md5 = BitConverter.ToString(Utility.GetMD5Value(Encoding.UTF8.GetBytes(firstData))).Replace("-", "");
			server.Reply("common/GetUrl.do", "{\"res_code\":0,\"asset_bundle_url\":\"" + server.Url + "assets/\",\"base_data_url\":\"" + server.Url + "base/\",\"notice_url\":\"http://notice/\",\"help_url\":\"http://help/\",\"enquete_url\":\"http://enquete/\",\"flag_dbrec_cl_err\":1}");
			server.Reply("base/GetBaseData.do", "{\"res_code\":0,\"sv_data_ver\":\"sv7\",\"cl_data_ver\":\"cl3\",\"monster\":[{\"id\":1001,\"name\":\"MS-1001\",\"rarity\":4}],\"nation\":[{\"id\":2,\"name\":\"N2\"}],\"quest_tree_cell\":[],\"quest_map_stage\":[],\"quest_tree_arrow\":[]}");
			server.Reply("assets/download_data.txt", "1.0.0\nui/first.unity3d\tui\tfirst_data\t" + firstData.Length + "\t" + md5 + "\nui/later.unity3d\tui\tother\t5\t00000000000000000000000000000000\n");
			server.Reply("assets/ui/first.unity3d", firstData);
			string stored = Path.Combine(Application.persistentDataPath, "AssetBundle", "ui", "first.unity3d");
			if (File.Exists(stored)) File.Delete(stored);
			NetworkContext.rootURL = server.Url;
			NetworkContext.assetURL = string.Empty;
			DataContext.svDataVer = string.Empty;
			// The device's ids, which the Android plugin gives on a phone.
			SaveContext.UUID = "UUID-T1";
			SaveContext.BankDeviceID = "BANK-T1";

			// LogoMain's order: get_url, download, basedata.
			GetUrlMain getUrl = AddAdditiveScene<GetUrlMain>("get_url");
			DownloadMain download = AddAdditiveScene<DownloadMain>("download");
			BaseDataConnectMain baseData = AddAdditiveScene<BaseDataConnectMain>("basedata");
			try
			{
				Assert.True(TestGame.RunUntil(() => getUrl.isDone && baseData.IsCompleted && download.isDone));

				Assert.Equal(server.Url + "assets/", NetworkContext.assetURL);
				Assert.Equal(server.Url + "base/", NetworkContext.commonURL);
				Assert.Equal("http://notice/", NetworkContext.noticeWebURL);
				Assert.Equal("http://help/", NetworkContext.helpWebURL);
				Assert.Equal("http://enquete/", NetworkContext.enqueteURL);
				Assert.True(NetworkExceptionDialog.RecordExceptionEnable);

				Assert.Equal("sv7", DataContext.svDataVer);
				Assert.Equal("cl3", DataContext.clDataVer);
				Assert.Equal("MS-1001", DataContext.GetMobileSuitBaseData(1001).name);
				Assert.Equal("N2", DataContext.GetNationBaseData(2).name);

				lock (server.Paths)
				{
					// Base data waits for the URLs; the download waits for both, and fetches only
					// the bundle tagged first_data.
					Assert.Equal(new[] { "common/GetUrl.do", "base/GetBaseData.do", "assets/download_data.txt", "assets/ui/first.unity3d" }, server.Paths);
					Assert.Equal(Param("check_code=2.0.0&is_android=1", false), server.Queries[0]);
					Assert.Equal(Param("lang=" + SaveContext.language + "&platform=2", false), server.Queries[1]);
				}
				Assert.Equal(firstData, File.ReadAllText(stored));
			}
			finally
			{
				SceneManager.RemoveScene("get_url");
				SceneManager.RemoveScene("download");
				SceneManager.RemoveScene("basedata");
				NetworkExceptionDialog.RecordExceptionEnable = false;
				Engine.RunFrames(1);
			}
		}
	}

	[Theory]
	[InlineData(OptionContext.SHADER_QUALITY.UNKNOWN, "benchmark")]
	[InlineData(OptionContext.SHADER_QUALITY.LOW, "title")]
	public void FirstDownloadWaitGoesToTheBenchmarkUntilTheQualityIsKnown(OptionContext.SHADER_QUALITY quality, string next)
	{
		TestGame.Boot();
		OptionContext.SHADER_QUALITY saved = OptionContext.shaderQuality;
		OptionContext.shaderQuality = quality;
		SystemFunction.SaveInt("first-download", 0);
		GameObject root = null;
		try
		{
			// The loaders are done (none is left in the level): it moves on at its first frame.
			List<string> asked = LoginTests.ScenesAskedFor(delegate {
				root = new GameObject("first_download_wait");
				root.AddComponent<FirstDownloadWaitMain>();
				Engine.RunFrames(1);
			});

			Assert.Equal(new[] { next }, asked);
			Assert.Equal(1, SystemFunction.LoadInt("first-download", 0));
		}
		finally
		{
			OptionContext.shaderQuality = saved;
			UnityEngine.Object.Destroy(root);
			Engine.RunFrames(1);
		}
	}
}
