namespace StatsMonitor
{
	/// <summary>
	/// Byte-sized enums for the monitor's activity mode and its render mode.
	/// </summary>
	public enum SMMode : byte
	{
		Active,
		Inactive,
		Passive
	}

	public enum SMRenderMode : byte
	{
		Overlay,
		Camera
	}
}
