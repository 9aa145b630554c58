using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The logo scene as the start shows it: three logos fade in, stay and fade out, then the game
/// asks for the first-download wait; a tap skips the logo on screen.
/// </summary>
[Collection("Engine")]
public class LogoTests
{
	[Theory]
	[InlineData(false, 300, 330)]	// 3 x (0.5 s in, 2 s shown, 0.5 s out) + 2 x 0.5 s gaps at 30 frames a second
	[InlineData(true, 1, 150)]	// a tap every 20 frames
	public void LogosRunToTheFirstDownloadWaitAndATapSkipsThem(bool tap, int minFrames, int maxFrames)
	{
		TestGame.Boot();
		string rootURL = NetworkContext.rootURL;
		System.IO.TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		LogoMain logo = null;
		int frames = 0;
		try {
			logo = FirstLevel.CreateSceneRoot<LogoMain>("logo");
			while (!log.ToString().Contains("Prefabs/Scenes/first_download_wait") && frames < 400) {
				if (tap && frames % 20 == 10) FingerGestures.RaiseTap(Vector2.zero);
				Engine.RunFrames(1);
				frames++;
			}
		} finally {
			Console.SetOut(console);
			if (logo != null) UnityEngine.Object.Destroy(logo.gameObject);
			Engine.RunFrames(1);
			NetworkContext.rootURL = rootURL;
		}
		Assert.Contains("Prefabs/Logo/jalrivia_galtano_games", log.ToString());
		Assert.Contains("Prefabs/Logo/dorbetor", log.ToString());
		Assert.Contains("Prefabs/Logo/cri_ware", log.ToString());
		Assert.InRange(frames, minFrames, maxFrames);
	}
}
