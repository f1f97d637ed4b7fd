using UnityEngine;
using System;

[Serializable]

public class Splash_Localization : MonoBehaviour
{
    /// <summary>
    /// The intro uses strings 0 and 1, the outro strings 2 and 3. Each language therefore needs at
    /// least four entries.
    /// </summary>
    public bool isIntro = true;
    public TextAsset textFile;
    //intro and outro are in the same script, so we will recognize them by boolean isIntro. The behaviour is the same, only text is changed
    public LanguageType[] languages;
    private int currentLanguage = 0;

	//two text strings from the splash scene
	public GUIText string1;
    public GUIText string2;
	
    // Use this for initialization
    void Start()
    {
        ParseTextFile();
        if (PlayerPrefs.HasKey("LI_CurrentLanguage"))
            currentLanguage = PlayerPrefs.GetInt("LI_CurrentLanguage");
        // With language 0, the GUIText objects keep the text set in the scene.
        if (currentLanguage > 0)
            ChangeTexts();
    }

    public void ChangeTexts()
    {
        if (isIntro)
        {
            string1.text = languages[currentLanguage].strings[0];
            string2.text = languages[currentLanguage].strings[1];
        }
        else
        {
            string1.text = languages[currentLanguage].strings[2];
            string2.text = languages[currentLanguage].strings[3];
        }
    }

    /// <summary>
    /// Same grouped layout as the other localization files: one line per language, then a separator
    /// line that is dropped.
    /// </summary>
    public void ParseTextFile()
    {
        //splitting a text file into the lines
        String[] tempStringArray = textFile.text.Split('\n');
        int tabPosition = 0;
        int linePosition = 0;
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
                tabPosition = 0;
                linePosition++;
            }
        }
    }

}
