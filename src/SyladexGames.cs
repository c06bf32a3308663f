/*
 * Slides this object in or out with its own Animation and shows screenShadow while it is in.
 * Interacted queues a toggle, and FixedUpdate carries it out once no clip is playing.
 */
using UnityEngine;

public partial class SyladexGames : MonoBehaviour
{
    public ButtonState buttonState;

    public bool interacted;

    public GameObject screenShadow;

    void Start()
    {
        buttonState = ButtonState.Hiden;
    }

    void FixedUpdate()
    {
        if (interacted && !GetComponent<Animation>().isPlaying)
        {
            switch (buttonState)
            {
                case ButtonState.Hiden:
                    // The shadow turns on as the slide-in starts and off as the slide-out starts.
                    screenShadow.SetActive(true);
                    GetComponent<Animation>().Play("SyladexSlideIn");
                    buttonState = ButtonState.Showing;
                    break;
                case ButtonState.Showing:
                    screenShadow.SetActive(false);
                    GetComponent<Animation>().Play("SyladexSlideOut");
                    buttonState = ButtonState.Hiden;
                    break;
            }

            // The request is cleared only after a clip has started. In Pressed or Swiped nothing
            // plays, so the request stays pending.
            if (interacted && GetComponent<Animation>().isPlaying)
                interacted = false;
        }
    }

    public void Interacted(bool answer)
    {
        // A request made mid-slide or while one is pending is ignored.
        if (!interacted && !GetComponent<Animation>().isPlaying)
            interacted = answer;
    }
}
