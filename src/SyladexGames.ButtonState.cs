using UnityEngine;

public partial class SyladexGames
{
    /// <summary>
    /// Only Hiden and Showing are used by SyladexGames.FixedUpdate; the other values change
    /// nothing there.
    /// </summary>
    public enum ButtonState
    {
        Hiden,
        Showing,
        Pressed,
        Swiped
    }
}
