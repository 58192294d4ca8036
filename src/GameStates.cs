/*
 * Bundles three IGameState references, one per game phase, into a value type.
 */
using UnityEngine;

public struct GameStates
{

	public IGameState initial;
	public IGameState actionPhase;
	public IGameState loading;

}
