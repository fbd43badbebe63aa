namespace GameSparks.Platforms
{
	/// <summary>
	/// Interface for a controlled timer
	/// </summary>
	public interface IControlledTimer : IGameSparksTimer
	{
		/// <summary>
		/// Updates the time value by the supplied value
		/// </summary>
		/// <param name="ticks">amount of time to adjust the timer value by</param>
		void Update(long ticks);
	}
}
