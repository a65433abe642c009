// Small working replacement for the rest of the Fingers gesture library, written from the scripts' calls:
// a tap gesture, and the script that hands the engine's touches to the scene's gestures.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class GestureTouch
    {
        public int Id;
        public float X;
        public float Y;
        public TouchPhase TouchPhase;
    }

    public class GestureRecognizer
    {
        public GestureRecognizerState State { get; private set; } = GestureRecognizerState.Possible;
        public event GestureRecognizerStateUpdatedDelegate StateUpdated;

        public float StartFocusX { get; protected set; }
        public float StartFocusY { get; protected set; }
        public int MinimumNumberOfTouchesToTrack { get; set; } = 1;
        public int MaximumNumberOfTouchesToTrack { get; set; } = 1;

        internal virtual void ProcessTouch(GestureTouch touch) { }

        // Tells the listeners, then waits for the next gesture
        protected void SetState(GestureRecognizerState state)
        {
            State = state;
            StateUpdated?.Invoke(this);
            State = GestureRecognizerState.Possible;
        }
    }

    // A press and release close together in place and time
    public class TapGestureRecognizer : GestureRecognizer
    {
        public float ThresholdUnits = 20f;
        public float ThresholdSeconds = 0.5f;

        private readonly Dictionary<int, GestureTouch> presses = new Dictionary<int, GestureTouch>();
        private DateTime pressTime;
        private int touchCount;
        private bool moved;

        internal override void ProcessTouch(GestureTouch touch)
        {
            if (touch.TouchPhase == TouchPhase.Began)
            {
                if (presses.Count == 0)
                {
                    pressTime = DateTime.Now;
                    touchCount = 0;
                    moved = false;
                    StartFocusX = touch.X;
                    StartFocusY = touch.Y;
                }
                presses[touch.Id] = touch;
                touchCount++;
            }
            else if (presses.Remove(touch.Id, out GestureTouch press))
            {
                moved |= Math.Abs(touch.X - press.X) > ThresholdUnits || Math.Abs(touch.Y - press.Y) > ThresholdUnits;
                if (presses.Count == 0)
                {
                    bool tapped = !moved && touchCount >= MinimumNumberOfTouchesToTrack && touchCount <= MaximumNumberOfTouchesToTrack
                        && (DateTime.Now - pressTime).TotalSeconds <= ThresholdSeconds;
                    SetState(tapped ? GestureRecognizerState.Ended : GestureRecognizerState.Failed);
                }
            }
        }
    }

    // Lives on an object of the active scene, so that a scene's gestures go with it
    public class FingersScript : MonoBehaviour
    {
        private static FingersScript instance;
        private readonly List<GestureRecognizer> gestures = new List<GestureRecognizer>();

        public static FingersScript Instance
        {
            get
            {
                if (instance == null || instance.gameObject.destroyed)
                {
                    instance = new GameObject("FingersScript").AddComponent<FingersScript>();
                }
                return instance;
            }
        }

        public void AddGesture(GestureRecognizer gesture)
        {
            gestures.Add(gesture);
        }

        void Update()
        {
            foreach (Touch touch in Engine.touches)
            {
                GestureTouch gestureTouch = new GestureTouch { Id = touch.fingerId, X = touch.position.x, Y = touch.position.y, TouchPhase = touch.phase };
                foreach (GestureRecognizer gesture in gestures.ToArray())
                {
                    gesture.ProcessTouch(gestureTouch);
                }
            }
        }
    }
}
