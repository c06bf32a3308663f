/*
 * Opens the rate-us window on the 3rd, 11th or 22nd counted launch, unless the revive flag is set.
 */
using UnityEngine;

public class ShowRateUsWindow : MonoBehaviour
{
    public GameObject rateUsWindow;

	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.GetInt("ReviveButtonPressed") == 0)
        {
            if (PlayerPrefs.GetInt("GameLaunchedCount") == 3 || PlayerPrefs.GetInt("GameLaunchedCount") == 11 || PlayerPrefs.GetInt("GameLaunchedCount") == 22)
            {
                // Moving the count off 3, 11 or 22 keeps a later Start at the same count from
                // reopening the window.
                PlayerPrefs.SetInt("GameLaunchedCount", PlayerPrefs.GetInt("GameLaunchedCount") + 1);
                rateUsWindow.SetActive(true);
            }
        }
	}
}
