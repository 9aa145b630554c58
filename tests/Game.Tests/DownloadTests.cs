using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The asset download as the boot and the title take it: DownloadMain reads the list from the
/// asset server and stores the first data, the title's AssetBundleManager.Load opens it, and the
/// title reads it through ResourceLoader; then the download's error paths.
/// </summary>
[Collection("Engine")]
public class DownloadTests
{
	private const string EULA = "Assets/Application/Texts/Title/eula.txt";

	// DownloadMain, as LogoMain's additive scene "download", run until its download of file has
	// ended: whether DownloadMain is then done.
	private static bool RunDownloadMain(TestServer server, string file)
	{
		GameObject root = new GameObject("download");
		root.transform.parent = SceneManager.Instance.transform.Find("additive");
		DownloadMain main = root.AddComponent<DownloadMain>();
		try {
			Assert.True(TestGame.RunUntil(delegate {
				lock (server.Paths) return server.Paths.Contains(file) && !AssetBundleDownload.Instance.IsDownload;
			}));
			Engine.RunFrames(2);
			return main.isDone;
		} finally {
			UnityEngine.Object.Destroy(root);
			Engine.RunFrames(1);
		}
	}

	[Fact]
	public void FirstDataIsDownloadedOnceAndTheTitleReadsTheEulaRevisionFromIt()
	{
		TestGame.Boot();
		Dictionary<string, byte[]> files = new Dictionary<string, byte[]> { { EULA, Encoding.UTF8.GetBytes("7\nThe terms.") } };
		using (TestServer server = new TestServer())
		{
			server.Reply(ABD.DOWNLOAD_TEXT_FILE, TestGame.DownloadList(files));
			server.Reply(EULA, files[EULA]);
			NetworkContext.assetURL = server.Url;
			if (File.Exists(ABD.GetFileLoadPath() + EULA)) File.Delete(ABD.GetFileLoadPath() + EULA);

			Assert.True(RunDownloadMain(server, EULA));
			Assert.Equal("7\nThe terms.", File.ReadAllText(ABD.GetFileLoadPath() + EULA));
			// Downloaded, but not open until a scene loads it.
			Assert.Null(ResourceLoader.Load(EULA));

			// TitleMain.Init: the stored file is opened, not fetched again.
			Assert.True(AssetBundleManager.Load("title", null));
			Assert.True(TestGame.RunUntil(() => AssetBundleManager.IsDone));
			lock (server.Paths)
			{
				Assert.Equal(new[] { ABD.DOWNLOAD_TEXT_FILE, EULA }, server.Paths);
			}

			// TitleMain.WaitTouch's reading of the EULA revision.
			TextAsset asset = ResourceLoader.Load(EULA) as TextAsset;
			Assert.Equal(7, int.Parse(asset.text.Split('\n')[0]));
		}
	}

	// AssetManager.Load (as TextureLoader calls it) of a downloaded asset whose stored file has
	// gone loads nothing; once the file is downloaded again, the next Load loads it.
	[Fact]
	public void AnAssetThatDidNotLoadIsLoadedByALaterLoad()
	{
		TestGame.Boot();
		const string path = "Assets/Application/Texts/Title/notice.txt";
		Dictionary<string, byte[]> files = new Dictionary<string, byte[]> { { path, Encoding.UTF8.GetBytes("news") } };
		GameObject holder = new GameObject("proxy");
		AssetProxy proxy = holder.AddComponent<AssetProxy>();
		UnityEngine.Object loaded = null;
		proxy.dlgt = (obj, p) => loaded = obj;
		using (TestServer server = new TestServer())
		{
			try {
				TestGame.Download(server, files);
				File.Delete(ABD.GetFileLoadPath() + path);
				Assert.Same(proxy, AssetManager.Load(path, proxy));
				Assert.Null(loaded);

				TestGame.Download(server, files);
				AssetManager.Load(path, proxy);
				Assert.Equal("news", Assert.IsType<TextAsset>(loaded).text);
			} finally {
				UnityEngine.Object.Destroy(holder);
				AssetManager.Release();
			}
		}
	}

	[Fact]
	public void AFileFailingItsMd5IsAnErrorAndDownloadMainAsksToRetry()
	{
		TestGame.Boot();
		Dictionary<string, byte[]> files = new Dictionary<string, byte[]> { { EULA, Encoding.UTF8.GetBytes("7\nThe terms.") } };
		using (TestServer server = new TestServer())
		{
			server.Reply(ABD.DOWNLOAD_TEXT_FILE, TestGame.DownloadList(files));
			// The right size, other bytes.
			server.Reply(EULA, Encoding.UTF8.GetBytes("8\nThe terms."));
			NetworkContext.assetURL = server.Url;
			if (File.Exists(ABD.GetFileLoadPath() + EULA)) File.Delete(ABD.GetFileLoadPath() + EULA);

			// Outside the logo scene DownloadMain asks the retry dialog to open, and is not done.
			Assert.False(RunDownloadMain(server, EULA));
			Assert.False(ABD.GetDataFullPath(EULA).Exists);
		}
	}

	[Fact]
	public void DownloadReportsAShortFileAndABadList()
	{
		TestGame.Boot();
		using (TestServer server = new TestServer())
		{
			NetworkContext.assetURL = server.Url;
			server.Reply("download_data.txt", "1.0.0\nui/short.unity3d\tui\t\t100\t00\n");
			server.Reply("ui/short.unity3d", "abc");
			string stored = ABD.GetFileLoadPath();
			if (Directory.Exists(stored)) Directory.Delete(stored, true);

			bool listed = false;
			Exception listError = null;
			AssetBundleData.Instance.Clear();
			AssetBundleData.Instance.StartSequence(delegate() { listed = true; }, delegate(Exception e) { listError = e; });
			Assert.True(TestGame.RunUntil(() => listed || listError != null));
			Assert.True(listed);

			Exception error = null;
			bool called = false;
			Assert.True(AssetBundleDownload.Instance.AddDownload("ui/short.unity3d"));
			Assert.True(AssetBundleDownload.Instance.DownloadStart(delegate(Exception e) { called = true; error = e; }));
			Assert.True(TestGame.RunUntil(() => called));
			AssetBundleDownloadException dl = Assert.IsType<AssetBundleDownloadException>(error);
			Assert.Equal(AssetBundleDownloadException.ERRORCODE.FILEEOF, dl.errorCode);
			Assert.False(File.Exists(Path.Combine(stored, "ui/short.unity3d")));
			Assert.False(AssetBundleDownload.Instance.IsDownload);

			// a list line without its five fields is refused and the list left empty
			server.Reply("download_data.txt", "1.0.0\nui/short.unity3d\tui\n");
			listed = false;
			AssetBundleData.Instance.StartSequence(delegate() { listed = true; }, delegate(Exception e) { listError = e; });
			Assert.True(TestGame.RunUntil(() => listed || listError != null));
			Assert.IsType<AssetBundleData.ParseDownloadDataException>(listError);
			Assert.Empty(ABD.Data);
		}
	}
}
