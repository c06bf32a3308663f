/*
 * Keeps the attached AudioSource's mute flag in line with the MuteSFX and MuteOST preferences. It
 * checks once on enable and again every frame, so a change made elsewhere takes effect at once.
 * checkSFX and checkOST choose which of the two preferences this object follows.
 */
using UnityEngine;

public class CheckIfCanPlay : MonoBehaviour
{

	public bool checkSFX;

	public bool checkOST;

	// Use this for initialization
	void OnEnable ()
    {
	    // && binds tighter than ||, so the source mutes when either chosen preference equals 1,
	    // and a missing key reads as 0 and leaves the sound on.
	    if(PlayerPrefs.GetInt("MuteSFX") == 1 && GetComponent<AudioSource>() && checkSFX || PlayerPrefs.GetInt("MuteOST") == 1 && GetComponent<AudioSource>() && checkOST)
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(PlayerPrefs.GetInt("MuteSFX") == 1 && GetComponent<AudioSource>() && checkSFX || PlayerPrefs.GetInt("MuteOST") == 1 && GetComponent<AudioSource>() && checkOST)
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }
	}
}
