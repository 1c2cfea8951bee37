/*
 * Holds the inspector references for a countdown display: two holder objects, nine text labels,
 * and a shared text color and font. In the editor, Update pushes the color and, when one is set,
 * the font onto every assigned label each frame, so the style shows without running the game. In
 * play mode it returns at once, and CountdownView applies the same style itself when it is set up.
 */
using UnityEngine;
using Peldevio.Mediation;
using TMPro;

namespace Peldevio.Countdown
{
    /// <summary>
    /// ExecuteInEditMode makes Unity call Update while editing, which is the only time its body
    /// gets past the isPlaying check.
    /// </summary>
    [ExecuteInEditMode]
    public sealed class CountdownMapping : ViewMapping
    {
        public Color TextColor;
        public TMP_FontAsset TextFont;
        public GameObject CountdownHolder;
        public GameObject LongTimeHolder;
        public TMP_Text SomeDaysLabel;
        public TMP_Text HoursDecadesLabel;
        public TMP_Text HoursUnitsLabel;
        public TMP_Text HoursSeparator;
        public TMP_Text MinutesDecadesLabel;
        public TMP_Text MinutesUnitsLabel;
        public TMP_Text SecondsSeparator;
        public TMP_Text SecondsDecadesLabel;
        public TMP_Text SecondsUnitsLabel;

        public void Update()
        {
            if (Application.isPlaying)
            {
                return;
            }
            // Each label is checked for null so a half-assigned mapping can still be edited
            // without errors.
            if (SomeDaysLabel != null) { SomeDaysLabel.color = TextColor; }
            if (HoursDecadesLabel != null) { HoursDecadesLabel.color = TextColor; }
            if (HoursUnitsLabel != null) { HoursUnitsLabel.color = TextColor; }
            if (HoursSeparator != null) { HoursSeparator.color = TextColor; }
            if (MinutesDecadesLabel != null) { MinutesDecadesLabel.color = TextColor; }
            if (MinutesUnitsLabel != null) { MinutesUnitsLabel.color = TextColor; }
            if (SecondsSeparator != null) { SecondsSeparator.color = TextColor; }
            if (SecondsDecadesLabel != null) { SecondsDecadesLabel.color = TextColor; }
            if (SecondsUnitsLabel != null) { SecondsUnitsLabel.color = TextColor; }

            // A null font is skipped rather than assigned, so an empty font field keeps each
            // label's current font.
            if (TextFont != null)
            {
                if (SomeDaysLabel != null) { SomeDaysLabel.font = TextFont; }
                if (HoursDecadesLabel != null) { HoursDecadesLabel.font = TextFont; }
                if (HoursUnitsLabel != null) { HoursUnitsLabel.font = TextFont; }
                if (HoursSeparator != null) { HoursSeparator.font = TextFont; }
                if (MinutesDecadesLabel != null) { MinutesDecadesLabel.font = TextFont; }
                if (MinutesUnitsLabel != null) { MinutesUnitsLabel.font = TextFont; }
                if (SecondsSeparator != null) { SecondsSeparator.font = TextFont; }
                if (SecondsDecadesLabel != null) { SecondsDecadesLabel.font = TextFont; }
                if (SecondsUnitsLabel != null) { SecondsUnitsLabel.font = TextFont; }
            }
        }
    }
}
