/*
 * Debug helper that toggles a cheat mode with LeftControl, BackQuote and Space. While cheats are
 * on and BackQuote is held, each configured key sends its command's function name to this object
 * through SendMessage, with the command's integer parameter. Location commands step through
 * locationPositions, and OnGUI lists the bindings.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Cheater : MonoBehaviour {
	public bool cheatEnabled;
	public CheatCommands[] cheatCommands;
	public Transform[] locationPositions;
	
	private int currentLocationID;
	
	public virtual void GoToLocation(int id){
		gameObject.transform.position = locationPositions[id].position;
		// The position is copied so y can be raised 5 units above the chosen marker, because
		// Transform.position cannot be changed one field at a time.
		Vector3 tempPosition = gameObject.transform.position;
		tempPosition.y = tempPosition.y + 5;
		gameObject.transform.position = tempPosition;
	}
	
	/// <summary>
	/// dir is added to the index, which is then clamped to the array bounds. For example, index 0
	/// with dir -1 stays 0, so stepping never wraps around.
	/// </summary>
	public virtual void ChangeLocation(int dir){
		currentLocationID += dir;
		if(currentLocationID < 0)
			currentLocationID = 0;
		else if(currentLocationID >= locationPositions.Length)
			currentLocationID = locationPositions.Length-1;
		
		GoToLocation(currentLocationID);
	}
	
	public virtual void Update(){
		if(Input.anyKeyDown){
			if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.BackQuote) && Input.GetKeyDown(KeyCode.Space))
				cheatEnabled = !cheatEnabled;
			
			if(cheatEnabled)
				for(int i = 0;i < cheatCommands.Length;i++)
					if(Input.GetKey(KeyCode.BackQuote) && Input.GetKeyDown(cheatCommands[i].key))
						this.SendMessage(cheatCommands[i].callFunction, cheatCommands[i].parameterInt);
		}
	}
	
	public virtual void OnGUI(){
		if(cheatEnabled){
			GUI.Label(new Rect(0,130,400,20),"CHEATS ENABLED:");
			GUI.Label(new Rect(0,150,400,20),"Current Location ID = " + currentLocationID.ToString());
		
			for(int i = 0;i < cheatCommands.Length;i++)
				GUI.Label(new Rect(0,180 + (i * 20),400,20), cheatCommands[i].caption + ":  " + "~+" + cheatCommands[i].key.ToString());
		}
	}
}
