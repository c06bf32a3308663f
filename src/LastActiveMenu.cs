/*
 * Reopens the menu that was last shown. The static name lasts across scene loads, and Start shows
 * only the matching child container.
 */
using UnityEngine;

public class LastActiveMenu : MonoBehaviour
{
	
	public static string lastActiveMenuName = "MainMenuContainer";

	void Start ()
	{

		// Children without "Container" in their name are left as they are.
		foreach (Transform child in transform) {
			if (child.gameObject.name.Contains ("Container")) {
				if (child.gameObject.name.Equals (lastActiveMenuName)) {
					child.gameObject.SetActive (true);
				} else {
					child.gameObject.SetActive (false);
				}
			}
		}
	}
    
	public void SetCurrentMenuToLastActive (string menuName)
	{
		lastActiveMenuName = menuName;
	}
}
