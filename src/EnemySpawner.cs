/*
 * Spawns pooled enemies in timed waves, where each wave sets a spawn interval and a duration.
 * Every interval, Update takes the wave's named enemy from the pool and places it near the
 * spawner. When a wave's time runs out the next wave starts, looping back to the first after the
 * last.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpawner : MonoBehaviour {
	public PoolManager pool;
	public Wave[] waves;
	public Vector3 randomizePosition;
	
	private Vector3 positionShift;
	private bool isEmpty;
	private float timer;
	private float startEmitOnTime;
	private int currentWave;
	private float endCurrentWaveTime;
	
	/// <summary>
	/// Needs at least one wave. Timing restarts from currentWave, which keeps its value when the
	/// spawner is disabled and enabled again.
	/// </summary>
	public virtual void OnEnable(){		
		endCurrentWaveTime = Time.time + waves[currentWave].waveDuration;		
		ChangeTimer(waves[currentWave].timeBetweenSpawns);
	}
	
	public virtual void Update(){
		if(startEmitOnTime < Time.time){
			EmittPickups();
			startEmitOnTime = Time.time + timer;
		}
		
		if(Time.time > endCurrentWaveTime){
			if(currentWave < waves.Length - 1)
				currentWave++;
			else
				currentWave = 0;
			
			endCurrentWaveTime = Time.time + waves[currentWave].waveDuration;
			ChangeTimer(waves[currentWave].timeBetweenSpawns);
		}
	}
	
	public virtual void EmittPickups(){
		GameObject currentPickup = null;
		if(!isEmpty)
			if(waves[currentWave].enemyName != enemyNames.NONE){
				currentPickup = pool.GetObjectByName(waves[currentWave].enemyName.ToString());
				if(currentPickup){
					Vector3 tempPosition = currentPickup.transform.position;
					// Each axis uses its own random unit-sphere point scaled by randomizePosition,
					// so a value such as (2,0,2) spreads enemies only across the horizontal plane.
					tempPosition.x = transform.position.x + positionShift.x + Random.onUnitSphere.x * randomizePosition.x;
					tempPosition.y = transform.position.y + positionShift.y + Random.onUnitSphere.y * randomizePosition.y;
					tempPosition.z = transform.position.z + positionShift.z + Random.onUnitSphere.z * randomizePosition.z;
					currentPickup.transform.position = tempPosition;
				}
			}
		
		if(pool.Pool.Length > 0) isEmpty = false;
	}
	
	/// <summary>
	/// Resetting startEmitOnTime here delays the first spawn of each wave by one full interval.
	/// </summary>
	public virtual void ChangeTimer(float newValue){
		timer = newValue;
		startEmitOnTime = Time.time + timer;
	}
}
