/*
 * Names the five movement states a character can be in.
 */
using System;
using UnityEngine;

[Serializable]
public enum CharacterStates
{
	Idle,
	Walking,
	Trotting,
	Running,
	Jumping
}
