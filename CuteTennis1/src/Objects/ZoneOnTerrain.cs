/*
 * A terrain rectangle taken from two corners, with pos0 as the left/top and pos1 as the
 * right/bottom, storing its edges, size and four corners.
 */
namespace CuteTennis1.Objects
{
	/// <summary>
	/// Summary description for ZoneOnTerrain.
	/// </summary>
	public struct ZoneOnTerrain
	{
		PosOnTerrain[] poses;
		public double left, right, top, bottom, width, height;

		public ZoneOnTerrain(PosOnTerrain pos0, PosOnTerrain pos1)
		{
			poses = new PosOnTerrain[]{pos0, new PosOnTerrain(pos1.x, pos0.y), pos1, new PosOnTerrain(pos0.x, pos1.y)};

			left = pos0.x;
			right = pos1.x;
			top = pos0.y;
			bottom = pos1.y;
			width = right - left;
			height = bottom - top;
		}

		public bool contains(PosOnTerrain pos)
		{
			// Strict comparisons, so points on an edge count as outside.
			return (poses[0].y < pos.y && poses[3].y > pos.y && poses[0].x < pos.x && poses[1].x > pos.x);
		}
	}
}
