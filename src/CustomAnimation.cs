/*
 * Splits the object's single animation clip into named sub-clips, using the frame ranges in
 * animPrefs, and sets each sub-clip's speed. The clips named attack, run, die and hit are then
 * handed to the matching effects of the SimpleAI.
 */
using UnityEngine;

[System.Serializable]
public class animationPref {
	public string name;
	public Vector2 frames;
	public bool addLoopFrame = true;
	public float speed = 1;
}

[System.Serializable]
public class CustomAnimation : MonoBehaviour {
	public SimpleAI ai;
	public animationPref[] animPrefs;

	public virtual void Start(){
		for(int i = 0;i < animPrefs.Length;i++){
			GetComponent<Animation>().AddClip(GetComponent<Animation>().clip, animPrefs[i].name, (int)animPrefs[i].frames.x , (int)animPrefs[i].frames.y, animPrefs[i].addLoopFrame);
			GetComponent<Animation>()[animPrefs[i].name].speed = animPrefs[i].speed;
		}
		
		// These four names must appear in animPrefs; otherwise GetClip finds no clip to assign.
		ai.AttackFX.animationClip = GetComponent<Animation>().GetClip("attack");
		ai.MoveFX.animationClip = GetComponent<Animation>().GetClip("run");
		ai.DieFX.animationClip = GetComponent<Animation>().GetClip("die");
		ai.HitFX.animationClip = GetComponent<Animation>().GetClip("hit");
	}
}
