/*
 * Lists the screen anchor positions for a banner ad, starting at zero.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top = 0,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
	};
}
