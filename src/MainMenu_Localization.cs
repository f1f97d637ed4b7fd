using UnityEngine;
using System;

[Serializable]
public class LanguageType
{
    public string name;
    public Texture icon;
    /// <summary>
    /// Filled by ParseTextFile, where entry i is the i-th text group for this language.
    /// </summary>
    public string[] strings;
}

[Serializable]
public class MainMenu_Localization : MonoBehaviour
{
    public TextAsset textFile;
    public LanguageType[] languages;
    /// <summary>
    /// Index into languages. With 0, Start leaves the captions already set in the scene.
    /// </summary>
    private int currentLanguage = 0;
    public MenuWindow confirmationDialog;
    public MenuWindow credits;
    public MenuWindow help;
    public MenuWindow mainMenu;
    public MenuWindow options;
    
    void Start()
    {
		
        ParseTextFile();//parses textFile
		
        // The "LI_CurrentLanguage" key is shared with the level and splash scripts, so the choice
        // made here carries over to them.
        if (PlayerPrefs.HasKey("LI_CurrentLanguage"))//gets language prefference from registry if exists
            currentLanguage = PlayerPrefs.GetInt("LI_CurrentLanguage");

        //if we have previously exported any changed language, we should overwrite current values in the scene with those from the file
        //that means language wont change to default after exit the game

        if (currentLanguage > 0)
            ChangeTexts();
    }
    void OnGUI()
    {
        //drawing buttons in right-bottom corner
        for (int i = 0; i < languages.Length; ++i)
        {
            //if there is an icon assigned, we will draw icon, otherwise we will draw a button with name of the language
            if (languages[i].icon)
            {
                // Buttons are 60 px squares placed from the bottom-right corner. With 3 languages
                // on an 800 px wide screen, they start at x = 620, 680 and 740.
                if (GUI.Button(new Rect(Screen.width - languages.Length * 60 + i * 60, Screen.height - 60, 60, 60), languages[i].icon))
                {
                    ChangeLanguage(i);
                    // break skips drawing the remaining buttons for this GUI pass once the
                    // language has changed.
                    break;
                }
            }
            else
            {
                if (GUI.Button(new Rect(Screen.width - languages.Length * 60 + i * 60, Screen.height - 60, 60, 60), languages[i].name))
                {
                    ChangeLanguage(i);
                    break;
                }
            }
        }
    }
	//when player changes language, change the text (calls a function)
    public void ChangeLanguage(int newLanguageID)
    {
        currentLanguage = newLanguageID;
        // Stored at once, so the choice survives a restart.
        PlayerPrefs.SetInt("LI_CurrentLanguage", newLanguageID);
        ChangeTexts();
    }

    //change texts accordingly to currently defined language. It would not be really efficient, but the scene is really small
    public void ChangeTexts()
    {
        // Each language needs at least 30 strings (indices 0 to 29), and each window needs at
        // least as many elements as are indexed below.
        mainMenu.caption = languages[currentLanguage].strings[0];
		
        mainMenu.Elements[0].caption = languages[currentLanguage].strings[1]; //opcje
        mainMenu.Elements[1].caption = languages[currentLanguage].strings[2];
        mainMenu.Elements[2].caption = languages[currentLanguage].strings[14]; //pomoc
        mainMenu.Elements[3].caption = languages[currentLanguage].strings[21];//credits
        mainMenu.Elements[4].caption = languages[currentLanguage].strings[26]; //exit


        options.caption = languages[currentLanguage].strings[1]; //OPCJE
        options.Elements[0].caption = languages[currentLanguage].strings[3]; //GFX
        options.Elements[1].caption = languages[currentLanguage].strings[4]; //GFX
        options.Elements[2].caption = languages[currentLanguage].strings[5]; //GFX
        options.Elements[3].caption = languages[currentLanguage].strings[9]; //audio
        options.Elements[4].caption = languages[currentLanguage].strings[10];//audio
        options.Elements[5].caption = languages[currentLanguage].strings[10];//audio
        options.Elements[6].caption = languages[currentLanguage].strings[11];//jezyk
        options.Elements[7].caption = languages[currentLanguage].strings[12];//resolution
        options.Elements[8].caption = languages[currentLanguage].strings[25]; //menu
        options.Elements[9].caption = languages[currentLanguage].strings[6];//fullscreen
        options.Elements[10].caption = languages[currentLanguage].strings[7];//anisotrophic
        options.Elements[11].caption = languages[currentLanguage].strings[8];//multisampling
        options.Elements[12].caption = languages[currentLanguage].strings[13];
		
        help.caption = languages[currentLanguage].strings[14]; //pomoc
        help.Elements[0].caption = languages[currentLanguage].strings[15]; //sterowanie
        help.Elements[1].caption = languages[currentLanguage].strings[16];//klawiatura
        help.Elements[2].caption = languages[currentLanguage].strings[17];//joystick
        help.Elements[3].caption = languages[currentLanguage].strings[18];//wii
        help.Elements[4].caption = languages[currentLanguage].strings[19];
        help.Elements[5].caption = languages[currentLanguage].strings[20];
        help.Elements[6].caption = languages[currentLanguage].strings[25];
		
        credits.caption = languages[currentLanguage].strings[21]; //CREDITS
        credits.Elements[0].caption = languages[currentLanguage].strings[22];//credits
        // Credits elements 1 and 3 are not set here and keep their scene text.
        credits.Elements[2].caption = languages[currentLanguage].strings[23];//www
        credits.Elements[4].caption = languages[currentLanguage].strings[24];//dedicated
        credits.Elements[5].caption = languages[currentLanguage].strings[25];//powrot do menu
		
        confirmationDialog.caption = languages[currentLanguage].strings[26];
        confirmationDialog.Elements[0].caption = languages[currentLanguage].strings[27];
        confirmationDialog.Elements[1].caption = languages[currentLanguage].strings[28];
        confirmationDialog.Elements[2].caption = languages[currentLanguage].strings[29];
		
    }
    public void ParseTextFile()
    {
        //splitting a text file into the lines
        String[] tempStringArray = textFile.text.Split('\n');
        int tabPosition = 0;
        int linePosition = 0;

        Debug.Log(tempStringArray.Length);
        Debug.Log(languages.Length);
		
        //array for languages - each will have same size as a number of text lines inside a text file divided by amount of languages
        for (int i = 0; i < languages.Length; ++i)
            languages[i].strings = new string[tempStringArray.Length / languages.Length];

        //adding single lines to the correct languages
        foreach (String line in tempStringArray)
        {
            //first you will pass the string to the first language array, then second etc...
            if (tabPosition < languages.Length)
            {
                //I do not trim or do any kind of control of those strings
                languages[tabPosition].strings[linePosition] = line;
                tabPosition++;
            }
            //after this you move to the next tab
            else
            {
                // This is the extra line closing each group; it is discarded.
                tabPosition = 0;
                linePosition++;
            }
        }
    }

}
