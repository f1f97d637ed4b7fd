using UnityEngine;

[System.Serializable]
public class PoolManager : MonoBehaviour {
	//inactive objects waiting to be used, i.e. enemies or effects
	public GameObject[] Pool;
	
	/// <summary>
	/// Activates and returns the first inactive object of that name; null when all are in use.
	/// </summary>
	public virtual GameObject GetObjectByName(string objectName){
		for(int i = 0;i < Pool.Length;i++)
			if(!Pool[i].active && Pool[i].name == objectName){
				Pool[i].SetActiveRecursively(true);
				return Pool[i];
			}
		return null;
	}
}
