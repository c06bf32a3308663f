/*
 * Lets a UI event deactivate the object this sits on.
 */
using UnityEngine;

public class OOPSControl : MonoBehaviour
{
    public void DisableMyself()
    {
        gameObject.SetActive(false);
    }
}
