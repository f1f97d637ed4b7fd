using UnityEngine;

[System.Serializable]
public class Wave {
	//enemy taken from the pool during this wave
	public enemyNames enemyName;
	public float waveDuration;
	public float timeBetweenSpawns;
}
