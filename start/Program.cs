using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of loading the first level (FirstLevel) and runs the stand-in
/// engine's frame loop.
///   dotnet run --project start -- [--frames N] [--server URL] [--data DIR] [--resources DIR]
/// --server (or GAME_SERVER_URL) sets NetworkContext.rootURL after LogoMain writes its own;
/// it defaults to this machine.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int frames = 400;
		string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		if (string.IsNullOrEmpty(server)) server = "http://127.0.0.1:8080/socialsv/";
		for (int i = 0; i + 1 < args.Length; i += 2) {
			switch (args[i]) {
			case "--frames": frames = int.Parse(args[i + 1]); break;
			case "--server": server = args[i + 1]; break;
			case "--data": Engine.PersistentDataPath = args[i + 1]; break;
			case "--resources": Engine.ResourcesRoot = args[i + 1]; break;
			default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}

		Console.SetOut(new FrameLog(Console.Out));
		Console.SetError(new FrameLog(Console.Error));
		FirstLevel.AddLevel<LogoMain>("logo");
		FirstLevel.Create("logo");
		// The first frame loads the logo level, whose LogoMain writes its own root URL.
		Engine.RunFrames(1);
		NetworkContext.rootURL = server;
		Debug.Log("server: " + NetworkContext.rootURL);

		bool quit = Engine.RunUntilQuit(frames - 1);
		Debug.Log((quit ? "quit after " : "ran ") + Time.frameCount + " frames; scene: " +
			(SceneManager.CurrentScene != null ? SceneManager.CurrentScene.name : "(none)") +
			", next: " + (SceneManager.NextScene != null ? SceneManager.NextScene.name : "(none)"));
		return 0;
	}
}
