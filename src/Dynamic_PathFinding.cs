/*
 * Turns this object toward a target each time PathFinding is called; it only rotates and never
 * moves the object. With a clear line it faces the target. When the line is blocked, it turns away
 * from obstacles ahead, then turns back once the side ray is clear, and it leaves collision mode
 * after timeToUncollideState. The turning direction flips from time to time while the line stays
 * blocked.
 */
using UnityEngine;

[System.Serializable]
public class Dynamic_PathFinding : MonoBehaviour {
	public float timeToUncollideState = 1;
	public float timeToDirectionChange = 10;
	public float rotationSpeed = 90;
	public float sensDistance = 3;
	
	private bool inCollision;
	private bool frontCollision;
	private bool sideCollision;
	
	private bool noObstacles;
	private int dir = 1;
	
	private float exTime;
	private float exMaxTime;
	
	private Vector3 startPatrolPosition;
	
	public virtual void Start(){
		// The integer form of Random.Range excludes its upper bound, so this gives -1 or 0; the
		// next line maps 0 to 1, so dir is always -1 or 1.
		dir = Random.Range(-1,1);
		if(dir == 0) dir = 1;
		exMaxTime = Time.time + timeToDirectionChange;
	}
	
	public virtual void PathFinding(GameObject target){
		if(Physics.Linecast(transform.position, target.transform.position)){
			noObstacles = false;
			RaycastHit hit = new RaycastHit();	
			
			if(inCollision == false)
				transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));
			
			// A hit within sensDistance ahead turns the object by rotationSpeed degrees per second
			// in direction dir. It also enters collision mode, which stops it from re-aiming at
			// the target.
			if(Physics.Raycast(transform.position, transform.forward, out hit, sensDistance)){
				frontCollision = true;
				inCollision = true;
				transform.Rotate(Vector3.up * dir * rotationSpeed * Time.deltaTime);
			}
			else
				frontCollision = false;
			
			if(!frontCollision && inCollision)
				if(Physics.Raycast(transform.position, -dir*transform.right, out hit, sensDistance)){
					sideCollision = true;
					exTime = Time.time + timeToUncollideState;
				}
				else{
					transform.Rotate(Vector3.up * -dir * rotationSpeed * Time.deltaTime);
					sideCollision = false;
					
					if(!sideCollision && Time.time > exTime)
						inCollision = false;
				}
		}
		else{
			transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));
			noObstacles = true;
		}
		
		// After a flip, the next one waits twice timeToDirectionChange; with the default of 10,
		// the first flip comes after 10 seconds and later ones after 20.
		if(Time.time > exMaxTime && !noObstacles){
			dir = -dir;	
			exMaxTime = Time.time + (timeToDirectionChange * 2);
		}
	}
}
