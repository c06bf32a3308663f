/*
 * Loads a scene by name when a UI event calls it.
 */
using UnityEngine;

public class Load_Level : MonoBehaviour
{
	public void LoadLevel(string lvlName)
    {
        Application.LoadLevel(lvlName);
    }
}
