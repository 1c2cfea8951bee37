/*
 * Builds the unlock option carousel and snaps it to the focused slide after each drag. Render
 * creates one SlideView per available option, marks the current option so its image loads first,
 * and hands the slide objects to the progress view. The collision dispatcher keeps focusElement
 * updated. On drag end the scroll rect tweens to that slide's normalized position, and a new drag
 * kills a snap that is still playing.
 */
using Peldevio.Mediation;
using Peldevio.Annotations;
using Scenes.Dashboard.Views.UnlockSelect.Slider.Slide;
using UnityEngine;
using UnityEngine.UI;
using Models;
using Peldevio.UI;
using Peldevio.Collections;
using DG.Tweening;
using Scenes.Dashboard.Views.UnlockSelect.Slider.Progress;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider {
    public class SliderView : View {

        [Inject]
        public UnlockSelectSignals Signals { get; set; }
        
        private SliderMapping ui;
        private ProgressView progress;
        private int options;
        private GameObject focusElement;
        private Dictionary<GameObject, SlideView> slides = new Dictionary<GameObject, SlideView>();
        private Tweener snapScroll;

        /// <summary>
        /// A new list is built from the dictionary keys on each access.
        /// </summary>
        private List<GameObject> slideList =>
            new List<GameObject>(slides.Keys);
        
        [PostConstruct]
        public void PostConstruct() {
            ui = GetComponent<SliderMapping>();
            progress = ui.Progress.AddView<ProgressView>();
            ui.CollisionDispatcher.CollisionSignal.AddListener(onFocusChanged);
            ui.DragDispatcher.DragStartSignal.AddListener(onDragStart);
            ui.DragDispatcher.DragEndSignal.AddListener(onDragEnd);
        }
        
        public void Render(UnlockSelectInfo info, UnlockSelectInfo.Option current) {
            slides.Clear();
            options = info.AvailableOptions.Count;
            setPivot(options);

            info.AvailableOptions.ForEach((option, index) => {
                var go = ViewHelper.AddChild(ui.SlideHolder, ui.SlidePrefab);
                go.name = option.ToString();
                var slideView = go.AddComponent<SlideView>();
                var isCurrent = option == current;
                slideView.Fill(option, isCurrent, index);
                slides[go] = slideView;
            });

            // The first slide starts focused regardless of which option is current.
            focusElement = slideList.First;
            progress.Render(slideList);
        }

        private void setPivot(int options) {
            var position = ui.SlideHolder.transform.localPosition;
            var rt = ui.SlideHolder.transform as RectTransform;
            if (options == 1) {
                rt.pivot = ui.SingleItemPivot;
            } else {
                rt.pivot = ui.MultiItemPivot;
            }
            rt.localPosition = position;
        }

        /// <summary>
        /// Slide index over last index: with four slides the third (index 2) maps to 2/3, about
        /// 0.667. With fewer than two slides the result is the centre, 0.5.
        /// </summary>
        private float normalizedX(GameObject go) {
            return slideList.Count < 2 ? 0.5f : slideList.IndexOf(go) / (float)(slideList.Count - 1);
        }

        private void onFocusChanged(GameObject inFocus) {
            focusElement = inFocus;
        }

        private void onDragEnd() {
            scrollTo(normalizedX(focusElement));
        }
        
        private void onDragStart() {
            // Stops an unfinished snap so it does not fight the user's drag.
            if (snapScroll != null && snapScroll.IsPlaying()) {
                snapScroll.Kill();
            }
        }

        private void scrollTo(float x) {
            // Tweens horizontalNormalizedPosition from its current value to x over 0.4 seconds;
            // the tweener is kept so that a new drag can kill it.
            snapScroll = DOTween.To(() => ui.ScrollRect.horizontalNormalizedPosition, (float a) => ui.ScrollRect.horizontalNormalizedPosition = a, x, 0.4f);
        }

    }
}
