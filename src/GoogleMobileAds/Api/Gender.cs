/*
 * Enumerates gender values, with Unknown as the zero default.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown = 0,
		Male,
		Female
	}
}
