using UnityEngine;
using System;

//tutaj w inspektorze ustalamy arraj actionow, ktory ma wymagany fieldsy np priority, duration, customparameter
[Serializable]
public class Action
{
	//Caption
    public String Caption;
	//type of action
    public ActionTypes actionType = ActionTypes.None;
	//priority which determine which animation should be played over other
    public int actionPriority =0;
	//duration of the action
    public float actionDuration;
	//animation played for the action
    public AnimationClip animationClip;
	//alternative idle animation
    public AnimationClip alternativeAnimationClip;
	//action sound that plays at start
    public AudioClip sound;
	//to control looping
    public Boolean loopAnimation = false;
	//name of the triggered object, usually at the world (pickUp, collectable, door etc.)
    public String triggeredObjectTag;
	//minimal distance to trigger object from gamecursor 
    public float activationDistance = 0;
	//custom parameter is used for different "mechanics" of an action, i.e. for a movement action the current speed of the character depends on this parameter
    public float customParameter = 0;
}



[Serializable]
			 //PlayerController.cs connects the mouse input with main actions which could be performed by a character.
public class PlayerController : MonoBehaviour
{
	//catching input - if assigned
	public InputManager inputManager;
	public Joystick joystick;
    public GUITexture attackButton;
	//game cursor on the game level
    public PlayerCursor gameCursor;
	//controlls the behaviours under a set of custom conditions in  game
    public PlayerDirector playerDirector;

    //array of actions - following actions are mandatory to set up:(Idle,Move,Attack) - depended by current animations 
    public Action[] actions;
	
    private Vector2 direction;       //Joystick movement
    private Vector3 directionFPS;    //FPS movement
    private bool inMove;             //when character moves true; when character is in Idle or plays animation - false;

    void Start()
    {
        playerDirector.gameCursor = gameCursor;
    }
    public Vector2 GetScreenPosition()// - current position of the game cursor on the screen
    {
        // Maps direction in [-1,1] to pixels, with (0,0) at the screen centre. For example, an 800
        // px wide screen with x = 0.5 gives 400 + 200 = 600.
        return new Vector2(Screen.width / 2 + direction.x * Screen.width / 2, Screen.height / 2 + direction.y * Screen.height / 2);
    }
    public Vector3 ScreenPositionToGameCursor()
    {
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		// The ground plane lies one unit below the player's pivot. This matches the height Update
		// forces on the cursor.
		Plane playerPlane = new Plane(Vector3.up, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z));
		
		float hitdist= 0.0f;
        // When the ray misses the plane, the world origin is returned and the cursor jumps there.
        if (playerPlane.Raycast(ray, out hitdist)) 
		{
            Vector3 targetPoint = ray.GetPoint(hitdist);
            return targetPoint;
        }
		else
			return new Vector3(0, 0, 0);

    }
    void Update()
    {
        //game is played with cursor - if LPM is pressed, game cursor is moved to mause position - character is moving...
 	

        //make sure that the gameCursor is on the ground, otherwise player stops moving at the "height" of the cursor!
       	Vector3 gameCursorPosition = gameCursor.gameObject.transform.position;
		// Keep this one-unit offset equal to the raycast plane, or the character stops short at
		// the cursor's height.
		float playerYPosition = this.gameObject.transform.position.y - 1;
		gameCursorPosition.y = playerYPosition;
		gameCursor.gameObject.transform.position = gameCursorPosition;
        
        // While the button is held, the cursor follows the mouse and the character walks until it
        // is within 1.5 units.
        if (Input.GetMouseButton(0))
        {
            //if LMB is pressed
            if (gameCursor)
                gameCursor.gameObject.transform.position = ScreenPositionToGameCursor();
            else
                Debug.Log("ERROR: please assign GameObject to 'gameCursor' property of " + inputManager.name);
            // 1.5 units is the arrival radius; inside it Idle is requested instead of Move.
            if (Vector3.Distance(gameCursor.transform.position, transform.position) <= 1.5f)
            {
                RequestActionByID(ActionTypes.Idle);
            }
            else
                RequestActionByID(ActionTypes.Move);
        }
        else if (Vector3.Distance(gameCursor.transform.position, transform.position) <= 1.5f)
        {
            // Idle goes to ManageAction first, so the tag action afterwards must outrank the
            // action then current or wait for its timer to run out.
            RequestActionByID(ActionTypes.Idle);
            if (gameCursor.triggeredObject)
                RequestActionByTag(gameCursor.GetTriggeredObjectTag());
            else
                RequestActionByID(ActionTypes.Idle);

        }
        else
            RequestActionByID(ActionTypes.Move); 

    }

	//requesting an action according to given ActionTypes
    public void RequestActionByID(ActionTypes actionID)
    {
        // Only the first action of a given type is ever used. If none matches, nothing is
        // requested.
        for (int i = 0; i < actions.Length; ++i)
            if (actions[i].actionType == actionID)
            {
                playerDirector.ManageAction(actions[i]);
                return;
            }
    }
    
	//requesting an action according to given triggeredObjectTag - needed by a gameCursor when enters triggerCollider
	public void RequestActionByTag(String triggeredObjectTag)
    {
        // "null" is what PlayerCursor returns when nothing is triggered, so an action tagged
        // "null" is never chosen.
        if (triggeredObjectTag != "null")
            for (int i = 0; i < actions.Length; ++i)
                if (actions[i].triggeredObjectTag == triggeredObjectTag)
                {
                    playerDirector.ManageAction(actions[i]);
                    return;
                }
    }


    //returning index of the found action (by ActionTypes) - if not found, returning 0;
    public int GetActionIndexByID(ActionTypes actionID)
    {
        for (int i = 0; i < actions.Length; ++i)
            if (actions[i].actionType == actionID)
                return i;
        // 0 is also a valid index, so a miss cannot be told apart from a match on the first
        // action.
        return 0;
    }
    //returning index of the found action (by Tag) - if not found, returning 0;
    public int GetActionIndexByTag(String triggeredObjectTag)
    {
        if (triggeredObjectTag != "null")
            for (int i = 0; i < actions.Length; ++i)
                if (actions[i].triggeredObjectTag == triggeredObjectTag)
                    return i;
        return 0;
    }
	
    //returning action (by ActionTypes) - if not found, returning null;
	public Action GetActionByID(ActionTypes actionID)
    {
        for (int i = 0; i < actions.Length; ++i)
            if (actions[i].actionType == actionID)
                return actions[i];
        // Returns null when nothing matches, and callers must check for it before use.
        return null;
    }
    
	//returning action (by Tag) - if not found, returning null;
	public Action GetActionByTag(String triggeredObjectTag)
    {
        if (triggeredObjectTag != "null")
            for (int i = 0; i < actions.Length; ++i)
                if (actions[i].triggeredObjectTag == triggeredObjectTag)
                    return actions[i];
        return null;
    }
}
