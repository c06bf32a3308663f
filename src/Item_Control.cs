using UnityEngine;

/*		A pickup that the paddle catches		*/
public class Item_Control : MonoBehaviour
{
	void Start ()
	{
		// The paddle matches items by exact name, so a cast copy drops the engine's "(Clone)".
		name = name.Replace("(Clone)", "");
	}

	// Called by Player_Platform_Control once the item's effect is applied.
	public void ItemReactionToCollision (Collider2D platformCollider)
	{
		Destroy(gameObject);
	}
}
