using System;
using System.Globalization;
using Peldevio.Collections;

namespace Peldevio.I18n
{
    /// <summary>
    /// Replaces "%{name}" placeholders in a text with values. Names without a value stay as they
    /// are; values are written with the invariant culture.
    /// </summary>
    public class Interpolator
    {
        /// <summary>
        /// Takes the values as name/value pairs: "amount", 3, "total", 5.
        /// </summary>
        public string Interpolate(string text, object[] nameValuePairs)
        {
            for (int i = 0; text != null && i + 1 < nameValuePairs.Length; i += 2)
            {
                text = Replace(text, Convert.ToString(nameValuePairs[i]), nameValuePairs[i + 1]);
            }
            return text;
        }

        public string Interpolate(string text, Dictionary<string, string> values)
        {
            values.ForEach((name, value) => text = Replace(text, name, value));
            return text;
        }

        private static string Replace(string text, string name, object value) =>
            text?.Replace("%{" + name + "}", Convert.ToString(value, CultureInfo.InvariantCulture));
    }
}
