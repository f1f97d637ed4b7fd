/*
 * Fades a full-screen splash image in, holds it, fades it out and then loads scene index 1, after
 * starting the Heyzap SDK and prefetching a video ad. Start stretches the texture to the screen
 * and makes it transparent; Update then steps through states 0 fade-in, 1 hold, 2 fade-out and 3
 * load, each transition setting the deadline the next state waits on.
 */
using UnityEngine;

public class Splash : MonoBehaviour {
    private Texture2D splash1;
    private Texture2D splash2;
    public GUITexture splashTexture;
    public float appearanceTime = 1f;
    public float stayTime = 2f;
    private float appearanceAtTime;
    private float stayAtTime;
    private int state = -1;
    private bool splash1Exist =  false;
    private bool splash2Exist = false;

    // Use this for initialization
    public virtual void Start () {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.Fetch ();
        // Deadlines below are measured in Time.time, which only advances while timeScale is
        // nonzero.
        Time.timeScale = 1f;
        Rect inset = splashTexture.pixelInset;
        inset.width = Screen.width;
        inset.height = Screen.height;
        splashTexture.pixelInset = inset;
        Color color = splashTexture.color;
        color.a = 0;
        splashTexture.color = color;
        appearanceAtTime = Time.time + appearanceTime;
        state = 0;
    }
    
    // Update is called once per frame
    public virtual void Update () {
        if (Input.GetKeyDown(KeyCode.Return) && (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)))
            Screen.fullScreen = !Screen.fullScreen;
        if (state == 0) {
            if (Time.time > appearanceAtTime) {
                state = 1;
                stayAtTime = Time.time + stayTime;
            } else {
                Color color = splashTexture.color;
                // Alpha rises by the frame's elapsed seconds, so with appearanceTime 1 it goes
                // from 0 to about 1 over one second.
                color.a = color.a + Time.deltaTime;
                splashTexture.color = color;
            }
        }
        if (state == 1) {
            if (Time.time > stayAtTime) {
                state = 2;
                appearanceAtTime = Time.time + appearanceTime;
            }
        }
        if (state == 2) {
            if (Time.time > appearanceAtTime) state = 3;
            else {
                Color color = splashTexture.color;
                color.a = color.a - Time.deltaTime;
                splashTexture.color = color;
            }
        }
        if (state == 3) {
            Application.LoadLevel(1);
        }
    }
}
