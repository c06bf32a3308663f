/*
 * Presses this object's Button when the app loses focus, unless an active ManagerMenu exists.
 */
using UnityEngine;

public class OnFocusLost : MonoBehaviour 
{
    void OnApplicationFocus(bool focusStatus)
    {
		if(!focusStatus && GameObject.Find("ManagerMenu") == false)
		{
			GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		}
    }
}
