namespace CuteTennis1.Objects
{
	/// <summary>
	/// Summary description for PosOnTerrain.
	/// </summary>
	public struct PosOnTerrain
	{
		#region Variables

		/// <summary>
		/// Court coordinates in the game's own units, not display pixels.
		/// </summary>
		public double x, y;

		#endregion
        
        public PosOnTerrain(double x, double y)
		{
			this.x = x;
			this.y = y;
		}
    }
}
