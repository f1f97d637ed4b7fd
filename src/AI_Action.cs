using UnityEngine;

//one action of an AI, set up in the inspector like the player's actions
[System.Serializable]
public class AI_Action {
	public AI_ActionTypes actionType = AI_ActionTypes.None;
	//priority which determine which animation should be played over other
	public int actionPriority = 0;
	//duration of the action
	public float actionDuration;
	//animation played for the action
	public AnimationClip animationClip;
}
