/*
 * Shows or hides every child of this object, either by the player's distance when cullOnDistance
 * is positive or by the player entering and leaving a trigger; Start hides them first.
 */
using UnityEngine;

[System.Serializable]
public class Culling : MonoBehaviour {
	public Transform player;
	public float cullOnDistance;
	public bool cullByTrigger = true;
	
	public virtual void Start(){
		Cull(false);
	}
	
	public virtual void Update(){
		// A cullOnDistance of zero or less disables this check; when it is enabled, it overrides
		// trigger results every frame.
		if(cullOnDistance > 0)
		if(Vector3.Distance(transform.position,player.position) < cullOnDistance)
		   Cull(true);
		else
			Cull(false);
	}
	
	public virtual void OnTriggerEnter(Collider other){
		if(cullByTrigger && other.tag=="Player")
			Cull(true);
	}
	
	public virtual void OnTriggerExit(Collider other){
		if(cullByTrigger && other.tag=="Player")
			Cull(false);
	}
	
	public virtual void Cull(bool show){
		foreach (Transform child in transform){
			child.gameObject.SetActiveRecursively(show);
		}
	}
}
