/*
 * Serializable entry pairing a Key with rows of image data for an image gesture recognizer, plus a
 * ScorePadding from 0 to 0.5 that loosens matching.
 */
using System;
using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>
    /// An image entry for an image gesture recognizer
    /// </summary>
    [Serializable]
    public struct ImageGestureRecognizerComponentScriptImageEntry
    {
        [Tooltip("Key")]
        public string Key;

        [TextArea(1, 8)]
        [Tooltip("Comma separated list of hex format ulong for each row, separated by newlines.")]
        public string Images;

        [Tooltip("Score padding, makes it easier to match")]
        [Range(0.0f, 0.5f)]
        public float ScorePadding;
    }
}
