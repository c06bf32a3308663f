/*
 * Slide states of the settings container that SettingsButton follows.
 */
using UnityEngine;

public partial class SettingsButton
{
    public enum ContainerState
    {
        Hiden,
        Showing,
        Pressed,
        Swiped
    }
}
