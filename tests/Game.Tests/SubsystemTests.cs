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
		StaticManager.SetTemporaryBuffer("key", "first");
		StaticManager.SetTemporaryBuffer("key", "second");
		Assert.Equal("first", StaticManager.GetTemporaryBuffer("key"));
		Assert.Null(StaticManager.GetTemporaryBuffer("key"));
		Assert.Equal("none", StaticManager.GetTemporaryBuffer("key", "none"));
		StaticManager.SetTemporaryBuffer("key", "third");
		Assert.Equal("third", StaticManager.GetTemporaryBuffer("key"));
	}
}
