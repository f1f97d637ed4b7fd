/*
 * Declares two serializable lists of action kinds, one for AI agents and one for general
 * characters.
 */
using UnityEngine;

[System.Serializable]
public enum AI_ActionTypes
{
	None,Idle,Seek,Move,Attack,RunAway,Patrol,Heal,Die,Follow,Hit
}

[System.Serializable]
public enum ActionTypes
{
	None, Idle, Move, Attack, Talk, PickUp, Die, Hit
}
