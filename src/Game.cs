/*
 * Pressing Escape during play loads the scene named Other.
 */
using UnityEngine;

public class Game : MonoBehaviour
{

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Other");
		}
	}
}
