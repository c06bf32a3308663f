// The start: does the engine's part for level 1_5 and plays it on the stand-in's player loop. Every
// result printed comes from the project's scripts.
using System;
using UnityEngine;

static class Program
{
	static LevelScene scene;

	static void Main()
	{
		scene = new LevelScene("1_5");
		GameObject[] blocks =
		{
			scene.Block("Block_1", new Vector2(-1, 2)),
			scene.Block("Block_2", new Vector2(0, 2), Block_Control.BlockType.Normal, "Basic"),
			scene.Block("Block_3", new Vector2(1, 2)),
			scene.Block("Stone", new Vector2(0, 3), Block_Control.BlockType.Indestructible),
		};
		GameObject pickup = LevelScene.Item(new GameObject("IncreasePlatformSize"));
		pickup.transform.position = new Vector2(1.5f, 0);
		PlayerLoop.Step();
		Report("level " + Application.loadedLevelName + " starts, the ball waits on the paddle");

		Input.Press(scene.ScreenPoint(new Vector2(0, -4)));
		PlayerLoop.Step();
		Input.Release();
		PlayerLoop.Run(0.5f);
		Report("a click launches the ball (" + scene.ballControl.ballMovement + "), the paddle is " + scene.platform.platformState);

		scene.BallHits(blocks[3]);
		PlayerLoop.Run(0.5f);
		Report("the ball hits the indestructible block: it is still " + blocks[3].GetComponent<Block_Control>().blockState);

		foreach (GameObject block in new[] { blocks[0], blocks[1] })
		{
			scene.BallHits(block);
			PlayerLoop.Step();
			Report("the ball breaks " + block.name + ", a pop-up shows " + GameObject.Find("ScorePopUp(Clone)").GetComponent<Score_POPUP>().scoreText.text);
			PlayerLoop.Run(0.5f);
		}
		GameObject ghost = GameObject.FindGameObjectWithTag("Ghost");
		Report(ghost.name + " came out of Block_2 and is " + ghost.GetComponent<Ghost_Control>().ghostState);
		PlayerLoop.Run(0.6f);
		Report("after its grace period " + ghost.name + " is " + ghost.GetComponent<Ghost_Control>().ghostState);

		scene.LandsOnPaddle(pickup);
		PlayerLoop.Step();
		Report("the pickup lands on the paddle: the paddle is " + scene.platform.platformSize + ", the pickup is " + (pickup ? "still there" : "used up"));

		scene.BallHits(ghost);
		PlayerLoop.Step();
		Report("the ball hits " + ghost.name + ": " + ghost.GetComponent<Ghost_Control>().ghostState);
		ghost.SendMessage("HitAnimationEnded");
		scene.BallHits(ghost);
		PlayerLoop.Step();
		Report("the ball hits it again: " + ghost.GetComponent<Ghost_Control>().ghostState);
		ghost.SendMessage("DeathAnimationEnded");
		PlayerLoop.Step();
		Report("its death animation ends: the ghost is " + (ghost ? "still there" : "gone"));

		scene.ball.transform.position = new Vector2(0, -6);
		PlayerLoop.Step();
		Report("the ball falls below the screen: OOPS is shown (" + GameObject.Find("OOPS(Clone)").activeSelf + "), the ball waits on the paddle again (" + scene.ballControl.ballMovement + ")");

		Input.Press(scene.ScreenPoint(new Vector2(0, -4)));
		PlayerLoop.Step();
		Input.Release();
		scene.BallHits(blocks[2]);
		PlayerLoop.Run(1);
		Report("the ball breaks the last block: the game is " + scene.level.gameState + ", the complete menu is " + (scene.completeMenu.activeSelf ? "shown" : "hidden"));
	}

	static void Report(string what)
	{
		Console.WriteLine($"[{Time.time:F2} s] {what}");
		Console.WriteLine($"          score {scene.scoreText.text}, lives {scene.livesText.text}, blocks broken {scene.level.destroyedBlocksList.Count}");
	}
}
