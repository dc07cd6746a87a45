namespace System.Windows.Forms
{
    /// <summary>
    /// State of a cMultiResButton. The value is also the frame index in the button's image
    /// strips (normal, hover, down, then the optional disabled frame), so the order matters.
    /// </summary>
    public enum ButtonVisualState
    {
        Normal = 0,
        Hover = 1,
        Down = 2,
        Disabled = 3
    }
}
