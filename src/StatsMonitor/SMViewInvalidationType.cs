namespace StatsMonitor
{
	/// <summary>
	/// Byte-sized kinds of view invalidation: everything, style only, or layout only.
	/// </summary>
	internal enum SMViewInvalidationType : byte
	{
		All,
		Style,
		Layout
	}
}
