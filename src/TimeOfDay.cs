/*
 * Enumerates two times of day, with Day as zero and Night as one.
 */
using UnityEngine;

public enum TimeOfDay
{

	Day = 00,
	Night = 01

}
