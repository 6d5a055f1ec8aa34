/*
 * Holds static collision tests shared by the game objects, both with inclusive boundaries.
 */
namespace shooting {
	class FUNC {
		/// <summary>
		/// Treats each size as a half-extent around a centre. Returns true when box 2's centre or
		/// any corner lies in box 1, or when box 1 lies wholly in box 2. It also returns true when
		/// box 1 lies within one axis span of box 2 and straddles one of its edges on the other
		/// axis.
		/// </summary>
		public static bool HitCheckRR (float fＸ１, float fＹ１, int iサイズＸ１, int iサイズＹ１, float fＸ２, float fＹ２, int iサイズＸ２, int iサイズＹ２) {
			if ((fＸ１ - iサイズＸ１ <= fＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ && fＹ１ + iサイズＹ１ >= fＹ２)
				||(fＸ１ - iサイズＸ１ <= fＸ２ - iサイズＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ - iサイズＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ - iサイズＹ２ && fＹ１ + iサイズＹ１ >= fＹ２ - iサイズＹ２)
				||(fＸ１ - iサイズＸ１ <= fＸ２ + iサイズＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ + iサイズＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ - iサイズＹ２ && fＹ１ + iサイズＹ１ >= fＹ２ - iサイズＹ２)
				||(fＸ１ - iサイズＸ１ <= fＸ２ - iサイズＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ - iサイズＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ + iサイズＹ２ && fＹ１ + iサイズＹ１ >= fＹ２ + iサイズＹ２)
				||(fＸ１ - iサイズＸ１ <= fＸ２ + iサイズＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ + iサイズＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ + iサイズＹ２ && fＹ１ + iサイズＹ１ >= fＹ２ + iサイズＹ２)
				||(fＸ１ - iサイズＸ１ >= fＸ２ - iサイズＸ２ && fＸ１ + iサイズＸ１ <= fＸ２ + iサイズＸ２ && fＹ１ - iサイズＹ１ >= fＹ２ - iサイズＹ２ && fＹ１ + iサイズＹ１ <= fＹ２ + iサイズＹ２)
				||(fＸ１ - iサイズＸ１ >= fＸ２ - iサイズＸ２ && fＸ１ + iサイズＸ１ <= fＸ２ + iサイズＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ - iサイズＹ２ && fＹ１ + iサイズＹ１ >= fＹ２ - iサイズＹ２)
				||(fＸ１ - iサイズＸ１ >= fＸ２ - iサイズＸ２ && fＸ１ + iサイズＸ１ <= fＸ２ + iサイズＸ２ && fＹ１ - iサイズＹ１ <= fＹ２ + iサイズＹ２ && fＹ１ + iサイズＹ１ >= fＹ２ + iサイズＹ２)
				||(fＸ１ - iサイズＸ１ <= fＸ２ - iサイズＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ - iサイズＸ２ && fＹ１ - iサイズＹ１ >= fＹ２ - iサイズＹ２ && fＹ１ + iサイズＹ１ <= fＹ２ + iサイズＹ２)
				||(fＸ１ - iサイズＸ１ <= fＸ２ + iサイズＸ２ && fＸ１ + iサイズＸ１ >= fＸ２ + iサイズＸ２ && fＹ１ - iサイズＹ１ >= fＹ２ - iサイズＹ２ && fＹ１ + iサイズＹ１ <= fＹ２ + iサイズＹ２)) {
				return true;
			} else {
				return false;
			}
		}
		/// <summary>
		/// Circles touch or overlap when the squared centre distance is at most the squared radius
		/// sum. For example, centres 3 and 4 apart give 25, and radii 2 and 3 also give 25, so that
		/// counts as a hit.
		/// </summary>
		public static bool HitCheckCC (float fＸ１, float fＹ１, int i半径１, float fＸ２, float fＹ２, int i半径２) {
			if (System.Math.Pow (fＸ１ - fＸ２, 2.0) + System.Math.Pow (fＹ１ - fＹ２, 2.0) <= System.Math.Pow (i半径１ + i半径２, 2.0)) {
				return true;
			} else {
				return false;
			}
		}
	}
}
