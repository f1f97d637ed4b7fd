using UnityEngine;

[System.Serializable]
public class AI_Controller : MonoBehaviour {
	public float life;
	public AI_Action currentAction;
	public AI_Action[] actions;
	
	//number of seconds left to the end of the current action
	private float timer = 0;
	
	public virtual void Update(){
		if(timer > 0)
			timer -= Time.deltaTime;
	}
	
	//returning the first action of the given type - if not found, returning null;
	public virtual AI_Action GetActionByID(AI_ActionTypes actionID){
		for(int i = 0;i < actions.Length;i++)
			if(actions[i].actionType == actionID)
				return actions[i];
		return null;
	}
	
	/// <summary>
	/// Same rule as PlayerDirector.ManageAction: the action must outrank the current one or find
	/// the timer at zero.
	/// </summary>
	public virtual void ManageAction(AI_Action action){
		if(action.actionPriority > currentAction.actionPriority || timer <= 0){
			animation.CrossFade(action.animationClip.name);
			currentAction = action;
			timer = currentAction.actionDuration;
		}
	}
}
