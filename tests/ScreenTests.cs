/*
 * Checks the menus, localization, splash, ad counting, promo buttons and logo by building each
 * screen from components and running frames. Localizers read test text files from the output
 * folder through Text and apply the language stored under LI_CurrentLanguage. Clicks go through
 * ClickGUI in GUI coordinates. Some tests reset the engine partway to stand for a new scene or
 * launch, while stored PlayerPrefs and static fields carry over.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
    /// <summary>
    /// Index 0 is EN and 1 is PL, the numbers stored under LI_CurrentLanguage.
    /// </summary>
    static LanguageType[] EnglishPolish() => new[] { new LanguageType { name = "EN" }, new LanguageType { name = "PL" } };

    static MenuWindow Window(string caption, int elements)
    {
        MenuWindow window = new GameObject(caption).AddComponent<MenuWindow>();
        window.caption = caption;
        // Placeholder captions such as "Options 3" show which ones the text file left unchanged.
        window.Elements = Enumerable.Range(0, elements).Select(i => new MenuElement { caption = caption + " " + i }).ToArray();
        return window;
    }

    static MainMenu_Localization MainMenu()
    {
        MainMenu_Localization menu = new GameObject("Menu").AddComponent<MainMenu_Localization>();
        menu.textFile = Text("MainMenu_Localization.txt");
        menu.languages = EnglishPolish();
        menu.mainMenu = Window("Main", 5);
        menu.options = Window("Options", 13);
        menu.help = Window("Help", 7);
        menu.credits = Window("Credits", 6);
        menu.confirmationDialog = Window("Quit", 3);
        return menu;
    }

    [Fact]
    public void MainMenu_LanguageButtonSetsAndStoresTheCaptions()
    {
        MainMenu_Localization menu = MainMenu();
        Frames(1);
        // No stored language, so start leaves the placeholders; the two 60-pixel buttons sit side
        // by side from x = 680.
        Assert.Equal("Main", menu.mainMenu.caption);
        Assert.Equal(new[] { ("EN", new Rect(680, 540, 60, 60)), ("PL", new Rect(740, 540, 60, 60)) },
            GUI.drawn.Where(d => d.kind == "Button").Select(d => (d.text, d.rect)));

        // (770, 570) falls inside the PL button, 740–800 by 540–600: it stores 1 and applies
        // Polish.
        ClickGUI(770, 570);
        Assert.Equal(1, PlayerPrefs.GetInt("LI_CurrentLanguage"));
        Assert.Equal("MENU GŁÓWNE", menu.mainMenu.caption);
        Assert.Equal("WYJŚCIE", menu.mainMenu.Elements[4].caption);
        Assert.Equal("GRAFIKA: NISKA", menu.options.Elements[0].caption);
        Assert.Equal("KLAWIATURA I MYSZ", menu.help.Elements[1].caption);
        Assert.Equal("Credits 1", menu.credits.Elements[1].caption);
        Assert.Equal("NIE", menu.confirmationDialog.Elements[2].caption);

        // (710, 570) lands on EN and brings the English captions back.
        ClickGUI(710, 570);
        Assert.Equal("MAIN MENU", menu.mainMenu.caption);
        Assert.Equal("Do you really want to quit?", menu.confirmationDialog.Elements[0].caption);
    }

    [Fact]
    public void MainMenu_AppliesAStoredLanguageAtStart()
    {
        PlayerPrefs.SetInt("LI_CurrentLanguage", 1);
        MainMenu_Localization menu = MainMenu();
        Frames(1);
        Assert.Equal("POMOC", menu.help.caption);
    }

    [Fact]
    public void LevelLocalization_SetsMonologPauseAndDeathTexts_Language0Too()
    {
        foreach ((int language, string phrase, string dead) in new[] { (0, "Where am I?", "YOU ARE DEAD"), (1, "Gdzie ja jestem?", "ZGINĄŁEŚ") })
        {
            // Each pass needs its own fresh scene; the stored language is set after the reset.
            Engine.Reset();
            PlayerPrefs.SetInt("LI_CurrentLanguage", language);
            SDC_Localization level = new GameObject("Level").AddComponent<SDC_Localization>();
            level.textFile = Text("SDC_Localization.txt");
            level.languages = EnglishPolish();
            level.monolog = new GameObject("Player").AddComponent<Monolog>();
            // 17 slots, and the last must be filled.
            level.monolog.phrases = new string[17];
            level.pauseMenu = Window("Pause", 3);
            level.playerParameters = level.monolog.gameObject.AddComponent<PlayerParameters>();
            Frames(1);

            Assert.Equal(phrase, level.monolog.phrases[0]);
            Assert.NotNull(level.monolog.phrases[16]);
            Assert.Equal(dead, level.playerParameters.deadText);
            // The death screen's button text is taken from the pause menu's third element.
            Assert.Equal(level.pauseMenu.Elements[2].caption, level.playerParameters.menuButtonText);
        }
    }

    [Fact]
    public void SplashLocalization_IntroOrOutroTexts_Language0KeepsTheScene()
    {
        // Language 0 leaves the first text as it was, while language 1 fills in the intro or outro
        // text.
        foreach ((int language, bool intro, string first) in new[] { (1, true, "Głęboko pod starą wioską obudziły się jaskinie."), (1, false, "W jaskiniach znów panuje cisza."), (0, true, "scene") })
        {
            Engine.Reset();
            PlayerPrefs.SetInt("LI_CurrentLanguage", language);
            Splash_Localization splash = new GameObject("Splash").AddComponent<Splash_Localization>();
            splash.isIntro = intro;
            splash.textFile = Text("Splash_Localization.txt");
            splash.languages = EnglishPolish();
            splash.string1 = new GameObject("Text 1").AddComponent<GUIText>();
            splash.string1.text = "scene";
            splash.string2 = new GameObject("Text 2").AddComponent<GUIText>();
            Frames(1);
            Assert.Equal(first, splash.string1.text);
        }
    }

    [Fact]
    public void Splash_StartsAdsFadesInHoldsFadesOutAndLoadsLevel1()
    {
        Splash splash = new GameObject("Splash").AddComponent<Splash>();
        splash.splashTexture = splash.gameObject.AddComponent<GUITexture>();
        // 4 frames of 0.25 s: after 1 s the ads have started, the splash spans the screen width
        // and alpha has reached 1.
        string log = Log(() => Frames(4, 0.25f));
        Assert.Contains("Heyzap started", log);
        Assert.True(Heyzap.HZVideoAd.IsAvailable());
        Assert.Equal(Screen.width, splash.splashTexture.pixelInset.width);
        Assert.Equal(1f, splash.splashTexture.color.a, 3);

        // At 3.5 s alpha reads 1.25; by 4.25 s it has dropped below 1, but level 0 is still
        // loaded.
        Frames(10, 0.25f);
        Assert.Equal(1.25f, splash.splashTexture.color.a, 3);
        Frames(3, 0.25f);
        Assert.True(splash.splashTexture.color.a < 1);
        Assert.Equal(0, Application.loadedLevel);
        // At 5 s level 1 is loaded and the splash is destroyed, which Unity's Object bool
        // conversion reports as false.
        Frames(3, 0.25f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(splash);
    }

    [Fact]
    public void Splash_AltEnterTogglesFullScreen()
    {
        Splash splash = new GameObject("Splash").AddComponent<Splash>();
        splash.splashTexture = splash.gameObject.AddComponent<GUITexture>();
        bool fullScreen = Screen.fullScreen;
        Press(KeyCode.RightAlt, KeyCode.Return);
        Assert.NotEqual(fullScreen, Screen.fullScreen);
        // Return alone leaves the mode as the pair set it.
        Press(KeyCode.Return);
        Assert.NotEqual(fullScreen, Screen.fullScreen);
        // Held down over two frames, the keys toggle once.
        Input.SetKey(KeyCode.LeftAlt, true);
        Input.SetKey(KeyCode.Return, true);
        Frames(2);
        Assert.Equal(fullScreen, Screen.fullScreen);
    }

    [Fact]
    public void ApplicationControl_CountsAcrossScenesAndLaunches_VideoElseInterstitial()
    {
        // requestsNum is static and outlives Engine.Reset, so each launch clears it by hand.
        applicationControl.requestsNum = 0;
        // One scene: a fresh control runs one frame, and its console output is returned.
        string Scene() => Log(() => { new GameObject("Ads").AddComponent<applicationControl>(); Frames(1); });

        Scene();
        Application.LoadLevel(1);
        Scene();
        // A new launch: the static count is gone, the stored one is not.
        Engine.Reset();
        applicationControl.requestsNum = 0;
        // Two scenes before the new launch and this one make 3 stored requests and no ad; the next
        // shows the video ad and clears the stored count.
        Assert.DoesNotContain("ad shown", Scene());
        Assert.Equal(3, PlayerPrefs.GetInt("AdRequests"));
        Assert.Contains("video ad shown", Scene());
        Assert.Equal(0, PlayerPrefs.GetInt("AdRequests"));

        applicationControl control = new GameObject("Ads").AddComponent<applicationControl>();
        Frames(1);
        // With the video ad shown first, three further requests bring an interstitial and clear
        // the static count.
        Heyzap.HZVideoAd.Show();
        Assert.Contains("interstitial ad shown", Log(() => { control.ShowAD(); control.ShowAD(); control.ShowAD(); }));
        Assert.Equal(0, applicationControl.requestsNum);
    }

    [Fact]
    public void Promo_ShowsButtonsAfterTheDelay_AndOpensTheClickedUrl()
    {
        promo promos = new GameObject("Promo").AddComponent<promo>();
        promos.delayShowing = 2;
        promos.promos = new[] { new Promo { name = "Caves" , url = "https://example.com/caves" }, new Promo { name = "Forest", url = "https://example.com/forest" } };
        // Nothing is drawn before the 2 s delay; after 50 frames the header and a button per promo
        // appear.
        Frames(30);
        Assert.Empty(GUI.drawn);

        Frames(20);
        Assert.Equal("TRY OTHER GAMES:", GUI.drawn[0].text);
        Assert.Equal(new[] { "Caves", "Forest" }, GUI.drawn.Skip(1).Select(d => d.text));
        // (700, 170) hits the second button, and opening its URL is logged.
        Assert.Contains("OpenURL https://example.com/forest", Log(() => ClickGUI(700, 170)));
    }

    [Fact]
    public void Logo_LoadsItsImages_ShowsTheActiveOneOnHover_AndStartsTheWebsite()
    {
        string workingDirectory = Directory.GetCurrentDirectory();
        // A temporary working directory, since Logo reads its images and website.url by relative
        // path.
        string folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            Directory.SetCurrentDirectory(folder);
            Directory.CreateDirectory("fsdata");
            // The two images differ in width, so the shown texture's width tells which is active:
            // 209 for NA, 210 for A.
            WritePng("fsdata/logo_NA.png", 209, 86);
            WritePng("fsdata/logo_A.png", 210, 87);
            // website.url is a shell script that creates the file started, which proves the click
            // launched it.
            File.WriteAllText("website.url", "#!/bin/sh\ntouch started\n");
            File.SetUnixFileMode("website.url", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            GUITexture logo = Logo();
            Frames(3);
            Assert.True(logo.gameObject.active);
            Assert.Equal(1, logo.transform.position.x);

            // Over the logo the active image shows; away from it, the inactive one.
            Input.mousePosition = new Vector3(700, 50, 0);
            Frames(1);
            Assert.Equal(210, logo.texture.width);
            Press(KeyCode.Mouse0);
            Frames(1);
            // The file may appear later, so the test polls up to 50 × 100 ms = 5 s.
            for (int i = 0; i < 50 && !File.Exists("started"); i++) System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists("started"));
            Input.mousePosition = new Vector3(100, 50, 0);
            Frames(1);
            Assert.Equal(209, logo.texture.width);

            // Without the active image the logo hides itself.
            File.Delete("fsdata/logo_A.png");
            GUITexture missing = Logo();
            Frames(3);
            Assert.False(missing.gameObject.active);
        }
        finally
        {
            Directory.SetCurrentDirectory(workingDirectory);
        }
    }

    static GUITexture Logo()
    {
        GameObject o = new GameObject("Logo");
        GUITexture texture = o.AddComponent<GUITexture>();
        // The inset's size matches the inactive image, 209 × 86.
        texture.pixelInset = new Rect(-219, 10, 209, 86);
        o.AddComponent<Logo>();
        return texture;
    }

    // Just the signature and the IHDR chunk's size fields: what the header says of the image.
    static void WritePng(string path, int width, int height)
    {
        byte[] png = new byte[33];
        new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(png, 0);
        // Width and height are written big-endian into the low two bytes of their 4-byte fields;
        // 210 gives 0 then 210.
        png[18] = (byte)(width >> 8); png[19] = (byte)width;
        png[22] = (byte)(height >> 8); png[23] = (byte)height;
        File.WriteAllBytes(path, png);
    }
}
