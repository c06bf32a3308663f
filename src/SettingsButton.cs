/*
 * Slides a settings panel in and out by playing clips on ButtonContainer's Animation. Interacted
 * queues a single request. FixedUpdate carries it out once no clip is playing and flips the state,
 * so presses made during a slide are dropped.
 */
using UnityEngine;

public partial class SettingsButton : MonoBehaviour
{
    public ContainerState containerState;

    public bool interacted;

    public GameObject ButtonContainer;

    void Start()
    {
        containerState = ContainerState.Hiden;
    }

    void FixedUpdate()
    {
        if(interacted && !ButtonContainer.GetComponent<Animation>().isPlaying)
        {
            switch(containerState)
            {
                case ContainerState.Hiden:
                    ButtonContainer.GetComponent<Animation>().Play("SettingsSlideIn");
                    containerState = ContainerState.Showing;
                    break;
                case ContainerState.Showing:
                    ButtonContainer.GetComponent<Animation>().Play("SettingsSlideOut");
                    containerState = ContainerState.Hiden;
                    break;
            }
            
            // The request is cleared only once a clip is running. In Pressed or Swiped no clip
            // starts, so the request stays pending.
            if (interacted && ButtonContainer.GetComponent<Animation>().isPlaying)
                interacted = false;
        }
    }

    public void Interacted(bool answer)
    {
        // Passing false while idle queues nothing.
        if(!interacted && !ButtonContainer.GetComponent<Animation>().isPlaying)
            interacted = answer;
    }
}
