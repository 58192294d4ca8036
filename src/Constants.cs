/*
 * Holds shared scene names, a tag, and the level and play counts as compile-time constants.
 */
using UnityEngine;

public static class Constants 
{

	public const string TAG_LOADING = "LOADING";
	public const string LEVEL_LOADING = "Loading";
	public const string LEVEL_PREFIX = "Level";
	public const string LEVEL_MAIN_MENU = "MainMenu";
	public const int LEVEL_COUNT = 20;
	public const int PLAY_COUNT = 4;


}
