using UnityEngine;

/*		A block: the ball breaks it, it may hide a ghost, a Builder repairs it		*/
public class Block_Control : MonoBehaviour
{
	public enum BlockType {Normal, Indestructible};
	/// <summary>
	/// Destroyed blocks wait in Level_Data_Control.destroyedBlocksList; a Builder marks one Repairing
	/// and then Repaired.
	/// </summary>
	public enum BlockState {Whole, Destroyed, Repairing, Repaired};

	public BlockType blockType;
	public BlockState blockState;
	public int blockScore = 50;
	/// <summary>
	/// Name of the ghost in Ghost_Spawn_Control.ghosts that comes out when the block breaks; empty
	/// for none.
	/// </summary>
	public string ghostName = "";

	void Update ()
	{
		// A repaired block shows and collides again.
		if (blockState == BlockState.Repaired)
		{
			GetComponent<SpriteRenderer>().enabled = true;
			GetComponent<Collider2D>().enabled = true;
			blockState = BlockState.Whole;
		}
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "PlayerBall" && blockState == BlockState.Whole && blockType != BlockType.Indestructible)
		{
			blockState = BlockState.Destroyed;
			Level_Data_Control levelData = Camera.main.GetComponent<Level_Data_Control>();
			levelData.destroyedBlocksList.Add(gameObject);
			levelData.levelScore += blockScore;
			levelData.ShowBlockScorePopUp(gameObject, blockScore);
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<Collider2D>().enabled = false;
			if (ghostName != "")
				Camera.main.GetComponent<Ghost_Spawn_Control>().SpawnGhost(ghostName, transform.position);
		}
	}
}
