/*
 * Anchor choices: None is 0, followed by the four corners and the top and bottom middles.
 */
namespace HWRcomponent
{
	/// <summary>
	/// Align
	/// </summary>
	public enum Alignment
	{
		None,
		LeftTop,
		RightTop,
		LeftBot,
		RightBot,
		MiddleTop,
		MiddleBot
	}
}
