using System.Collections.Generic;

namespace DigitalRubyShared
{
    /// <summary>
    /// Gesture recognizer states
    /// </summary>
    public enum GestureRecognizerState
    {
        /// <summary>
        /// Each state is a distinct power of two, so states can be OR-ed into a mask and tested
        /// with bitwise AND.
        /// </summary>
        Possible = 1,
        Began = 2,
        Executing = 4,
        Ended = 8,
        EndPending = 16,
        Failed = 32
    }

    /// <summary>
    /// Gesture recognizer state updated callback
    /// </summary>
    /// <param name="gesture">Gesture</param>
    public delegate void GestureRecognizerStateUpdatedDelegate(GestureRecognizer gesture);

    /// <summary>
    /// Gesture recognizer updated callback
    /// </summary>
    /// <param name="gesture">Gesture</param>
    /// <param name="touches">Touches</param>
    public delegate void GestureRecognizerUpdated(GestureRecognizer gesture, ICollection<GestureTouch> touches);
}
