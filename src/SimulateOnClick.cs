using UnityEngine;

public class SimulateOnClick : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Back key triggers this button, or quits if there is none, unless "ManagerMenu" exists.
        if (Input.GetKeyDown(KeyCode.Escape) && GameObject.Find("ManagerMenu") == false)
        {
            if(GetComponent<UnityEngine.UI.Button>())
            {
				GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            }
            else
            {
                Application.Quit();
            }
        }
	}
}
