/*
 * Fills one slide for an unlock option with localized title, info, action text and image. Fill
 * either shows a hint, for the iOS code hint option, or wires the use button to dispatch the
 * option on the shared select signal. It then starts loading the option's image asynchronously.
 */
using Peldevio.Mediation;
using Peldevio.Annotations;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using Models;
using Peldevio.UI;
using Localizers;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider.Slide {
    
    public class SlideView : View {
        
        [Inject]
        public UnlockSelectSignals Signals { get; set; }

        [Inject]
        public IUnlockSelectLocalizer Localizer { get; set; }

        private SlideMapping ui;

        [PostConstruct]
        public void PostConstruct() {
            ui = gameObject.GetComponent<SlideMapping>();
            ui.Title.text = string.Empty;
            ui.Info.text = string.Empty;
            ui.Use.text = string.Empty;
        }

        public void Fill(UnlockSelectInfo.Option option, bool isCurrent, int index) {
            ui.Title.text = Localizer.OptionTitle(option);
            ui.Info.text = Localizer.OptionInfo(option);

            ui.ProgressPosition.Index = index;
            // This option has no action: the button is hidden and the use text goes to the hint
            // instead.
            if (option == UnlockSelectInfo.Option.EnterCodeHintForiOS) {
                ui.UseButton.gameObject.SetActive(false);
                ui.Hint.text = Localizer.OptionUse(option);
            } else {
                ui.Hint.gameObject.SetActive(false);
                ui.Use.text = Localizer.OptionUse(option);
                UIHelper.DetectClick(ui.UseButton, ()=> {
                    Signals.Select.Dispatch(option);
                });
            }
            
            var imagePath = "Scenes/Dashboard/UnlockSelect/" + Localizer.OptionImage(option);
            StartCoroutine(lazyTexture(imagePath, isCurrent));
        }

        private IEnumerator lazyTexture(string path, bool isCurrent) {
            ui.Image.gameObject.SetActive(false);
            // Only slides that are not current wait 0.1 seconds, which lets the current slide's
            // image start loading first.
            if (!isCurrent) {
                yield return new WaitForSeconds(0.1f);
            }
            var req = Resources.LoadAsync<Texture2D>(path);
            yield return req;
            // The view may be destroyed while the load runs, so the texture is applied only if the
            // view still exists.
            if (req.isDone && !IsDestroyed) {
                ui.Image.texture = req.asset as Texture2D;
                ui.Image.gameObject.SetActive(true);
            }
        }

    }

}
