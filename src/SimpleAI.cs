using UnityEngine;

[System.Serializable]
public class SimpleAI : MonoBehaviour {
	//actions whose animations CustomAnimation binds
	public AI_Action AttackFX;
	public AI_Action MoveFX;
	public AI_Action DieFX;
	public AI_Action HitFX;
}
