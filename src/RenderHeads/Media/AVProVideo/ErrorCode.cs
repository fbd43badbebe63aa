/*
 * Only two codes, None (0) and LoadFailed (100); other numbers have no name.
 */
namespace RenderHeads.Media.AVProVideo
{
	public enum ErrorCode
	{
		None				= 0,
		LoadFailed			= 100,
	};
}
