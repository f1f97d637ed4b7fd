/*
 * After delayShowing seconds, draws a right-aligned column of buttons, one per Promo entry, each
 * opening that entry's url when clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class Promo
{
    public string name;
    public Texture image;
    public string url;

    public Promo()
    {
        url = string.Empty;
    }

}

public class promo : MonoBehaviour {
    public Promo[] promos;
    public float delayShowing;
    public GUISkin guiSkin;

    private float showingTime;
    // Use this for initialization
    public virtual void Start() {
        showingTime = Time.time + delayShowing;
    }

    public virtual void OnGUI() {
        if (showingTime < Time.time)
        {
            if(guiSkin) GUI.skin = guiSkin;
            if(promos.Length>0) GUI.Label(new Rect(Screen.width-180,2,170,24), "TRY OTHER GAMES:");
            for (int i = 0; i < promos.Length; i++) {
                // Buttons are 92 pixels tall on a 100-pixel pitch, so entry 2 starts at y 230.
                if (GUI.Button(new Rect(Screen.width-175, 30+i * 100, 165, 92),new GUIContent(promos[i].name, promos[i].image))) Application.OpenURL(promos[i].url);
            }
        }
    }
}
