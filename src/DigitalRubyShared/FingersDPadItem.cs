namespace DigitalRubyShared
{
    /// <summary>
    /// Items on a dpad
    /// </summary>
    public enum FingersDPadItem
    {
        /// <summary>
        /// Explicit values keep each item's number fixed if members are reordered.
        /// </summary>
        Up = 0,
        Right = 1,
        Down = 2,
        Left = 3,
        Center = 4
    }
}
