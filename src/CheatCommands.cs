using UnityEngine;

[System.Serializable]
public class CheatCommands {
	public string caption;
	//pressed together with backquote
	public KeyCode key;
	//method sent to the object, with parameterInt
	public string callFunction;
	public int parameterInt;
}
