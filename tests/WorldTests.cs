/*
 * Xunit tests for scene components that build GameObjects in code, advance the scene with Frames,
 * simulate key chords with Press, and then check positions, active flags and the records in
 * GUI.drawn. The tests cover location cheats, the pickup showcase, room culling, the following
 * camera and the custom cursor. Cheater tests share one set of three locations.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    /// <summary>
    /// Creates a named GameObject at the given position and returns its transform, for use as a
    /// location marker or a child object.
    /// </summary>
    static Transform At(string name, Vector3 position)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        return o.transform;
    }

    /// <summary>
    /// Returns label texts in the order they were drawn, so assertions check both the wording and
    /// the order of every line.
    /// </summary>
    static string[] Labels() => GUI.drawn.Where(d => d.kind == "Label").Select(d => d.text).ToArray();

    static Cheater Cheats(GameObject o, params CheatCommands[] commands)
    {
        Cheater cheater = o.AddComponent<Cheater>();
        cheater.cheatCommands = commands;
        // The locations sit at x = 0, 10 and 20, so location id n lies at x = 10n; the tests
        // expect each teleport to land 5 units above the marker.
        cheater.locationPositions = new[] { At("Start", Vector3.zero), At("Cave", new Vector3(10, 0, 0)), At("Boss", new Vector3(20, 0, 0)) };
        return cheater;
    }

    [Fact]
    public void Cheater_ToggledByCtrlBackquoteSpace_SendsCommandsAndListsThem()
    {
        GameObject player = new GameObject("Player");
        Cheats(player,
            new CheatCommands { caption = "Next location", key = KeyCode.N, callFunction = "ChangeLocation", parameterInt = 1 },
            new CheatCommands { caption = "Boss", key = KeyCode.B, callFunction = "GoToLocation", parameterInt = 2 });
        // The first frame runs before any input so that the components have started.
        Frames(1);

        // Cheats start disabled: backquote plus B neither moves the player nor draws any labels.
        Press(KeyCode.BackQuote, KeyCode.B);
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.Empty(Labels());

        // Ctrl + backquote + Space turns cheats on; the next backquote chord moves the player from
        // id 0 to id 1, which gives (10, 5, 0).
        Press(KeyCode.LeftControl, KeyCode.BackQuote, KeyCode.Space);
        Press(KeyCode.BackQuote, KeyCode.N);
        Assert.Equal(new Vector3(10, 5, 0), player.transform.position);
        // Each command line reads as the caption, a colon, two spaces, "~+" and the key name, and
        // the lines follow the order of the commands.
        Assert.Equal(new[] { "CHEATS ENABLED:", "Current Location ID = 1", "Next location:  ~+N", "Boss:  ~+B" }, Labels());
        // GoToLocation uses its parameter as an absolute id, so 2 jumps straight to the Boss
        // marker.
        Press(KeyCode.BackQuote, KeyCode.B);
        Assert.Equal(new Vector3(20, 5, 0), player.transform.position);
    }

    [Fact]
    public void ChangeLocation_ClampsToTheLocations_AndCheatsToggleOff()
    {
        GameObject player = new GameObject("Player");
        Cheats(player,
            new CheatCommands { caption = "Previous", key = KeyCode.P, callFunction = "ChangeLocation", parameterInt = -1 },
            new CheatCommands { caption = "Next", key = KeyCode.N, callFunction = "ChangeLocation", parameterInt = 1 });
        Frames(1);
        Press(KeyCode.LeftControl, KeyCode.BackQuote, KeyCode.Space);

        // Stepping back from id 0 stays at id 0, but the player is still placed at the marker plus
        // 5.
        Press(KeyCode.BackQuote, KeyCode.P);
        Assert.Equal(new Vector3(0, 5, 0), player.transform.position);
        // Four steps forward from id 0 would reach id 4; the id stops at the last index, 2, so x
        // is 20.
        for (int i = 0; i < 4; i++) Press(KeyCode.BackQuote, KeyCode.N);
        Assert.Equal(new Vector3(20, 5, 0), player.transform.position);

        // The same chord toggles cheats off again, after which commands are ignored and no labels
        // are drawn.
        Press(KeyCode.LeftControl, KeyCode.BackQuote, KeyCode.Space);
        Press(KeyCode.BackQuote, KeyCode.P);
        Assert.Equal(new Vector3(20, 5, 0), player.transform.position);
        Assert.Empty(Labels());
    }

    [Fact]
    public void DemonstratePickup_ShowsThePickupSentByACheatUntilAKey()
    {
        GameObject showcase = new GameObject("Showcase");
        DemonstratePickup demo = showcase.AddComponent<DemonstratePickup>();
        demo.pickups = new[] { new GameObject("Sword"), new GameObject("Shield") };
        // The child under the shield shows that displaying a pickup also leaves its children
        // active.
        At("Shield glow", Vector3.zero).parent = demo.pickups[1].transform;
        demo.customCamera = new GameObject("Showcase camera");
        Cheats(showcase, new CheatCommands { caption = "Show shield", key = KeyCode.Alpha1, callFunction = "Show", parameterInt = 1 });
        Frames(1);
        // After the first frame, every pickup and the showcase camera are inactive.
        Assert.False(demo.pickups[0].active || demo.pickups[1].active || demo.customCamera.active);

        Press(KeyCode.LeftControl, KeyCode.BackQuote, KeyCode.Space);
        Press(KeyCode.BackQuote, KeyCode.Alpha1);
        Assert.True(demo.pickups[1].active && demo.customCamera.active);
        Assert.True(demo.pickups[1].transform.Cast<Transform>().Single().gameObject.active);
        Assert.False(demo.pickups[0].active);

        // Space alone closes the showcase and hides both the pickup and the camera.
        Press(KeyCode.Space);
        Assert.False(demo.pickups[1].active || demo.customCamera.active);

        // Calling Show directly for the sword and then for the shield leaves the sword inactive.
        showcase.SendMessage("Show", 0);
        showcase.SendMessage("Show", 1);
        Assert.False(demo.pickups[0].active);
    }

    [Fact]
    public void Culling_ChildrenActiveOnlyWhileThePlayerIsInsideOrNear()
    {
        Culling room = new GameObject("Room").AddComponent<Culling>();
        // The 4×4×4 box is centred on the room at the origin, so the player at x = 10 is outside
        // it.
        room.gameObject.AddComponent<Collider>().size = new Vector3(4, 4, 4);
        GameObject[] children = { new GameObject("Torch"), new GameObject("Table") };
        foreach (GameObject child in children) child.transform.parent = room.transform;
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        player.transform.position = new Vector3(10, 0, 0);
        room.player = player.transform;
        // The boar has a collider but no Player tag, and it stands at the origin inside the room.
        GameObject boar = new GameObject("AI_boar");
        boar.AddComponent<Collider>();
        bool Shown() => children.All(c => c.active);

        // Only the player counts: the boar standing inside leaves the children inactive.
        Frames(2);
        Assert.DoesNotContain(children, c => c.active);
        player.transform.position = Vector3.zero;
        Frames(1);
        Assert.True(Shown());
        player.transform.position = new Vector3(10, 0, 0);
        Frames(1);
        Assert.False(Shown());

        // With cullOnDistance set to 5, the player at x = 4 is outside the box but close enough to
        // show the children, while x = 6 is too far.
        room.cullOnDistance = 5;
        player.transform.position = new Vector3(4, 0, 0);
        Frames(1);
        Assert.True(Shown());
        player.transform.position = new Vector3(6, 0, 0);
        Frames(1);
        Assert.False(Shown());
    }

    [Fact]
    public void FollowingCamera_KeepsItsStartOffsetSmoothly()
    {
        Transform target = At("Player", Vector3.zero);
        // The camera starts offset from its target by (0, 10, -8), and it keeps that offset.
        FollowingCamera follower = At("Main Camera", new Vector3(0, 10, -8)).gameObject.AddComponent<FollowingCamera>();
        follower.target = target;
        Frames(1);

        target.position = new Vector3(5, 0, 0);
        Frames(1);
        float x = follower.transform.position.x;
        // One frame after the target jumps by 5, the camera has covered less than half of the
        // distance, so it moves smoothly rather than snapping.
        Assert.True(x > 0 && x < 2.5f);
        Frames(60);
        // Sixty frames are enough for the camera to settle within 0.01 of the target plus its
        // offset.
        Assert.True(Vector3.Distance(follower.transform.position, new Vector3(5, 10, -8)) < 0.01f);
    }

    [Fact]
    public void Cursor_DrawsTheDefaultOrActiveTextureAtThePointer()
    {
        PlayerCursor gameCursor = new GameObject("GameCursor").AddComponent<PlayerCursor>();
        Cursor cursor = new GameObject("Cursor").AddComponent<Cursor>();
        cursor.cursorDefault = new Texture2D(48, 48);
        cursor.cursorActive = new Texture2D(48, 48);
        cursor.gameCursor = gameCursor;
        Input.mousePosition = new Vector3(100, 200, 0);
        Frames(1);

        // Drawing the custom cursor hides the system cursor.
        Assert.False(Screen.showCursor);
        var drawn = GUI.drawn.Single(d => d.kind == "DrawTexture");
        // The rectangle has the 48-pixel texture size, and its x lies one pixel right of the
        // pointer.
        Assert.Equal(new Rect(101, 401, 48, 48), drawn.rect);
        Assert.Same(cursor.cursorDefault, drawn.image);
        // A triggered object switches the cursor to the active texture.
        gameCursor.triggeredObject = new GameObject("Chest");
        Frames(1);
        Assert.Same(cursor.cursorActive, GUI.drawn.Single(d => d.kind == "DrawTexture").image);
    }

    [Fact]
    public void Cursor_StoredBelowOneBringsBackTheSystemCursor()
    {
        // A stored CustomCursor value of 0 keeps the system cursor and draws nothing.
        PlayerPrefs.SetInt("CustomCursor", 0);
        Cursor cursor = new GameObject("Cursor").AddComponent<Cursor>();
        cursor.cursorDefault = new Texture2D(48, 48);
        Frames(1);

        Assert.True(Screen.showCursor);
        Assert.Empty(GUI.drawn);
    }
}
