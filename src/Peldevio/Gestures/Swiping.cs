/*
 * Detects a single-finger horizontal swipe and raises SwipeLeft or SwipeRight a few frames after
 * the finger lifts. Update checks the enabled flag, then either fires a pending signal once more
 * than two frames have passed since it was queued or, when the injected suspender is present and
 * not blocked, reads touches. Callers turn detection off by registering blocker objects with Delay
 * and back on with Finish once the blockers are gone. Any change of the enabled state discards a
 * swipe in progress and any pending signal.
 */
using Peldevio.Collections;
using Peldevio.Logging;
using Peldevio.Mediation;
using Peldevio.Signals;
using Peldevio.Suspending;
using UnityEngine;

namespace Peldevio.Gestures
{
    /// <summary>
    /// Swiping provides normalized swipe signals
    /// </summary>
    public class Swiping : View, ISwiping
    {
        /// <summary>
        /// Frames to wait after a release before dispatching; the test is greater-than, so a signal
        /// queued on frame 100 fires on frame 103.
        /// </summary>
        private const int DELAY_THRESHOLD = 2;

        private Peldevio.Logging.Logger logger = new Peldevio.Logging.Logger("Swiping");

        private float lastTouchX;
        private bool inSwipe = false;
        /// <summary>
        /// The value -1 marks the threshold as not yet computed; swipeThreshold fills it in on
        /// first use.
        /// </summary>
        private float _swipeThreshold = -1;
        private Signal delayedSignal;
        private bool _IsEnabled = true;
        /// <summary>
        /// Objects that currently hold swiping off through Delay; swiping is on only while this set
        /// is empty.
        /// </summary>
        private Set<object> blockers = new Set<object>();

        private int delayedStart = -1;

        /// <summary>
        /// initializes the class and the signals
        /// </summary>
        public Swiping()
        {
            SwipeLeft = new Signal();
            SwipeRight = new Signal();
        }

        /// <summary>
        /// The singleton instance of ISwiping
        /// </summary>
        public static Swiping Instance
        {
            get
            {
                // Each access searches the scene by name; a missing object is created and, when an
                // object tagged Sections exists, placed under it.
                var go = GameObject.Find("_Swiping");
                if (go == null)
                {
                    var sections = GameObject.FindWithTag("Sections");
                    go = new GameObject("_Swiping");
                    if (sections != null)
                    {
                        go.transform.parent = sections.transform;
                    }
                    go.AddComponent<Swiping>();
                }
                return go.GetComponent<Swiping>();
            }
        }

        /// <summary>
        /// Triggered when a swipe left gesture was detected.
        /// </summary>
        /// <value>The swipe left signal.</value>
        public Signal SwipeLeft { get; private set; }

        /// <summary>
        /// Triggered when a swipe right gesture was detected.
        /// </summary>
        /// <value>The swipe right signal.</value>
        public Signal SwipeRight { get; private set; }

        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            private set
            {
                // reset runs only on an actual change, so a further Delay while already disabled
                // does not touch the swipe state.
                if (_IsEnabled != value)
                {
                        logger.Log(() => {
                            return "Swiping:" + (value ? "On" : "Off");
                        });
                        reset();
                }
                _IsEnabled = value;
            }
        }

        [Inject]
        public ISuspender Suspender { get; set; }

        /// <summary>
        /// Listens to <see cref="UnityEngine.MonoBehaviour.Update"/>
        /// </summary>
        private void Update()
        {
            if (!IsEnabled)
            {
                return;
            }

            // fire delayed events
            if (delayedSignal != null && Time.frameCount - delayedStart > DELAY_THRESHOLD)
            {
                // Clearing the signal after dispatch makes it fire once. While it is still
                // waiting, the else branch keeps reading touches, and a new swipe replaces it and
                // restarts the wait.
                delayedSignal.Dispatch();
                delayedSignal = null;
            }
            // or check for gestures

            else if (Suspender != null && !Suspender.IsBlocked)
            {
                touchUpdate();
            }
        }

        public void Delay(object blocker)
        {
            // Swiping is turned off only when TryAdd reports the blocker as newly added.
            if (blockers.TryAdd(blocker))
            {
                IsEnabled = false;
            }
        }

        public void Finish(object blocker)
        {
            // After removing a known blocker, swiping comes back on only if no other blocker
            // remains.
            if (blockers.Remove(blocker))
            {
                IsEnabled = blockers.IsEmpty;
            }
        }

        /// <summary>
        /// Resets the swipe state
        /// </summary>
        private void reset()
        {
            inSwipe = false;
            delayedSignal = null;
            delayedStart = -1;
        }

        /// <summary>
        /// Detects swipe gesture
        /// </summary>
        private void touchUpdate()
        {
            // Frames with zero or several touches return before inSwipe is changed, so they do not
            // cancel a swipe that has begun.
            if (Input.touchCount != 1)
            {
                return;
            }

            var touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                lastTouchX = touch.position.x;
                inSwipe = true;
            }
            else if (inSwipe && touch.phase == TouchPhase.Ended)
            {
                inSwipe = false;

                var endX = touch.position.x;
                var gestureSignal = detectSignalForGesture(lastTouchX, endX);
                if (gestureSignal == null)
                {
                    return;
                }

                // Recording the frame starts the DELAY_THRESHOLD wait that Update checks before
                // dispatching.
                delayedStart = Time.frameCount;
                delayedSignal = gestureSignal;
            }
        }

        /// <summary>
        /// Detects swipe gesture for testing in Editor
        /// </summary>
        private void pressUpdate()
        {
            if (Input.GetMouseButtonDown(0))
            {
                lastTouchX = Input.mousePosition.x;
                inSwipe = true;
            }
            else if (inSwipe && Input.GetMouseButtonUp(0))
            {
                inSwipe = false;

                var endX = Input.mousePosition.x;
                var gestureSignal = detectSignalForGesture(lastTouchX, endX);
                if (gestureSignal == null)
                {
                    return;
                }

                delayedStart = Time.frameCount;
                delayedSignal = gestureSignal;
            }
        }

        private Signal detectSignalForGesture(float startX, float endX)
        {
            // xDiff is positive for a right-to-left movement, and a swipe must start on the half
            // it moves away from. On a 1080-pixel-wide screen the threshold is 54 and the center
            // 540: start 800, end 700 gives xDiff 100 and SwipeLeft, while start 500, end 400
            // starts left of center and gives null.
            var xDiff = startX - endX;
            if (Mathf.Abs(xDiff) < swipeThreshold)
            {
                return null;
            }

            float screenCenter = Screen.width / 2f;
            if (xDiff > 0 && startX > screenCenter)
            {
                return SwipeLeft;
            }

            if (xDiff < 0 && startX < screenCenter)
            {
                return SwipeRight;
            }

            return null;
        }

        private float swipeThreshold
        {
            get{
                // The threshold is 5% of the screen width, computed on first use and then kept, so
                // a later resolution or orientation change does not alter it.
                if (_swipeThreshold == -1)
                {
                    _swipeThreshold = Screen.width * 0.05f;
                }
                return _swipeThreshold;
            }
        }
    }
}
