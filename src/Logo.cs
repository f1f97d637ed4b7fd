using UnityEngine;
using System.Collections;


[System.Serializable]

//Simple script changing alpha based on mouse position and ontrolling the overlay logo
public class Logo : MonoBehaviour
{


    Texture2D logo;
    Texture2D logo_a;
    bool loaded;
    bool logoExist;

    // Use this for initialization
    IEnumerator Start()
    {
        //moving overlaylogo out of the scene as default

        Vector3 position = transform.position;
        // Keeps the logo out of view until both images have loaded.
        position.x = -10;
        transform.position = position;

        // The path is relative, so it resolves against the working directory.
        string url = "file://fsdata\\logo_NA.png"; //picture logo_NA.png ( logo _ Non active) - standard logo
        logo = new Texture2D(209, 86);
        WWW www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(logo);

        //if there is no file - picture won't exist...
        if (www.error == null)
        {
            logoExist = true;
        }

		
        url = "file://fsdata\\logo_A.png"; //in active logo (_A)
        logo_a = new Texture2D(209, 86);
        www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(logo_a);


        //if there is no file, or it's no error, or standard logo is not loaded...
        if (www.error != null || logoExist == false)
        {
            // If either image fails to load, the object is disabled and the logo never appears.
            gameObject.active = false;
        }
        else
        {
            position = transform.position;
            // The logo is moved back into view only when both images have loaded.
            position.x = 1;
            transform.position = position;
        }
		
		
    }

    // Update is called once per frame
    void Update()
    {
        if (guiTexture.HitTest(Input.mousePosition)) //if mouse hovers above the Logo
        {
            guiTexture.texture = logo_a; //in active logo is drawn

            // GetButtonUp fires once on release, so one click starts one process.
            if (Input.GetButtonUp("Fire1"))//if LMB is clicked, the website shortcut is opened
            {

                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // website.url is a relative name and is looked up from the working directory.
                proc.StartInfo.FileName = "website.url";
                proc.StartInfo.Arguments = "../";
                proc.Start();
                proc.Dispose();
            }
        }
        else
            guiTexture.texture = logo;
    }

}
