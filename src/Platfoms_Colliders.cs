using UnityEngine;

public class Platfoms_Colliders : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter2D(Collider2D colliderObject)
	{
		// Hands the trigger to the parent controller along with the size platform that was hit.
		GetComponentInParent<Player_Platform_Control>().ChildTriggerEnter(colliderObject, gameObject);
	}
}
