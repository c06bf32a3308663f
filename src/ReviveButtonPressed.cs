/*
 * Sets the flag that makes ShowRateUsWindow skip its prompt.
 */
using UnityEngine;

public class ReviveButtonPressed : MonoBehaviour
{
    public void DontShowRateUs()
    {
        PlayerPrefs.SetInt("ReviveButtonPressed", 1);
    }
}
