/*
 * How stereo frames share one image: not packed, top and bottom halves, or left and right halves,
 * values 0 to 2.
 */
namespace RenderHeads.Media.AVProVideo
{
	public enum StereoPacking
	{
		None				= 0,
		TopBottom			= 1,
		LeftRight			= 2,
	};
}
