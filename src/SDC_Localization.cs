using UnityEngine;
using System;

[Serializable]
public class SDC_Localization : MonoBehaviour
{
    public bool isIntro = true;
    public TextAsset textFile;
    public LanguageType[] languages;
    private int currentLanguage = 0;
    public Monolog monolog;
    public MenuWindow pauseMenu;
    public PlayerParameters playerParameters;
	
    void Start()
    {
        ParseTextFile();
        // Same key as the main menu, so the language chosen there applies here.
        if (PlayerPrefs.HasKey("LI_CurrentLanguage"))//!!! tak samo jest w menu...
            currentLanguage = PlayerPrefs.GetInt("LI_CurrentLanguage");
        // This runs for language 0 as well, so the scene texts are always replaced from the file.
        if (currentLanguage >= 0)
            ChangeTexts();
    }
    public void ChangeTexts()
    {
        // Each language needs at least 26 strings. The monolog needs at least 17 phrases and the
        // pause menu at least 3 elements.
        monolog.phrases[0] = languages[currentLanguage].strings[0];
        monolog.phrases[1] = languages[currentLanguage].strings[1];
        monolog.phrases[2] = languages[currentLanguage].strings[2];
        monolog.phrases[3] = languages[currentLanguage].strings[3];
        monolog.phrases[4] = languages[currentLanguage].strings[4];
        monolog.phrases[5] = languages[currentLanguage].strings[5];
        monolog.phrases[6] = languages[currentLanguage].strings[6];
        monolog.phrases[7] = languages[currentLanguage].strings[7];
        monolog.phrases[8] = languages[currentLanguage].strings[8];
        monolog.phrases[9] = languages[currentLanguage].strings[9];
        monolog.phrases[10] = languages[currentLanguage].strings[10];
        monolog.phrases[11] = languages[currentLanguage].strings[11];
        monolog.phrases[12] = languages[currentLanguage].strings[12];
        monolog.phrases[13] = languages[currentLanguage].strings[13];
        monolog.phrases[14] = languages[currentLanguage].strings[14];
        monolog.phrases[15] = languages[currentLanguage].strings[15];
        monolog.phrases[16] = languages[currentLanguage].strings[16];

		
        pauseMenu.caption = languages[currentLanguage].strings[17];
        pauseMenu.Elements[0].caption = languages[currentLanguage].strings[18];
        pauseMenu.Elements[1].caption = languages[currentLanguage].strings[19];
        pauseMenu.Elements[2].caption = languages[currentLanguage].strings[20];
		
        playerParameters.deadText = languages[currentLanguage].strings[23];
        playerParameters.resurect1Text = languages[currentLanguage].strings[24];
        playerParameters.resurect2Text = languages[currentLanguage].strings[25];
        playerParameters.resurrectButtonText = languages[currentLanguage].strings[21];
		// String 20 fills both the third pause menu element and the menu button, so editing it
		// changes both.
		playerParameters.menuButtonText = languages[currentLanguage].strings[20];
		playerParameters.tryAgainButtonText = languages[currentLanguage].strings[22];
    }

    /// <summary>
    /// Same layout as the main menu file: each group holds one line per language, followed by a
    /// dropped separator line. Trailing slots stay null.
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
