using Xunit;

/// <summary>
/// The features that need no screen: the temporary buffer. The chat service is in FeatureJobTests;
/// the asset-bundle downloader in DownloadTests.
/// </summary>
[Collection("Engine")]
public class SubsystemTests
{
	[Fact]
	public void TemporaryBufferKeepsTheFirstValueAndGivesItOnce()
	{
		StaticManager.ClearTemporaryBuffer();
		StaticManager.SetTemporaryBuffer("t4", "first");
		StaticManager.SetTemporaryBuffer("t4", "second");
		Assert.Equal("first", StaticManager.GetTemporaryBuffer("t4"));
		Assert.Null(StaticManager.GetTemporaryBuffer("t4"));
		Assert.Equal("none", StaticManager.GetTemporaryBuffer("t4", "none"));
		StaticManager.SetTemporaryBuffer("t4", "third");
		Assert.Equal("third", StaticManager.GetTemporaryBuffer("t4"));
	}
}
