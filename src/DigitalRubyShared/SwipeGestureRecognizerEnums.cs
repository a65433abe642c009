namespace DigitalRubyShared
{
    /// <summary>
    /// Swipe directions
    /// </summary>
    public enum SwipeGestureRecognizerDirection
    {
        /// <summary>
        /// Numbered differently from FingersDPadItem, where Up is 0; do not cast between them.
        /// </summary>
        Left = 0,
        Right = 1,
        Down = 2,
        Up = 3,
        Any = 4
    }

    /// <summary>
    /// Swipe end modes
    /// </summary>
    public enum SwipeGestureRecognizerEndMode
    {
        EndImmediately = 0,
        EndContinusously = 1,
        EndWhenTouchEnds = 2
    }
}
