using System;
using System.Collections.Generic;
using Peldevio.UI.Detectors;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Peldevio.UI
{
    /// <summary>
    /// Wires user input to plain callbacks.
    /// </summary>
    public static class UIHelper
    {
        public static void DetectClick(this Button button, Action action)
        {
            button.onClick.AddListener(() => action());
        }

        public static void DetectClick(IEnumerable<Button> buttons, Action action)
        {
            foreach (var button in buttons) DetectClick(button, action);
        }

        /// <summary>
        /// For objects without a button: a click detector on the object reports the click.
        /// </summary>
        public static void DetectClick(this GameObject target, Action action)
        {
            var detector = target.GetComponent<ClickDetector>() ?? target.AddComponent<ClickDetector>();
            detector.ClickSignal.AddListener(action);
        }

        public static void DetectInputChange(TMP_InputField input, Action<string> action)
        {
            input.onValueChanged.AddListener(value => action(value));
        }
    }
}
