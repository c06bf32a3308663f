using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, empty prefs and no input.</summary>
public abstract class SceneTest
{
	protected SceneTest() => PlayerLoop.Reset();

	protected static GameObject Make(string name, params Type[] parts) => new GameObject(name, parts);

	/// <summary>From now on, what the player loop logs as an error goes here.</summary>
	protected static System.IO.StringWriter Log()
	{
		var log = new System.IO.StringWriter();
		Console.SetError(log);
		return log;
	}

	protected static void Steps(int count)
	{
		for (int i = 0; i < count; i++) PlayerLoop.Step();
	}

	/// <summary>Level 1_5 with one block, its ball launched by a click on the paddle.</summary>
	protected static LevelScene Level(string name = "1_5")
	{
		var scene = new LevelScene(name);
		scene.Block("Block", new Vector2(0, 2));
		Hold(scene, 0, -4, PlayerLoop.stepLength);
		PlayerLoop.Step();
		return scene;
	}

	protected static void Hold(LevelScene scene, float x, float y, float seconds)
	{
		Input.Press(scene.ScreenPoint(new Vector2(x, y)));
		PlayerLoop.Run(seconds);
		Input.Release();
	}
}
