namespace Peldevio.UI
{
	using System.Globalization;
	using UnityEngine;

	
	public static class ColorHelper
	{

		private const float RgbMax = 255f;


		/// <summary>
		/// Create a new Color instance based on 255 based rgba values.
		/// </summary>
		public static Color RgbColor(float r, float g, float b, float a = RgbMax)
		{
			// Each component is divided by 255, so 255 maps to 1. Values outside 0 to 255 are not
			// clamped.
			return new Color(r/RgbMax, g/RgbMax, b/RgbMax, a/RgbMax);
		}


		/// <summary>
		/// Create a new Color instance based on 255 based rgba values.
		/// </summary>
		public static Color RgbColor(int r, int g, int b, int a = 255)
		{
			return new Color(r/RgbMax, g/RgbMax, b/RgbMax, a/RgbMax);
		}


		/// <summary>
		/// Use a hex int value as an int expression of rgb to create the color instance.
		/// </summary>
		public static Color HexColor(int hexColor)
		{
			// Only the low 24 bits are read, and alpha is always opaque. For example, 0xFF8000
			// gives r 255, g 128, b 0.
			return RgbColor(
				hexColor >> 16 & 0xff, 
				hexColor >> 8 & 0xff, 
				hexColor & 0xff
			);
		}


		/// <summary>
		/// Return the hex rgb int of given color.
		/// </summary>
		public static int Hex(Color color)
		{
			// RoundToInt takes the nearest value, so a channel made from a hex value gives that
			// value back. The masks below keep each channel to 8 bits.
			var r = Mathf.RoundToInt(color.r * RgbMax);
			var g = Mathf.RoundToInt(color.g * RgbMax);
			var b = Mathf.RoundToInt(color.b * RgbMax);
			return (r & 0xff) << 16 | (g & 0xff) << 8 | b & 0xff;
		}


		/// <summary>
		/// Get a hex rgb string inside of given color.
		/// </summary>
		public static string EncodeAsHex(Color color)
		{
			// X6 pads to six upper-case digits with no prefix, so pure green gives "00FF00".
			return Hex(color).ToString("X6");
		}


		/// <summary>
		/// Create a color out of the given hex string.
		/// </summary>
		public static Color DecodeFromHex(string hex)
		{
			// HexNumber accepts no '#' or "0x" prefix; such input throws FormatException.
			var value = int.Parse(hex, NumberStyles.HexNumber);
			return HexColor(value);
		}

		
		/// <summary>
		/// Determines how close parameter color <paramref name="a"/> is to the color <paramref name="b"/>
		/// in RGB color space.
		/// </summary>
		/// <returns>The approximation result as bool value.</returns>
		public static bool Approximatly(Color a, Color b)
		{
			// Alpha is compared too. A squared distance under 0.01 means a combined difference
			// under 0.1.
			return ((Vector4)a - (Vector4)b).sqrMagnitude < 0.01f;
		}


		/// <summary>
		/// Override the alpha value of the given color.
		/// </summary>
		/// <param name="baseColor">The color to adjust.</param>
		/// <param name="alpha">The new alpha value to set.</param>
		/// <returns>A new color instance with changed alpha value.</returns>
		public static Color SetAlpha(this Color baseColor, float alpha)
		{
			return new Color(baseColor.r, baseColor.g, baseColor.b, alpha);
		}

	}

}
