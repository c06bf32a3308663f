/*
 * Tests ghost behaviour by spawning one ghost of a chosen type through Ghost_Spawn_Control, then
 * stepping PlayerLoop and sending by SendMessage the animation events and OnTriggerEnter2D
 * contacts. PlayerLoop.Run steps 0.02 seconds while below the time less half a step, so Run(1.02f)
 * is 51 steps and Run(0.5f) is 25.
 */
using UnityEngine;
using Xunit;
using Type = Ghost_Control.GhostType;
using State = Ghost_Control.GhostState;

public class GhostTests : SceneTest
{
	/// <summary>A ghost of the type let out of a block at the point; castRate as set on its prefab.</summary>
	static Ghost_Control Spawn(LevelScene scene, Type type, Vector2 at, float castRate = 10)
	{
		GameObject prefab = scene.Ghost(type.ToString(), type);
		// Set on the prefab, because Instantiate copies the prefab's fields into the spawned
		// ghost.
		prefab.GetComponent<Ghost_Control>().castRate = castRate;
		scene.camera.GetComponent<Ghost_Spawn_Control>().ghosts = new[] { prefab };
		scene.camera.GetComponent<Ghost_Spawn_Control>().SpawnGhost(type.ToString(), at);
		return GameObject.Find("Ghost_" + type).GetComponent<Ghost_Control>();
	}

	[Fact]
	public void A_new_ghost_is_invulnerable_for_a_second_then_wanders_inside_its_box()
	{
		LevelScene scene = Level();
		Ghost_Control ghost = Spawn(scene, Type.Basic, new Vector2(2.7f, 3.9f));
		PlayerLoop.Step();
		scene.BallHits(ghost.gameObject);
		// The hit during the first second leaves hitPoints at 2 and the state Invulnerable, though
		// the hit sound starts.
		Assert.Equal(2, ghost.hitPoints);
		Assert.Equal(State.Invulnerable, ghost.ghostState);
		Assert.True(ghost.GetComponent<AudioSource>().isPlaying);
		// Run(1) is 50 steps, after which the ghost is Idle: invulnerability ends within about a
		// second.
		PlayerLoop.Run(1);
		Assert.Equal(State.Idle, ghost.ghostState);
		// 150 steps, three seconds, each checked against the wandering box: x within ±2.8 and y
		// from -2.8 to 4, which holds the spawn point.
		for (int i = 0; i < 150; i++)
		{
			PlayerLoop.Step();
			Vector3 at = ghost.transform.position;
			Assert.InRange(at.x, -2.8f, 2.8f);
			Assert.InRange(at.y, -2.8f, 4);
		}
		Assert.NotEqual(new Vector3(2.7f, 3.9f, 0), ghost.transform.position);
	}

	[Fact]
	public void A_basic_ghost_casts_an_item_that_the_paddle_applies()
	{
		LevelScene scene = Level();
		// castRate 1 instead of Spawn's default 10, so a cast comes within Run(3), 150 steps.
		Ghost_Control ghost = Spawn(scene, Type.Basic, Vector2.zero, 1);
		PlayerLoop.Run(3);
		Assert.Equal(State.Casting, ghost.ghostState);
		Assert.True(ghost.GetComponent<Animator>().GetBool("Casting_Spell"));
		// SendMessage runs the handler at once, so the state is Idle before any step.
		ghost.gameObject.SendMessage("FinishCasting");
		Assert.Equal(State.Idle, ghost.ghostState);
		Assert.False(ghost.GetComponent<Animator>().GetBool("Casting_Spell"));
		PlayerLoop.Step();
		GameObject item = GameObject.Find("Freeze");
		scene.LandsOnPaddle(item);
		PlayerLoop.Step();
		Assert.Equal(Player_Platform_Control.PlatformControl.Frozen, scene.platform.platformState);
		Assert.False(item);
	}

	[Fact]
	public void A_shaman_casts_a_ghost()
	{
		LevelScene scene = Level();
		Ghost_Control ghost = Spawn(scene, Type.Shaman, Vector2.zero, 1);
		PlayerLoop.Run(3);
		Assert.Equal(State.Casting, ghost.ghostState);
		ghost.gameObject.SendMessage("FinishCasting");
		// Two objects carry the Ghost tag: the shaman and the ghost it cast.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ghost").Length);
	}

