/*
 * Draws a custom cursor as a 48x48 GUI window that follows the mouse and hides the system cursor.
 * If the saved CustomCursor preference is below 1, the default texture is cleared and the system
 * cursor is used instead. The active texture is drawn while PlayerCursor reports a triggered
 * object.
 */
using UnityEngine;

[System.Serializable]
public class Cursor : MonoBehaviour {
	public Texture cursorDefault;
	public Texture cursorActive;
	public PlayerCursor gameCursor;
	public GUISkin skin;
	
	public virtual void Start(){
		if(PlayerPrefs.HasKey("CustomCursor")){
			int tempShowCursor = PlayerPrefs.GetInt("CustomCursor");
			if(tempShowCursor < 1) cursorDefault = null;
		}
		
		if(cursorDefault != null)
			Screen.showCursor = false;
		else
			Screen.showCursor = true;
	}
	
	public virtual void OnGUI(){
		if(cursorDefault != null){
			if(skin)
				GUI.skin = skin;
			
			// The y value is flipped because Input.mousePosition counts from the bottom of the
			// screen, while GUI rects count from the top.
			GUI.Window(100,new Rect(Input.mousePosition.x + 1,Screen.height - Input.mousePosition.y + 1,48,48),CursorWindowFunction,string.Empty);
			GUI.BringWindowToFront(100);
		}
	}
	
	public virtual void CursorWindowFunction(int windowID){
		if(gameCursor && cursorActive)
		if(!gameCursor.triggeredObject)
			GUI.DrawTexture(new Rect(0,0,48,48), cursorDefault);
		else
			GUI.DrawTexture(new Rect(0,0,48,48), cursorActive);
		else
			GUI.DrawTexture(new Rect(0,0,48,48), cursorDefault);
	}
}
