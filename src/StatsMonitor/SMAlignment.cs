namespace StatsMonitor
{
	/// <summary>
	/// Eight byte-sized alignments: four corners and the midpoints of the four edges, in clockwise
	/// order.
	/// </summary>
	public enum SMAlignment : byte
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleRight,
		LowerRight,
		LowerCenter,
		LowerLeft,
		MiddleLeft
	}
}
