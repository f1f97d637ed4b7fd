/*
 * Ties an enemy's effects to the AI_Controller on the same object: the weapon trail shows only
 * during attack actions, damage shows blood and starts the hit action, and destruction moves a
 * pooled death effect here.
 */
using UnityEngine;

[System.Serializable]
public class AIParameters : MonoBehaviour {
	public GameObject bloodParticles;
	public GameObject weaponTrail;
	public PoolManager FX_Pool;
	public string tagDeathFX;
	private AI_Controller aiController;
	
	public virtual void Start(){
		if(!aiController) aiController = (AI_Controller) gameObject.GetComponent(typeof(AI_Controller));
	}
	
	public virtual void Update(){
		if(weaponTrail)
			if(aiController.currentAction.actionType == AI_ActionTypes.Attack) weaponTrail.active = true; else weaponTrail.active = false;
	}
	
	public virtual void OnDestroy(){
		if(FX_Pool){
			GameObject tempFX = FX_Pool.GetObjectByName(tagDeathFX);
			if(tempFX) tempFX.transform.position = transform.position;
		}
	}
	
	public virtual void ApplyDamage(float amount){
		// Damage at zero life or below is ignored, so a dying enemy does not restart the hit
		// action.
		if(aiController.life>0){
			bloodParticles.active = true;
			aiController.ManageAction(aiController.GetActionByID(AI_ActionTypes.Hit));
		}
	}
}
