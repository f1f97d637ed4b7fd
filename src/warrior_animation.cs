/*
 * Cuts the object's single animation clip into named sub-clips by fixed frame ranges and assigns
 * them to the player's actions by index. The order of PlayerController.actions must therefore
 * match: 0 idle with wait_battle as its alternative, 1 run, 2 attack, 3 and 4 talk, 5 die, 6 hit.
 */
using UnityEngine;

[System.Serializable]
public class warrior_animation : MonoBehaviour {
	public PlayerController player;
	
	public virtual void Start(){
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "idle", 0, 100,true);
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "wait_battle", 184, 234,true);
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "run", 138, 160,true);
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "attack", 567, 602,true);
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "talk", 353, 429,true);
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "charge",161,183,true);
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "hit",235,270,true);
		// Die leaves out the addLoopFrame argument, so no closing frame that copies the first
		// frame is appended.
		GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, "die", 430, 500);
		// player.actions must hold at least seven entries, or the assignments below fail with an
		// index error.
		player.actions[0].animationClip = GetComponent<Animation>().GetClip("idle");
		player.actions[0].alternativeAnimationClip = GetComponent<Animation>().GetClip("wait_battle");
		
		player.actions[1].animationClip = GetComponent<Animation>().GetClip("run");
		
		player.actions[2].animationClip = GetComponent<Animation>().GetClip("attack");
		
		player.actions[3].animationClip = GetComponent<Animation>().GetClip("talk");
		player.actions[4].animationClip = GetComponent<Animation>().GetClip("talk");
		player.actions[5].animationClip = GetComponent<Animation>().GetClip("die");
		player.actions[6].animationClip = GetComponent<Animation>().GetClip("hit");
	}
}
