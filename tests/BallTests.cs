/*
 * Drives the ball script through the stub engine: each test builds a level scene, sets the ball,
 * paddle or level state directly, steps PlayerLoop and checks movement, lives and menus.
 * PlayerLoop.Run steps 0.02 seconds at a time, and Destroy takes an object out only at the end of
 * a step.
 */
using UnityEngine;
using Xunit;
using Ball = Player_Ball_Control;

public class BallTests : SceneTest
{
	[Fact]
	public void Size_and_speed_pickups_show_on_the_ball_and_end_with_their_timers()
	{
		LevelScene scene = Level();
		foreach (string name in new[] { "IncreaseBallSize", "IncreaseBallSpeed" })
			scene.LandsOnPaddle(LevelScene.Item(Make(name)));
		PlayerLoop.Step();
		var body = scene.ball.GetComponent<Rigidbody2D>();
		Assert.Equal(1.5f, scene.ball.transform.localScale.x);
		// (0, 5) is the velocity once the speed timer has ended, so (0, 7) is the boosted speed.
		Assert.Equal(new Vector2(0, 7), body.velocity);
		// Run(10) is 500 steps: the speed has ended by then while the size is still Large, and the
		// 1000 steps of Run(20) bring the scale back to 1.
		PlayerLoop.Run(10);
		Assert.Equal(Ball.BallSpeeds.Default, scene.ballControl.ballSpeed);
		Assert.Equal(new Vector2(0, 5), body.velocity);
		Assert.Equal(Ball.BallSizes.Large, scene.ballControl.ballSize);
		PlayerLoop.Run(20);
		Assert.Equal(1, scene.ball.transform.localScale.x);
	}

	[Fact]
	public void A_click_launches_the_waiting_ball_and_the_paddle_then_follows_the_mouse()
	{
		var scene = new LevelScene("1_5");
		scene.paddle.transform.position = new Vector2(1, -4);
		PlayerLoop.Step();
		// The waiting ball sits 0.4 above the paddle at (1, -4).
		Assert.Equal(new Vector3(1, -3.6f, 0), scene.ball.transform.position);
		Hold(scene, 1.5f, -4, 0.2f);
		Assert.Equal(Ball.BallMovement.Free, scene.ballControl.ballMovement);
		Assert.Equal(Player_Platform_Control.PlatformControl.Normal, scene.platform.platformState);
		Assert.Equal(1.5f, scene.paddle.transform.position.x, 3);
	}

	[Fact]
	public void Losing_the_last_ball_costs_a_life_and_shows_OOPS_while_a_split_copy_is_only_removed()
	{
		LevelScene scene = Level();
		var copy = (GameObject)Object.Instantiate(scene.ball, new Vector2(0, -6), Quaternion.identity);
		PlayerLoop.Step();
		// The copy started at y = -6 and is gone after one step while lives stay at 3: only losing
		// the last ball costs one.
		Assert.False(copy);
		Assert.Equal(3, scene.level.playerLives);

		scene.ball.transform.position = new Vector2(0, -6);
		PlayerLoop.Step();
		Assert.Equal(2, scene.level.playerLives);
		Assert.True(GameObject.Find("OOPS(Clone)").activeSelf);
		Assert.Equal(Ball.BallMovement.OnPlatform, scene.ballControl.ballMovement);
		Assert.Equal(Player_Platform_Control.PlatformControl.WaitingForBall, scene.platform.platformState);
	}

	[Fact]
	public void A_shielded_ball_bounces_back_up()
	{
		LevelScene scene = Level();
		scene.ballControl.ballState = Ball.BallStates.Shield;
		scene.ballControl.shieldTimer = 10;
		scene.ball.GetComponent<Rigidbody2D>().velocity = new Vector2(1, -1);
		scene.ball.transform.position = new Vector2(0, -6);
		PlayerLoop.Step();
		Assert.Equal(3, scene.level.playerLives);
		// Only the sign of y is checked: the fall turns the velocity upward instead of costing a
		// life.
		Assert.True(scene.ball.GetComponent<Rigidbody2D>().velocity.y > 0);
	}

	[Fact]
	public void Losing_the_last_life_ends_the_level()
	{
		LevelScene scene = Level();
		scene.level.playerLives = 1;
		scene.ball.transform.position = new Vector2(0, -6);
		Steps(2);
		Assert.Equal(Level_Data_Control.GameState.Ended, scene.level.gameState);
		Assert.Null(GameObject.Find("OOPS(Clone)"));
		Assert.True(scene.completeMenu.activeSelf);
	}
}
