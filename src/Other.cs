using UnityEngine ;

public class Other : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		// Counterpart of Game: Escape or the back button returns to scene "Game".
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.LoadLevel("Game");
		}
	}
}
