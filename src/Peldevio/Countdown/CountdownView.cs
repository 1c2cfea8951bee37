/*
 * Shows a countdown of whole seconds, either as a localized day count or as two-digit hours,
 * minutes and seconds split across separate digit labels. PostConstruct gets the label mapping,
 * subscribes to the injected BySecond beat, styles the labels and shows zeros; StartCountdown then
 * records the start value and the real time. Each beat adds the real time elapsed since the
 * previous beat to a running total and renders the rounded-up remainder, so late beats do not slow
 * the display. OnDestroy unsubscribes from the beat.
 */
using Peldevio.Mediation;
using UnityEngine;
using TMPro;
using Peldevio.Timing;
using Peldevio.I18n;
using System;

namespace Peldevio.Countdown
{

    public sealed class CountdownView : View
    {

        [Inject(BeatType.BySecond)]
        public IBeat GlobalBeat { get; set; }

        [Inject]
        public IBabel Babel { get; set; }

        public CountdownView()
        {
        }

        /// <summary>
        /// initialCountdown is the start value in seconds, countUp the real seconds elapsed since
        /// StartCountdown, and lastTime the realtimeSinceStartup reading at the last update; all
        /// three start at zero, so beats before StartCountdown render nothing.
        /// </summary>
        private long initialCountdown;
        private float countUp = 0;
        private float lastTime = 0;

        private CountdownMapping ui;

        [PostConstruct]
        public void PostConstruct()
        {
            ui = GetComponent<CountdownMapping>();
            GlobalBeat.BeatSignal.AddListener(onCountdown);

            // Add Style
            styleTexts(ui.TextColor, ui.TextFont);

            clear();
        }

        public void StartCountdown(long seconds)
        {
            initialCountdown = seconds;
            countUp = 0;
            // realtimeSinceStartup is not scaled by Time.timeScale, so the countdown keeps running
            // while game time is slowed or paused.
            lastTime = Time.realtimeSinceStartup;

            renderCountdown(seconds);
        }

        private void styleTexts(Color color, TMP_FontAsset font)
        {
            ui.SomeDaysLabel.color = color;
            ui.HoursDecadesLabel.color = color;
            ui.HoursUnitsLabel.color = color;
            ui.HoursSeparator.color = color;
            ui.MinutesDecadesLabel.color = color;
            ui.MinutesUnitsLabel.color = color;
            ui.SecondsSeparator.color = color;
            ui.SecondsDecadesLabel.color = color;
            ui.SecondsUnitsLabel.color = color;

            // A missing font leaves each label's current font in place, as the mapping does.
            if (font == null) return;
            ui.SomeDaysLabel.font = font;
            ui.HoursDecadesLabel.font = font;
            ui.HoursUnitsLabel.font = font;
            ui.HoursSeparator.font = font;
            ui.MinutesDecadesLabel.font = font;
            ui.MinutesUnitsLabel.font = font;
            ui.SecondsSeparator.font = font;
            ui.SecondsDecadesLabel.font = font;
            ui.SecondsUnitsLabel.font = font;
        }

        private void clear()
        {
            ui.LongTimeHolder.SetActive(false);
            ui.HoursDecadesLabel.text = "0";
            ui.HoursUnitsLabel.text = "0";
            ui.MinutesDecadesLabel.text = "0";
            ui.MinutesUnitsLabel.text = "0";
            ui.SecondsDecadesLabel.text = "0";
            ui.SecondsUnitsLabel.text = "0";
            ui.CountdownHolder.SetActive(true);
        }

        private void renderCountdown(long seconds)
        {
            if (seconds > 0)
            {
                // Two days or more switch to the day-count text; for example 200000 s is 2 days
                // 7:33:20 and shows only the days label with 2.
                TimeSpan span = TimeSpan.FromSeconds(seconds);

                // check how many days left
                if (span.Days >= 2)
                {
                    ui.CountdownHolder.SetActive(false);
                    // The arguments form one name/value pair, an even count, so Babel interpolates
                    // the day number under the name days.
                    ui.SomeDaysLabel.text = Babel.Get("general.countdown_days", "days", span.Days);
                    ui.LongTimeHolder.SetActive(true);
                }
                else
                {
                    ui.LongTimeHolder.SetActive(false);

                    // Below two days the day part is folded into hours, so hours run from 0 to 47;
                    // for example 100000 s is 1 day 3:46:40 and shows 2, 7, 4, 6, 4, 0.
                    int hours = span.Hours + span.Days * 24;
                    int minutes = span.Minutes;
                    int countSeconds = span.Seconds;
                    ui.HoursDecadesLabel.text = (hours / 10).ToString();
                    ui.HoursUnitsLabel.text = (hours % 10).ToString();
                    ui.MinutesDecadesLabel.text = (minutes / 10).ToString();
                    ui.MinutesUnitsLabel.text = (minutes % 10).ToString();
                    ui.SecondsDecadesLabel.text = (countSeconds / 10).ToString();
                    ui.SecondsUnitsLabel.text = (countSeconds % 10).ToString();
                    ui.CountdownHolder.SetActive(true);
                }
            }
            else
            {
                clear();
            }
        }

        private void onCountdown()
        {
            // The beat that pushes countUp past initialCountdown renders 0, which clears the
            // display; later beats fail this test and render nothing.
            if (countUp < initialCountdown)
            {
                float currentTime = Time.realtimeSinceStartup;
                countUp += currentTime - lastTime;
                // Rounding up keeps a partly elapsed second on screen: a 10 s countdown with 2.3 s
                // elapsed shows ceil(7.7) = 8, and Max stops it going below zero.
                renderCountdown(Mathf.Max(0, Mathf.CeilToInt(initialCountdown - countUp)));
                lastTime = currentTime;
            }
        }

        protected override void OnDestroy()
        {
            // The null checks let the view be destroyed without error when GlobalBeat or its
            // signal was never set.
            if (GlobalBeat != null && GlobalBeat.BeatSignal != null)
            {
                GlobalBeat.BeatSignal.RemoveListener(onCountdown);
            }

            base.OnDestroy();
        }
    }

}