	[Fact]
	public void A_thief_takes_an_item_up_and_lets_it_go_when_the_ball_hits_it()
	{
		LevelScene scene = Level();
		GameObject item = LevelScene.Item(Make("Clay"));
		item.transform.position = new Vector2(1, 1);
		Ghost_Control thief = Spawn(scene, Type.Thief, new Vector2(0, 1));
		// 51 steps take the thief just past its first second; it has then chosen the Clay item one
		// unit to its right.
		PlayerLoop.Run(1.02f);
		Assert.Equal(State.MovingTo, thief.ghostState);
		Assert.Same(item, thief.bonusToCatch);
		PlayerLoop.Run(0.5f);
		Assert.Equal(State.HoldingItem, thief.ghostState);
		Assert.True(item.GetComponent<Rigidbody2D>().isKinematic);
		float y = item.transform.position.y;
		PlayerLoop.Run(0.5f);
		// Over 25 more steps the thief and item rise 0.5 together, 0.02 per step, with the item
		// exactly at the thief's position.
		Assert.Equal(y + 0.5f, item.transform.position.y, 3);
		Assert.Equal(thief.transform.position, item.transform.position);
		scene.BallHits(thief.gameObject);
		// A ball hit releases the item at once: no bonus to catch and a non-kinematic item again.
		Assert.Null(thief.bonusToCatch);
		Assert.False(item.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(State.Hit, thief.ghostState);
		// It takes the item again, and lets it go when it dies of a Ghostplosion.
		thief.gameObject.SendMessage("HitAnimationEnded");
		PlayerLoop.Run(0.5f);
		Assert.Equal(State.HoldingItem, thief.ghostState);
		thief.Ghostplosion();
		Assert.Null(thief.bonusToCatch);
		Assert.False(item.GetComponent<Rigidbody2D>().isKinematic);
	}

	[Fact]
	public void A_thief_whose_item_the_paddle_catches_first_wanders_again()
	{
		LevelScene scene = Level();
		GameObject item = LevelScene.Item(Make("Freeze"));
		// The item at (2.5, -3) and the thief at (-2.5, 3.5) are far apart, so the paddle takes
		// the item before the thief reaches it.
		item.transform.position = new Vector2(2.5f, -3);
		Ghost_Control thief = Spawn(scene, Type.Thief, new Vector2(-2.5f, 3.5f));
		PlayerLoop.Run(1.02f);
		Assert.Equal(State.MovingTo, thief.ghostState);
		var log = Log();
		scene.LandsOnPaddle(item);
		Steps(3);
		Assert.Equal(State.Idle, thief.ghostState);
		Assert.Null(thief.bonusToCatch);
		// Nothing is written to what Log returned, so the lost target is dropped without an error.
		Assert.Empty(log.ToString());
	}

	[Fact]
	public void Hits_from_the_ball_and_minigun_ammo_wound_then_kill_and_death_removes_the_ghost()
	{
		LevelScene scene = Level();
		Ghost_Control ghost = Spawn(scene, Type.Basic, Vector2.zero);
		PlayerLoop.Run(1.02f);
		scene.BallHits(ghost.gameObject);
		Assert.Equal(State.Hit, ghost.ghostState);
		Assert.True(ghost.GetComponent<Animator>().GetBool("Hit"));
		ghost.gameObject.SendMessage("HitAnimationEnded");
		Assert.Equal(State.Idle, ghost.ghostState);
		Assert.False(ghost.GetComponent<Animator>().GetBool("Hit"));

		var ammo = (GameObject)Object.Instantiate(scene.platform.minigunAmmoTypes[0], Vector3.zero, Quaternion.identity);
		// The ammo's collider is passed as the trigger contact; this second hit kills the ghost
		// and switches its collider off.
		ghost.gameObject.SendMessage("OnTriggerEnter2D", ammo.GetComponent<Collider2D>());
		PlayerLoop.Step();
		Assert.False(ammo);
		Assert.Equal(State.Death, ghost.ghostState);
		Assert.False(ghost.GetComponent<Collider2D>().enabled);
		ghost.gameObject.SendMessage("DeathAnimationEnded");
		PlayerLoop.Step();
		Assert.False(ghost);
	}

	[Fact]
	public void Fire_kills_at_once_and_a_border_turns_the_ghost()
	{
		LevelScene scene = Level();
		Ghost_Control ghost = Spawn(scene, Type.Basic, Vector2.zero);
		GameObject fire = Make("Fire", typeof(Collider2D)), border = Make("Border", typeof(Collider2D));
		border.tag = "borderZone";
		PlayerLoop.Step();
		// Fire during the first second does nothing.
		ghost.gameObject.SendMessage("OnTriggerEnter2D", fire.GetComponent<Collider2D>());
		Assert.Equal(State.Invulnerable, ghost.ghostState);
		ghost.gameObject.SendMessage("OnTriggerEnter2D", border.GetComponent<Collider2D>());
		// The border sets speed to -1, turning the ghost around.
		Assert.Equal(-1, ghost.speed);
		// After 50 more steps the ghost is no longer invulnerable, and fire kills it outright with
		// no Hit state between.
		PlayerLoop.Run(1);
		ghost.gameObject.SendMessage("OnTriggerEnter2D", fire.GetComponent<Collider2D>());
		Assert.Equal(State.Death, ghost.ghostState);

		Ghost_Control second = Spawn(scene, Type.Mage, Vector2.zero);
		PlayerLoop.Run(1.02f);
		// A ball in the Fire state kills even a Mage with one hit.
		scene.ballControl.ballState = Player_Ball_Control.BallStates.Fire;
		scene.BallHits(second.gameObject);
		Assert.Equal(State.Death, second.ghostState);
	}
}
