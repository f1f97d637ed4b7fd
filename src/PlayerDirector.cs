using UnityEngine;
using System;

//Player Manager steruje akcjami w scenie, w zaleznosci od aktualnej konfiguracji obiektu na scenie
[Serializable]



//Checking the custom conditions for an action and if they are met, directing the character to perform the action...
//Smart way to dynamically create "mechanics" based on the custom conditions...
public class PlayerDirector : MonoBehaviour
{
    //please insert an object that has animation spec attached
    public GameObject animatedObject;
    //Game cursor instance
    public PlayerCursor gameCursor;

    //information about currently playing actions and previous one
    public Action currentAction; //what is active
    private Action previousAction; //the action that was active before the current one

	//number of seconds left to the end of animation and playing sound (if it's a finite action)
    private float timer = 0;

    /// <summary>
    /// An action starts only while PlayerController is enabled. It must also outrank the current
    /// action or find the timer at zero. When activationDistance is positive, the triggered object
    /// must be closer than that, and gameCursor.triggeredObject must then be set.
    /// </summary>
    public void ManageAction(Action action)
    {
        if (((PlayerController)(gameObject.GetComponent(typeof(PlayerController)))).enabled)
            if (action.actionPriority > currentAction.actionPriority || timer <= 0)
                if (action.activationDistance <= 0 || Vector3.Distance(gameCursor.triggeredObject.transform.position, transform.position) < action.activationDistance)
                {
                    //play animation
                    if (animatedObject.animation)
                        animatedObject.animation.CrossFade(action.animationClip.name);
                    else
                        Debug.Log("ERROR: There aren't animations attached to " + animatedObject.name);
					
                    //play sound of the action
                    if (audio && action.sound)//playing sound only once per action
                        if (!audio.isPlaying || audio.clip != action.sound)
                        {
                            // The clip restarts only if it is not already playing. This keeps
                            // Move, requested every frame, from retriggering its sound.
                            audio.clip = action.sound;
                            audio.Play();
                        }
					
                    //switch actions
                    previousAction = currentAction;
                    // previousAction is what Idle() checks to choose the post-attack animation.
                    currentAction = action;
                    //set timer to the desired length
                    timer = currentAction.actionDuration;

                    //Executing the actual method of the action
                    SendMessage(action.actionType.ToString(), SendMessageOptions.DontRequireReceiver);
                }
    }
	
    void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            // A non-looping clip that ends early clears the timer so any action can take over. A
            // looping clip is restarted.
            if (animatedObject.animation && !animatedObject.animation.isPlaying)
                if (currentAction.loopAnimation)
                    animatedObject.animation.CrossFade(currentAction.animationClip.name);
                else
                    timer = 0; 
        }
		
    }




    //for Talking the character looks at the game cursor
    public void Talk()
    {
        transform.LookAt(gameCursor.transform);
    }
	
    //after an attack the alternative idle animation is played, if assigned
    public void Idle()
    {
        if (previousAction.actionType == ActionTypes.Attack)
            if (currentAction.alternativeAnimationClip && animatedObject.animation)
                animatedObject.animation.CrossFade(currentAction.alternativeAnimationClip.name);
    }
	
    //customParameter = movement speed
    public void Move()
    {
        // Turning is skipped when the cursor's triggered object is the character itself.
        if (gameCursor.triggeredObject != gameObject)
            transform.LookAt(new Vector3(gameCursor.transform.position.x, gameObject.transform.position.y, gameCursor.transform.position.z));
        // customParameter is speed in units per second. For example, 4 at 20 frames per second
        // moves 0.2 units per frame.
        transform.Translate(Vector3.forward * Time.deltaTime * currentAction.customParameter);
    }
	
    public void Attack()
    {
        transform.LookAt(new Vector3(gameCursor.transform.position.x, gameObject.transform.position.y, gameCursor.transform.position.z));

    }
    public void PickUp()
    {
        transform.LookAt(new Vector3(gameCursor.transform.position.x, gameObject.transform.position.y, gameCursor.transform.position.z));
        // After retagging, the cursor reports "Untagged", so actions keyed to the old tag no
        // longer fire on this object.
        gameCursor.triggeredObject.tag = "Untagged";
        gameCursor.triggeredObject.SendMessage("Open", SendMessageOptions.DontRequireReceiver);
        gameCursor.triggeredObject.SendMessage("GatherPickup", gameObject, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// With PlayerController disabled, ManageAction refuses every later action.
    /// </summary>
    public void Die()
    {
        ((PlayerController)(gameObject.GetComponent(typeof(PlayerController)))).enabled = false;
    }
}
