/*
 * Teleports a PlayerBall-tagged object entering this trigger to connectedPortal, then blocks that
 * partner from teleporting until its timer runs out, so the ball isn't sent straight back.
 */
using UnityEngine;

public class Portal_Control : MonoBehaviour 
{
	public GameObject connectedPortal;
	public bool teleportBall = true;
	public float timer = 2.0f;
	// Use this for initialization
	void Start () 
	{
	}

	void Update () 
	{
		if(!teleportBall)
		{
			if(timer > 0)
			{
				timer -= Time.deltaTime;
			}
			if(timer <= 0)
			{
				timer = 2.0f;
				teleportBall = true;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag == "PlayerBall" && teleportBall == true)
		{
			collider.transform.position = connectedPortal.transform.position;
			connectedPortal.GetComponent<Portal_Control>().teleportBall = false;
		}
	}
}
