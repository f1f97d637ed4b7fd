/*
 * Previews one pickup at a time with its own camera. Start hides all pickups and the camera, Show
 * swaps the last shown pickup for the requested one, and any key press hides the current pickup
 * and the camera again.
 */
using UnityEngine;

[System.Serializable]
public class DemonstratePickup : MonoBehaviour {
	public GameObject[] pickups;
	public GUISkin guiSkin;
	public GameObject customCamera;
	
	private int lastPickupID;

	public virtual void Start(){
		for(int i = 0;i < pickups.Length;i++)
			pickups[i].SetActiveRecursively(false);
		
		customCamera.SetActiveRecursively(false);
	}
	
	public virtual void Update(){
		if(Input.anyKeyDown){
			pickups[lastPickupID].SetActiveRecursively(false);
			customCamera.SetActiveRecursively(false);
		}
	}
	
	public virtual void Show(int pickupID){
		pickups[lastPickupID].SetActiveRecursively(false);
		customCamera.SetActiveRecursively(false);
		
		// Only the last ID is kept, so the hiding in both Update and Show depends on it pointing
		// at the visible pickup.
		lastPickupID = pickupID;
		customCamera.SetActiveRecursively(true);
		pickups[pickupID].SetActiveRecursively(true);
	}
}
