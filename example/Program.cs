/*
 * Drives the game's scripts from the console: Build assembles the player, its animated model, the
 * game cursor and a following camera, and Main adds a pickup-tagged chest. A ground point and then
 * the chest are each clicked and followed by 80 frames, with the player's position, current action
 * and the chest's tag printed along the way.
 */
using System;
using UnityEngine;

// The host's part: builds a small level as the scene does, clicks on the ground and on a pickup,
// and runs frames, printing what the player does.
public static class Level
{
    /// <summary>
    /// Eighty frames of this make the four seconds of game time watched after each click.
    /// </summary>
    public const float FrameTime = 0.05f;

    // The player (PlayerController, PlayerDirector, a warrior model), the game cursor and the main camera.
    public static PlayerController Build()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, 1, 0);
        GameObject model = new GameObject("warrior");
        model.transform.parent = player.transform;
        // This clip only gives a source; CrossFade plays only states added to the Animation by
        // name with AddClip, so playing a name that was never added logs an error.
        model.AddComponent<Animation>().clip = new AnimationClip { name = "warrior_all", length = 20 };

        PlayerCursor gameCursor = new GameObject("GameCursor").AddComponent<PlayerCursor>();
        gameCursor.gameObject.AddComponent<Collider>();

        // Added before the controller, so the director runs first in each frame pass: the engine
        // walks a GameObject's components in the order they were added.
        PlayerDirector director = player.AddComponent<PlayerDirector>();
        director.animatedObject = model;
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.gameCursor = gameCursor;
        controller.playerDirector = director;
        // Priorities rank Die (10) over Hit (3), then the three tag-targeted actions (2), then
        // Move (1); Idle leaves actionPriority unset.
        controller.actions = new[]
        {
            new Action { Caption = "Idle", actionType = ActionTypes.Idle, actionDuration = 2, loopAnimation = true },
            new Action { Caption = "Move", actionType = ActionTypes.Move, actionPriority = 1, loopAnimation = true, customParameter = 4 },
            new Action { Caption = "Attack", actionType = ActionTypes.Attack, actionPriority = 2, actionDuration = 2, triggeredObjectTag = "Enemy" },
            new Action { Caption = "Talk", actionType = ActionTypes.Talk, actionPriority = 2, actionDuration = 2, triggeredObjectTag = "NPC" },
            new Action { Caption = "PickUp", actionType = ActionTypes.PickUp, actionPriority = 2, actionDuration = 2, triggeredObjectTag = "Pickup", activationDistance = 2 },
            new Action { Caption = "Die", actionType = ActionTypes.Die, actionPriority = 10, actionDuration = 5 },
            new Action { Caption = "Hit", actionType = ActionTypes.Hit, actionPriority = 3, actionDuration = 1 },
        };
        model.AddComponent<warrior_animation>().player = controller;

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 10, -8);
        camera.transform.LookAt(player.transform);
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowingCamera>().target = player.transform;
        return controller;
    }

    // A press and release of the left button over the ground point.
    public static void Click(Vector3 ground)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(ground);
        Input.SetKey(KeyCode.Mouse0, true);
        Engine.RunFrame(FrameTime);
        // Releasing after the frame leaves Mouse0 in released for the next RunFrame, the first
        // frame of Main's loop, where GetButtonUp("Fire1") sees it.
        Input.SetKey(KeyCode.Mouse0, false);
    }

    static void Main()
    {
        PlayerController player = Build();
        GameObject chest = new GameObject("Chest") { tag = "Pickup" };
        chest.transform.position = new Vector3(4, 0.5f, 6);
        chest.AddComponent<Collider>();
        Engine.RunFrame(FrameTime);

        foreach (Vector3 target in new[] { new Vector3(-3, 0, 2), chest.transform.position })
        {
            Console.WriteLine("click over " + target);
            Click(target);
            string last = null;
            for (int frame = 1; frame <= 80; frame++)
            {
                Engine.RunFrame(FrameTime);
                string line = "  player at " + player.transform.position + ", " + player.playerDirector.currentAction.Caption + ", chest tagged " + chest.tag;
                // At most eight lines per target: a line is checked every tenth frame and printed
                // only when it differs from the last one printed.
                if (frame % 10 == 0 && line != last)
                    Console.WriteLine(last = line);
            }
        }
    }
}
