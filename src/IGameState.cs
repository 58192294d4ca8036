/*
 * Declares a game state's lifecycle: index setup, enter, per-frame update and exit.
 */
using UnityEngine;

public interface IGameState
{


	void Initialize(int index);
	void OnEnter();

	void OnExit();

	void Update();
	
}
