/*
 * Defines integer-backed enums for swap effect and rotation, and a struct pairing a window name
 * with an orientation.
 */
using System.Windows.Forms;

namespace pfNet
{
	public enum SwapEffect : int
	{
		SWAP_NONE = 0,
		SWAP_DISCARD = 1,
		SWAP_COPY = 2,
	};

	/// <summary>
	/// Members take implicit values 0 through 4 in declaration order.
	/// </summary>
	public enum Orientation : int
	{
		ORIENTATION_NORMAL,
		ORIENTATION_ROTATE90CCW,
		ORIENTATION_ROTATE180,
		ORIENTATION_ROTATE90CW,
		ORIENTATION_UNKNOWN,
	}

	public struct m_config
	{
		public string szWindowName;

		public Orientation orientation;
	}
}
