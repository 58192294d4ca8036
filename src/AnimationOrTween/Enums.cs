/*
 * Defines option sets for triggering and running animations or tweens; Direction and
 * DisableCondition give their reverse case -1, with the next members counting up to 0 and 1.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
	
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward,
	}
	
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
	
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
}
