/*
 * Tests drive the paddle through simulated mouse and touch input and caught pickups, and assert on
 * what they change. Each test builds a fresh level with `Level`, which starts the paddle at x 0.
 * It then advances time with `PlayerLoop.Step` or `Run` and reads back the paddle position, the
 * platform and ball state, and the spawned objects.
 */
using UnityEngine;
using Xunit;
using State = Player_Platform_Control.PlatformControl;
using Size = Player_Platform_Control.PlatformSize;

public class PaddleTests : SceneTest
{
	/// <summary>
	/// Reads only the horizontal world position, because each test checks the paddle's sideways
	/// movement.
	/// </summary>
	static float X(LevelScene scene) => scene.paddle.transform.position.x;

	[Fact]
	public void Paddle_follows_the_mouse_within_two_units_and_ignores_high_or_UI_presses()
	{
		LevelScene scene = Level();
		// Starting from x 0, a 0.2 second hold at x 3.4 leaves the paddle at exactly 2.
		Hold(scene, 3.4f, -4, 0.2f);
		Assert.Equal(2, X(scene), 3);
		// A press at y 3, high on the screen, leaves the paddle where it was.
		Hold(scene, -1, 3, 0.2f);
		Assert.Equal(2, X(scene), 3);
		UnityEngine.EventSystems.EventSystem.current.pointerOverGameObject = true;
		Hold(scene, -1, -4, 0.2f);
		Assert.Equal(2, X(scene), 3);
		// The UI flag is still set here, so this touch is ignored as well.
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = scene.ScreenPoint(new Vector2(-1, -4)) });
		PlayerLoop.Run(0.2f);
		Assert.Equal(2, X(scene), 3);
	}

	[Fact]
	public void Inverted_mirrors_clay_slows_and_frozen_stands()
	{
		LevelScene scene = Level();
		scene.platform.platformState = State.Inverted;
		Hold(scene, 1.5f, -4, 0.2f);
		// With the paddle inverted, a hold at x 1.5 sends it to the mirrored x -1.5.
		Assert.Equal(-1.5f, X(scene), 3);

		scene.platform.platformState = State.Normal;
		scene.platform.clay = true;
		Hold(scene, 1.5f, -4, 0.5f);
		// With clay, a 0.5 second hold moves the paddle from -1.5 to -0.5, so the mouse moves it
		// at 2 units a second.
		Assert.Equal(-0.5f, X(scene), 3);

		// A touch moves clay at 3 units a second.
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = scene.ScreenPoint(new Vector2(1.5f, -4)) });
		PlayerLoop.Run(0.5f);
		Assert.Equal(1, X(scene), 3);

		scene.platform.platformState = State.Frozen;
		// Frozen, the paddle stays at 1 while no new input arrives.
		PlayerLoop.Run(0.5f);
		Assert.Equal(1, X(scene), 3);
	}

	[Fact]
	public void A_press_on_a_bomb_holds_the_paddle_until_released()
	{
		LevelScene scene = Level();
		GameObject bomb = Make("Bomb", typeof(Collider2D));
		bomb.tag = "Bomb";
		bomb.transform.position = new Vector2(1, 0);
		Input.Press(scene.ScreenPoint(new Vector2(1, 0)));
		PlayerLoop.Step();
		Input.mousePosition = scene.ScreenPoint(new Vector2(1, -4));
		// The paddle stays at 0 while the mouse moves to x 1, because the press began on the bomb.
		PlayerLoop.Run(0.2f);
		Assert.Equal(0, X(scene), 3);
		Input.Release();
		PlayerLoop.Step();
		Hold(scene, 1, -4, 0.2f);
		Assert.Equal(1, X(scene), 3);
		// A release in a frame with no physics step counts too.
		Input.Press(scene.ScreenPoint(new Vector2(1, 0)));
		PlayerLoop.Step();
		Input.Release();
		PlayerLoop.Step(false);
		PlayerLoop.Step();
		Hold(scene, -1, -4, 0.2f);
		Assert.Equal(-1, X(scene), 3);
	}

	/// <summary>
	/// Spawns the named pickup, lands it on the paddle and runs one step. It then checks that the
	/// pickup was destroyed, which Unity's object-to-bool conversion reports as false.
	/// </summary>
	void Catch(LevelScene scene, string item)
	{
		GameObject pickup = LevelScene.Item(Make(item));
		if (item == "Bomb") pickup.tag = "Bomb";
		scene.LandsOnPaddle(pickup);
		PlayerLoop.Step();
		Assert.False(pickup);
	}

	[Fact]
	public void Ball_pickups_change_every_ball()
	{
		LevelScene scene = Level();
		Player_Ball_Control ball = scene.ballControl;
		Catch(scene, "IncreaseBallSize");
		Assert.Equal(Player_Ball_Control.BallSizes.Large, ball.ballSize);
		Catch(scene, "DecreaseBallSize");
		// One decrease right after an increase goes from Large straight to Small.
		Assert.Equal(Player_Ball_Control.BallSizes.Small, ball.ballSize);
		Catch(scene, "DecreaseBallSpeed");
		Catch(scene, "DecreaseBallSpeed");
		Assert.Equal(Player_Ball_Control.BallSpeeds.Slow, ball.ballSpeed);
		Catch(scene, "IncreaseBallSpeed");
		Assert.Equal(Player_Ball_Control.BallSpeeds.Default, ball.ballSpeed);
		Catch(scene, "FireBall");
		Assert.Equal(Player_Ball_Control.BallStates.Fire, ball.ballState);
		Catch(scene, "ShieldBall");
		Assert.Equal(Player_Ball_Control.BallStates.Shield, ball.ballState);
		Catch(scene, "SplitBall");
		GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
		Assert.Equal(2, balls.Length);
		// The second ball from the split is already free and moving right.
		Assert.Equal(Player_Ball_Control.BallMovement.Free, balls[1].GetComponent<Player_Ball_Control>().ballMovement);
		Assert.True(balls[1].GetComponent<Rigidbody2D>().velocity.x > 0);
	}

	[Fact]
	public void Paddle_pickups_change_the_paddle_and_a_bomb_costs_a_life()
	{
		LevelScene scene = Level();
		Catch(scene, "IncreasePlatformSize");
		Assert.Equal(Size.Large, scene.platform.platformSize);
		// The size is shown by switching which child of the paddle is active.
		Assert.True(scene.paddle.transform.FindChild("Large").gameObject.activeSelf);
		Assert.False(scene.paddle.transform.FindChild("Normal").gameObject.activeSelf);
		Catch(scene, "DecreasePlatformSize");
		// Two decreases take the paddle from Large to Small.
		Catch(scene, "DecreasePlatformSize");
		Assert.Equal(Size.Small, scene.platform.platformSize);
		Catch(scene, "Clay");
		Assert.True(scene.platform.clay);
		Catch(scene, "Invert");
		Assert.Equal(State.Inverted, scene.platform.platformState);
		Catch(scene, "Freeze");
		Assert.Equal(State.Frozen, scene.platform.platformState);
		Catch(scene, "Bomb");
		// The later booster test reaches 4 lives by adding one, so the level starts with 3 and the
		// bomb leaves 2.
		Assert.Equal(2, scene.level.playerLives);
		Assert.True(GameObject.Find("OOPS(Clone)").activeSelf);
		// While the minigun is out the size pickups are ignored.
		Catch(scene, "Minigun");
		Catch(scene, "IncreasePlatformSize");
		Assert.Equal(Size.Small, scene.platform.platformSize);
	}

	[Fact]
	public void Timed_effects_end_after_their_durations()
	{
		LevelScene scene = Level();
		Catch(scene, "IncreasePlatformSize");
		Catch(scene, "Clay");
		Catch(scene, "Freeze");
		// Freeze has ended by 3 seconds, while clay is still on and has run out by 5.
		PlayerLoop.Run(3);
		Assert.Equal(State.Normal, scene.platform.platformState);
		Assert.True(scene.platform.clay);
		PlayerLoop.Run(2);
		Assert.False(scene.platform.clay);
		Catch(scene, "Invert");
		// Invert holds at 9.9 seconds and ends by 10. The size caught at the start reverts at the
		// same moment.
		PlayerLoop.Run(9.9f);
		Assert.Equal(State.Inverted, scene.platform.platformState);
		Assert.Equal(Size.Large, scene.platform.platformSize);
		PlayerLoop.Run(0.1f);
		Assert.Equal(State.Normal, scene.platform.platformState);
		Assert.Equal(Size.Normal, scene.platform.platformSize);
		Assert.True(scene.paddle.transform.FindChild("Normal").gameObject.activeSelf);
	}

	[Fact]
	public void Minigun_prepares_shoots_alternate_barrels_and_hides()
	{
		LevelScene scene = Level();
		var guns = scene.paddle.GetComponent<Animation>();
		Catch(scene, "Minigun");
		PlayerLoop.Step();
		Assert.True(guns.IsPlaying("PreparingGuns"));
		// This moves the minigun into its shooting state, which is playing after one second.
		scene.paddle.SendMessage("MinigunStatesControl", 2);
		PlayerLoop.Run(1);
		Assert.True(guns.IsPlaying("ShootingGuns"));
		scene.paddle.SendMessage("MinigunShoots");
		scene.paddle.SendMessage("MinigunShoots");
		// Only objects named Bullet(Clone) are kept from everything tagged LaunchedAmmunition.
		GameObject[] bullets = System.Array.FindAll(GameObject.FindGameObjectsWithTag("LaunchedAmmunition"), b => b.name == "Bullet(Clone)");
		// Consecutive shots alternate between barrels at x 0.5 and -0.5, 0.7 units above the
		// paddle's y of -4.
		Assert.Equal(new Vector3(0.5f, -3.7f, 0), bullets[0].transform.position);
		Assert.Equal(new Vector3(-0.5f, -3.7f, 0), bullets[1].transform.position);
		for (int shot = 0; shot < 4; shot++) scene.paddle.SendMessage("MinigunShoots");
		// After six shots in all, the guns are hiding a second later.
		PlayerLoop.Run(1);
		Assert.True(guns.IsPlaying("HidingGuns"));
	}

	[Fact]
	public void Boosters_enlarge_add_a_life_set_fire_arm_the_minigun_and_blow_up_ghosts()
	{
		LevelScene scene = Level();
		scene.camera.GetComponent<Ghost_Spawn_Control>().SpawnGhost("Basic", Vector3.zero);
		// The ghost must exist before the ghost-blowing booster fires, so one step runs first.
		PlayerLoop.Step();
		scene.platform.ActivateEnlarger();
		scene.platform.ActivateBall();
		scene.platform.ActivateFireball();
		scene.platform.ActivateMinigun();
		scene.platform.ActivateGhostplosion();
		// All five boosters take effect within this single step.
		PlayerLoop.Step();
		Assert.Equal(Player_Ball_Control.BallSizes.Large, scene.ballControl.ballSize);
		Assert.Equal(4, scene.level.playerLives);
		Assert.Equal(Player_Ball_Control.BallStates.Fire, scene.ballControl.ballState);
		Assert.True(scene.paddle.GetComponent<Animation>().IsPlaying("PreparingGuns"));
		GameObject ghost = GameObject.Find("Ghost_Basic");
		Assert.Equal(Ghost_Control.GhostState.Death, ghost.GetComponent<Ghost_Control>().ghostState);
		Assert.False(ghost.GetComponent<Collider2D>().enabled);
	}
}
