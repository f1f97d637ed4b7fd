/*
 * Drives the player's click-to-move, cursor and action rules through scenes built by Level.Build.
 * Each test runs frames or calls RequestActionByID and RequestActionByTag directly. It then reads
 * the director's current action, the cursor's triggered object, the playing clips and the
 * positions. A request between frames shows in currentAction at once, as the asserts right after
 * the requests rely on.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    // Receives the messages that PickUp sends to the picked object.
    class PickupProbe : MonoBehaviour
    {
        public bool opened;
        public GameObject gatheredBy;
        void Open() => opened = true;
        void GatherPickup(GameObject player) => gatheredBy = player;
    }

    /// <summary>
    /// A tagged object, named after its tag, with a default box collider so the cursor's trigger
    /// checks can find it.
    /// </summary>
    static GameObject Tagged(string tag, Vector3 position)
    {
        GameObject o = new GameObject(tag) { tag = tag };
        o.transform.position = position;
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>
    /// Distance with heights dropped, since the cursor lies on the ground and the player stands at
    /// y = 1.
    /// </summary>
    static float Ground(Vector3 a, Vector3 b) => Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));

    [Fact]
    public void ClickToMove_WalksAtItsSpeedToTheClickedPointAndIdles()
    {
        PlayerController player = Level.Build();
        Frames(1);
        Vector3 target = new Vector3(-3, 0, 4);
        Level.Click(target);

        Assert.True(Ground(player.gameCursor.transform.position, target) < 0.01f);
        Assert.Equal(ActionTypes.Move, player.playerDirector.currentAction.actionType);
        Assert.Equal(4 * Level.FrameTime, Vector3.Distance(player.transform.position, new Vector3(0, 1, 0)), 3);
        // (-3, 0, 4) has length 5, so dividing by 5 gives the unit heading from the start toward
        // the target.
        Assert.True(Vector3.Dot(player.transform.forward, new Vector3(-3, 0, 4) / 5) > 0.999f);

        // 40 frames are enough to arrive; the player then idles within 1.5 of the cursor.
        Frames(40);
        Assert.Equal(ActionTypes.Idle, player.playerDirector.currentAction.actionType);
        Assert.True(Vector3.Distance(player.gameCursor.transform.position, player.transform.position) <= 1.5f);
    }

    [Fact]
    public void TriggeredPickup_IsPickedUpOnArrivalWithItsSound()
    {
        PlayerController player = Level.Build();
        AudioSource audio = player.gameObject.AddComponent<AudioSource>();
        AudioClip sound = new AudioClip { name = "pickup", length = 3 };
        // The sound set on actions[4] is the one the pickup must play.
        player.actions[4].sound = sound;
        GameObject chest = Tagged("Pickup", new Vector3(3, 0.5f, 3));
        PickupProbe probe = chest.AddComponent<PickupProbe>();
        Frames(1);

        // Clicking the chest sends the player there; arrival runs PickUp, which retags the chest
        // and sends it Open and GatherPickup.
        Level.Click(new Vector3(3, 0, 3));
        Frames(40);

        Assert.Equal(ActionTypes.PickUp, player.playerDirector.currentAction.actionType);
        Assert.Equal("Untagged", chest.tag);
        Assert.True(probe.opened);
        Assert.Same(player.gameObject, probe.gatheredBy);
        Assert.Same(sound, audio.clip);
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void GameCursor_TriggersOnlyTaggedObjects_AndItsGizmoShowsIt()
    {
        PlayerController player = Level.Build();
        PlayerCursor cursor = player.gameCursor;
        GameObject playerTagged = Tagged("Player", new Vector3(0, 0, 5));
        Tagged("Untagged", new Vector3(0, 0, 10));
        GameObject enemy = Tagged("Enemy", new Vector3(0, 0, 15));

        // The cursor resting on a Player- or Untagged-tagged object triggers nothing, and the
        // gizmo stays green.
        foreach (float z in new[] { 5f, 10f })
        {
            cursor.transform.position = new Vector3(0, 0, z);
            Frames(2);
            Assert.Null(cursor.triggeredObject);
            Assert.Equal(1f, Gizmos.drawn[0].color.g);
        }
        cursor.transform.position = new Vector3(0, 0, 15);
        Frames(2);
        // Only the Enemy-tagged object is taken, and the gizmo turns red.
        Assert.Same(enemy, cursor.triggeredObject);
        Assert.Equal("Enemy", cursor.GetTriggeredObjectTag());
        Assert.Equal(1f, Gizmos.drawn[0].color.r);
        // Another collider leaving the cursor keeps the target.
        cursor.OnTriggerExit(playerTagged.GetComponent<Collider>());
        Assert.Same(enemy, cursor.triggeredObject);

        // Past every object the target is dropped, and the tag comes back as the string "null",
        // not a null reference.
        cursor.transform.position = new Vector3(0, 0, 20);
        Frames(1);
        Assert.Equal("null", cursor.GetTriggeredObjectTag());
    }

    [Fact]
    public void ActionRules_PriorityTimerAndClipEnd()
    {
        PlayerController player = Level.Build();
        player.actions[1].actionDuration = 5;
        Frames(1);
        PlayerDirector director = player.playerDirector;

        // Move loops its 0.77 s clip for its 5 s; Idle, of lower priority, waits, Hit outranks it.
        player.RequestActionByID(ActionTypes.Move);
        Frames(30);
        Assert.True(director.animatedObject.animation.IsPlaying("run"));
        // Idle is refused while Move runs; Hit is taken at once.
        player.RequestActionByID(ActionTypes.Idle);
        Assert.Equal(ActionTypes.Move, director.currentAction.actionType);
        player.RequestActionByID(ActionTypes.Hit);
        Assert.Equal(ActionTypes.Hit, director.currentAction.actionType);

        // Attack's 1.2 s clip does not loop: its end clears the 2 s timer.
        Frames(30);
        player.RequestActionByID(ActionTypes.Attack);
        Frames(26);
        player.RequestActionByID(ActionTypes.Idle);
        Assert.Equal(ActionTypes.Idle, director.currentAction.actionType);
        // The idle action's clip is named idle, yet what plays is wait_battle, its alternative
        // clip.
        Assert.True(player.actions[0].animationClip.name == "idle" && director.animatedObject.animation.IsPlaying("wait_battle"));

        // With no animation component, actions still run out on their timers.
        director.animatedObject = new GameObject("Model");
        // Log collects console output, so an exception printed during the 41 frames would fail the
        // test.
        string log = Log(() => { player.RequestActionByID(ActionTypes.Attack); Frames(41); player.RequestActionByID(ActionTypes.Idle); });
        Assert.Equal(ActionTypes.Idle, director.currentAction.actionType);
        Assert.DoesNotContain("Exception", log);
    }

    [Fact]
    public void ActivationDistance_NullTag_TalkFacesTheCursor_AndDieEndsControl()
    {
        PlayerController player = Level.Build();
        Frames(1);
        PlayerDirector director = player.playerDirector;
        player.gameCursor.triggeredObject = Tagged("Pickup", new Vector3(5, 0, 0));

        // A pickup 5 units off is out of reach: the tag request leaves the player idle.
        player.RequestActionByTag("Pickup");
        Assert.Equal(ActionTypes.Idle, director.currentAction.actionType);
        // Moved to 1 unit away, the same request starts PickUp.
        player.gameCursor.triggeredObject.transform.position = new Vector3(1, 0.5f, 0);
        player.RequestActionByTag("Pickup");
        Assert.Equal(ActionTypes.PickUp, director.currentAction.actionType);

        // Once PickUp is over, an action tagged "null" is never chosen, though it outranks Idle.
        player.gameCursor.triggeredObject = null;
        Frames(50);
        player.actions[3].triggeredObjectTag = "null";
        player.RequestActionByTag("null");
        Assert.Equal(ActionTypes.Idle, director.currentAction.actionType);

        // The cursor at (0, 0, -1), seen from the player at (0, 1, 0), lies along (0, -1, -1), so
        // Talk tilts the player down toward it.
        player.gameCursor.transform.position = new Vector3(0, 0, -1);
        player.RequestActionByID(ActionTypes.Talk);
        Assert.True(Vector3.Dot(player.transform.forward, new Vector3(0, -1, -1).normalized) > 0.999f);

        // Die disables the controller, and a later Hit request and 200 frames leave Die in place.
        player.RequestActionByID(ActionTypes.Die);
        Assert.False(player.enabled);
        player.RequestActionByID(ActionTypes.Hit);
        Frames(200);
        Assert.Equal(ActionTypes.Die, director.currentAction.actionType);
    }

    [Fact]
    public void WarriorAnimation_SlicesTheModelClipIntoTheActions()
    {
        PlayerController player = Level.Build();
        Frames(1);

        // Seven actions in order; indices 3 and 4 share the talk clip.
        string[] clips = { "idle", "run", "attack", "talk", "talk", "die", "hit" };
        for (int i = 0; i < clips.Length; i++)
            Assert.Equal(clips[i], player.actions[i].animationClip.name);
        Assert.Equal("wait_battle", player.actions[0].alternativeAnimationClip.name);
        // 101 frames at 30 per second for idle, 70 for die.
        Assert.Equal(101 / 30f, player.actions[0].animationClip.length, 4);
        Assert.Equal(70 / 30f, player.actions[5].animationClip.length, 4);
    }
}
