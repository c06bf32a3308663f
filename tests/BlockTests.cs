/*
 * Checks how blocks break and what the level records: the score, score pop-ups, the list of
 * destroyed blocks, the end of the level, ghosts let out of blocks and a builder ghost that
 * repairs them. Blocks are hit with the scene's BallHits and read after PlayerLoop.Step, which
 * runs new blocks' Start and removes destroyed components at its end.
 */
using UnityEngine;
using Xunit;

public class BlockTests : SceneTest
{
	[Fact]
	public void Breaking_a_block_adds_its_score_a_pop_up_and_a_destroyed_entry()
	{
		LevelScene scene = Level();
		GameObject block = GameObject.Find("Block");
		scene.BallHits(block);
		PlayerLoop.Step();
		Assert.Equal(50, scene.level.levelScore);
		Assert.Equal("50", GameObject.Find("ScorePopUp(Clone)").GetComponent<Score_POPUP>().scoreText.text);
		Assert.Equal("InformationContainer", GameObject.Find("ScorePopUp(Clone)").transform.parent.name);
		Assert.Equal(new[] { block }, scene.level.destroyedBlocksList);
		// A broken block stays in the scene with its renderer and collider off; the builder test
		// below relies on this to repair it.
		Assert.False(block.GetComponent<SpriteRenderer>().enabled);
		Assert.False(block.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void Breaking_the_last_breakable_block_ends_the_level_whatever_indestructible_blocks_stand()
	{
		var scene = new LevelScene("1_5");
		GameObject first = scene.Block("First", Vector2.zero), last = scene.Block("Last", Vector2.up);
		GameObject stone = scene.Block("Stone", Vector2.right, Block_Control.BlockType.Indestructible);
		// A step first, so the new blocks have run Start before any hit.
		PlayerLoop.Step();
		scene.BallHits(stone);
		scene.BallHits(first);
		PlayerLoop.Step();
		Assert.Equal(Block_Control.BlockState.Whole, stone.GetComponent<Block_Control>().blockState);
		Assert.Equal(Level_Data_Control.GameState.Playing, scene.level.gameState);
		scene.BallHits(last);
		PlayerLoop.Step();
		Assert.Equal(Level_Data_Control.GameState.Ended, scene.level.gameState);
		Assert.True(scene.completeMenu.activeSelf);
		Assert.False(scene.gameMenu.activeSelf);
		Assert.True(scene.ball.GetComponent<Rigidbody2D>().isKinematic);
		// GetComponent gives null because the step after the last hit removed the paddle's control
		// component.
		Assert.Null(scene.paddle.GetComponent<Player_Platform_Control>());
	}

	[Fact]
	public void A_block_that_hides_a_ghost_lets_it_out()
	{
		var scene = new LevelScene("1_5");
		GameObject block = scene.Block("Block", new Vector2(1, 2), Block_Control.BlockType.Normal, "Thief");
		PlayerLoop.Step();
		scene.BallHits(block);
		PlayerLoop.Step();
		GameObject ghost = GameObject.FindGameObjectWithTag("Ghost");
		// The fourth argument given to Block reappears in the ghost's name, and the ghost comes
		// out where the block stood.
		Assert.Equal("Ghost_Thief", ghost.name);
		Assert.Equal(new Vector3(1, 2, 0), ghost.transform.position);
	}

	[Fact]
	public void A_builder_repairs_the_newest_destroyed_block_which_can_be_broken_again()
	{
		LevelScene scene = Level();
		GameObject older = scene.Block("Older", new Vector2(-2, 2)), block = GameObject.Find("Block");
		scene.BallHits(older);
		scene.BallHits(block);
		// The first prefab is made a builder, so the ghost spawned as Basic, and named
		// Ghost_Basic, repairs blocks.
		scene.camera.GetComponent<Ghost_Spawn_Control>().ghosts[0].GetComponent<Ghost_Control>().ghostType = Ghost_Control.GhostType.Builder;
		scene.camera.GetComponent<Ghost_Spawn_Control>().SpawnGhost("Basic", new Vector2(0, -1));
		// Run(1.1f) is 55 steps; by then the builder has picked Block, the newer of the two broken
		// blocks.
		PlayerLoop.Run(1.1f);
		var builder = GameObject.Find("Ghost_Basic").GetComponent<Ghost_Control>();
		Assert.Equal(Ghost_Control.GhostState.MovingTo, builder.ghostState);
		Assert.Equal(Block_Control.BlockState.Repairing, block.GetComponent<Block_Control>().blockState);
		// A hit on the way gives the block back, and the builder claims it again.
		scene.BallHits(builder.gameObject);
		Assert.Equal(Block_Control.BlockState.Destroyed, block.GetComponent<Block_Control>().blockState);
		builder.gameObject.SendMessage("HitAnimationEnded");
		PlayerLoop.Step();
		Assert.Equal(Ghost_Control.GhostState.MovingTo, builder.ghostState);
		// 75 more steps take the builder back to the block.
		PlayerLoop.Run(1.5f);
		Assert.Equal(Ghost_Control.GhostState.Repairing, builder.ghostState);
		Assert.True(builder.GetComponent<Animator>().GetBool("Working"));
		builder.gameObject.SendMessage("FinishRepairing");
		PlayerLoop.Step();
		// Repairing takes Block off the destroyed list and leaves Older.
		Assert.Equal(new[] { older }, scene.level.destroyedBlocksList);
		Assert.Equal(Block_Control.BlockState.Whole, block.GetComponent<Block_Control>().blockState);
		Assert.True(block.GetComponent<Collider2D>().enabled);
		scene.BallHits(block);
		Assert.Equal(Block_Control.BlockState.Destroyed, block.GetComponent<Block_Control>().blockState);
		Assert.Equal(150, scene.level.levelScore);
	}
}
