namespace StatsMonitor
{
	/// <summary>
	/// Byte-sized enums setting how much the monitor shows and its visual theme.
	/// </summary>
	public enum SMStyle : byte
	{
		Minimal,
		StatsOnly,
		Standard,
		Full
	}

	public enum SMTheme : byte
	{
		Default,
		Plain,
		Opaque,
		Oblique
	}
}
