/*
 * Platform ids with fixed values. Count, 7, equals the number of platforms before it (0 to 6).
 * Unknown stands apart at 100, outside that range.
 */
namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// Current supported platforms
	/// NOTE: If you update this enum then be sure to update the player scripts (.cpp/.mm/.cs)
	/// </summary>
	public enum Platform
	{
		Windows				= 0,
		MacOSX				= 1,
		iOS					= 2,
		tvOS				= 3,
		Android				= 4,
		WindowsPhone		= 5,
		WindowsUWP			= 6,
		Count				= 7,
		Unknown				= 100,
	};
}
