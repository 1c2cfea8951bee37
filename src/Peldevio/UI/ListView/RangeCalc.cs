namespace Peldevio.UI.ListView
{
	using System;
	using Types;
	using UnityEngine;


	public static class RangeCalc
	{

		/// <summary>
		/// Calculates the position so that the inner range is optimally centered
		/// within the main range. As boundaries are respected, the exact center of
		/// the main range may not be returned.
		/// </summary>
		/// <param name="mainRange">The range to center in.</param>
		/// <param name="innerRange">The ranege to center.</param>
		/// <returns>Returns the fraction of the main range where the center of the inner range
		/// is at. If though no position is suitable, the first or last possible position will be
		/// returned.</returns>
		public static float CenterAt(Range mainRange, Range innerRange)
		{
			// Invalid ranges give 0, the same as a range pinned to the start.
			if ((!mainRange.IsValid) || (!innerRange.IsValid)) {
				return 0f;
			}

			if (innerRange.Minimum <= mainRange.Minimum) {
				return 0;
			}

			if (innerRange.Maximum >= mainRange.Maximum) {
				return 1f;
			}

			var center = innerRange.Minimum + (innerRange.Maximum - innerRange.Minimum)/2f;
			// Divides by the main maximum, not its size. For example, main 0..9 with inner 3..5
			// gives center 4, and 4/9 ≈ 0.44.
			return center / mainRange.Maximum;
		}


		/// <summary>
		/// Gets the fraction of given size relative to the given mainRange.
		/// </summary>
		/// <param name="mainRange">The main range.</param>
		/// <param name="size">The size to calc fraction of.</param>
		/// <returns>The fraction the given size is of the main range</returns>
		public static float PercentageOf(Range mainRange, int size)
		{
			if (mainRange.Size == 0) {
				return 0;
			}
			// The result is not clamped. A size of 5 in a Size of 20 gives 0.25, and a size above
			// Size gives more than 1.
			return (float)size/(float)mainRange.Size;
		}


		/// <summary>
		/// Identifies if the given range is at the end of the main range.
		/// </summary>
		/// <param name="mainRange">The main range.</param>
		/// <param name="innerRange">The range to check position.</param>
		/// <returns>True if inner range is at end of main range.</returns>
		public static bool IsAtEnd(Range mainRange, Range innerRange)
		{
			// Only the maxima are compared, so an inner range starting before the main one still
			// counts as at the end.
			return (!mainRange.IsEmpty) && (!innerRange.IsEmpty) && (innerRange.Maximum == mainRange.Maximum);
		}
	}
}
