/*
 * Drives the enemy components through whole scene frames and checks what they leave behind. Each
 * test builds its objects by hand and runs Frames from SceneTest so the components' start and
 * update code runs. It then asserts on clips, active flags, positions or facing. Pools are
 * PoolManager arrays of inactive objects, and an object taken from a pool shows up as one that has
 * turned active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AITests : SceneTest
{
    /// <summary>
    /// Pool entries and effects start inactive, so a test can tell by the active flag which ones
    /// the code switched on or took.
    /// </summary>
    static GameObject Inactive(string name) => new GameObject(name) { active = false };

    /// <summary>
    /// Cuts a clip under the given name from frames 0 to 30 of the model's clip, with a loop frame,
    /// and wraps it in a 1 s action at the given priority.
    /// </summary>
    static AI_Action ActionOf(AI_ActionTypes type, int priority, Animation animation, string clip)
    {
        animation.AddClip(animation.clip, clip, 0, 30, true);
        return new AI_Action { actionType = type, actionPriority = priority, actionDuration = 1, animationClip = animation.GetClip(clip) };
    }

    [Fact]
    public void CustomAnimation_SlicesClipsAndBindsThemToSimpleAI()
    {
        GameObject monster = new GameObject("AI_spider");
        Animation animation = monster.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "spider_all", length = 10 };
        SimpleAI ai = monster.AddComponent<SimpleAI>();
        CustomAnimation custom = monster.AddComponent<CustomAnimation>();
        custom.ai = ai;
        custom.animPrefs = new[]
        {
            new animationPref { name = "attack", frames = new Vector2(10.7f, 40.9f), speed = 2 },
            new animationPref { name = "run", frames = new Vector2(50, 70) },
            new animationPref { name = "die", frames = new Vector2(80, 140), addLoopFrame = false },
            new animationPref { name = "hit", frames = new Vector2(150, 165) },
        };
        Frames(1);

        Assert.Equal(new[] { "attack", "run", "die", "hit" }, new[] { ai.AttackFX, ai.MoveFX, ai.DieFX, ai.HitFX }.Select(a => a.animationClip.name));
        // Attack spans 10.7 to 40.9, which must come to 30 whole frames plus the added loop frame,
        // 31 at 30 per second; die has no loop frame, so 140 − 80 = 60 frames, 2 s.
        Assert.Equal(31 / 30f, ai.AttackFX.animationClip.length, 4);
        Assert.Equal(2, animation["attack"].speed);
        Assert.Equal(60 / 30f, ai.DieFX.animationClip.length, 4);
    }

    [Fact]
    public void AIParameters_TrailWhileAttacking_HitWhileAlive_DeathEffectWhereItStood()
    {
        GameObject monster = new GameObject("AI_boar");
        monster.transform.position = new Vector3(3, 0, 7);
        Animation animation = monster.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "boar_all", length = 10 };
        AI_Controller ai = monster.AddComponent<AI_Controller>();
        ai.life = 10;
        ai.actions = new[] { ActionOf(AI_ActionTypes.Attack, 1, animation, "attack"), ActionOf(AI_ActionTypes.Hit, 2, animation, "hit") };
        AIParameters parameters = monster.AddComponent<AIParameters>();
        parameters.bloodParticles = Inactive("blood");
        parameters.weaponTrail = Inactive("trail");
        parameters.FX_Pool = new GameObject("FX").AddComponent<PoolManager>();
        parameters.FX_Pool.Pool = new[] { Inactive("FX_death") };
        parameters.tagDeathFX = "FX_death";
        Frames(1);
        Assert.False(parameters.weaponTrail.active);

        ai.ManageAction(ai.GetActionByID(AI_ActionTypes.Attack));
        Frames(1);
        Assert.True(parameters.weaponTrail.active);
        Assert.True(animation.IsPlaying("attack"));

        // Half the 10 life: the monster lives, so blood shows, and Hit at priority 2 takes over
        // from Attack at 1, which puts the trail out.
        monster.SendMessage("ApplyDamage", 5f);
        Frames(1);
        Assert.True(parameters.bloodParticles.active);
        Assert.Equal(AI_ActionTypes.Hit, ai.currentAction.actionType);
        Assert.False(parameters.weaponTrail.active);

        // Destroying the monster takes the death effect from the pool and switches it on where the
        // monster stood.
        Object.Destroy(monster);
        GameObject deathFX = parameters.FX_Pool.Pool[0];
        Assert.True(deathFX.active);
        Assert.Equal(new Vector3(3, 0, 7), deathFX.transform.position);
    }

    [Fact]
    public void AIParameters_NoHitAtLifeZero_NothingMovesFromAnEmptyPool()
    {
        GameObject monster = new GameObject("AI_boar");
        monster.transform.position = new Vector3(3, 0, 7);
        AI_Controller ai = monster.AddComponent<AI_Controller>();
        ai.actions = new AI_Action[0];
        AIParameters parameters = monster.AddComponent<AIParameters>();
        parameters.bloodParticles = Inactive("blood");
        parameters.FX_Pool = new GameObject("FX").AddComponent<PoolManager>();
        // A new GameObject is active, so the pool's only entry is already in use and nothing is
        // free to take.
        GameObject used = new GameObject("FX_death");
        parameters.FX_Pool.Pool = new[] { used };
        parameters.tagDeathFX = "FX_death";
        Frames(1);

        // Life is never set in this test, and damage must show no blood.
        monster.SendMessage("ApplyDamage", 5f);
        Assert.False(parameters.bloodParticles.active);
        Object.Destroy(monster);
        // Destroying the monster finds no free effect, so the used one stays at the origin.
        Assert.Equal(Vector3.zero, used.transform.position);
    }

    [Fact]
    public void EnemySpawner_SpawnsTheWaveEnemiesAroundItAndWraps()
    {
        PoolManager pool = new GameObject("Pool").AddComponent<PoolManager>();
        pool.Pool = new[] { "AI_spider", "AI_spider", "AI_spider", "AI_boar", "AI_boar", "AI_boar" }.Select(Inactive).ToArray();
        GameObject spawnPoint = new GameObject("Spawner");
        spawnPoint.transform.position = new Vector3(10, 0, 10);
        EnemySpawner spawner = spawnPoint.AddComponent<EnemySpawner>();
        spawner.pool = pool;
        spawner.randomizePosition = new Vector3(2, 0, 2);
        spawner.waves = new[]
        {
            new Wave { enemyName = enemyNames.AI_spider, waveDuration = 1, timeBetweenSpawns = 0.25f },
            new Wave { enemyName = enemyNames.NONE, waveDuration = 1, timeBetweenSpawns = 0.25f },
            new Wave { enemyName = enemyNames.AI_boar, waveDuration = 1, timeBetweenSpawns = 0.25f },
        };
        int Active(string name) => pool.Pool.Count(o => o.active && o.name == name);

        // Spawns at 0.75 s and 1.25 s, nothing in the NONE wave, boars at 3.25 s and 3.75 s, spiders again from 4.5 s.
        Frames(5, 0.25f);
        // 5 frames of 0.25 s reach 1.25 s: both spider spawns are done.
        Assert.Equal(2, Active("AI_spider"));
        // 2.75 s is inside the NONE wave: no spider is added and no boar yet.
        Frames(6, 0.25f);
        Assert.Equal(2, Active("AI_spider"));
        Assert.Equal(0, Active("AI_boar"));
        // 4 more frames reach 3.75 s, covering the boar spawns at 3.25 s and 3.75 s.
        Frames(4, 0.25f);
        Assert.Equal(2, Active("AI_boar"));
        // 3 more reach 4.5 s: after the last wave the first runs again and a third spider appears.
        Frames(3, 0.25f);
        Assert.Equal(3, Active("AI_spider"));
        // 2 × 1.415 is just above 2√2 ≈ 2.83, the farthest an offset of up to 2 on both x and z
        // can reach.
        Assert.All(pool.Pool.Where(o => o.active), o =>
            Assert.True(Vector3.Distance(o.transform.position, spawnPoint.transform.position) <= 2 * 1.415f));
    }

    [Fact]
    public void PathFinding_FacesAClearTarget_TurnsFromAnObstacleAndBack()
    {
        GameObject monster = new GameObject("AI_skeleton_simple");
        monster.AddComponent<Collider>();
        Dynamic_PathFinding finder = monster.AddComponent<Dynamic_PathFinding>();
        GameObject target = new GameObject("Player");
        target.transform.position = new Vector3(0, 0, 10);
        GameObject wall = new GameObject("Wall");
        wall.transform.position = new Vector3(0, 0, 2);
        // A 4-wide, 0.5-deep box centred at z = 2, straight across the path to the target at z =
        // 10.
        wall.AddComponent<Collider>().size = new Vector3(4, 2, 0.5f);
        wall.active = false;
        // Cosine between the monster's heading and +z, the target's direction from the origin; 1
        // means facing it.
        float Facing() => Vector3.Dot(monster.transform.forward, new Vector3(0, 0, 1));
        void Run(int frames) { for (int i = 0; i < frames; i++) { Frames(1, 0.1f); finder.PathFinding(target); } }

        // Starts facing +x, at right angles to the target.
        monster.transform.LookAt(new Vector3(5, 0, 0));
        Run(1);
        // With the line clear, a single call turns it to face the target.
        Assert.True(Facing() > 0.999f);

        wall.active = true;
        Run(10);
        // Below 0.7 means turned more than about 45° off the target line, and the forward ray
        // within sensDistance must come out clear.
        Assert.True(Facing() < 0.7f);
        Assert.False(Physics.Raycast(monster.transform.position, monster.transform.forward, out RaycastHit hit, finder.sensDistance));

        // A far blocker keeps the line closed while the sides are clear: it turns back to the target.
        wall.active = false;
        GameObject rock = new GameObject("Rock");
        rock.transform.position = new Vector3(0, 0, 8);
        rock.AddComponent<Collider>();
        Run(30);
        Assert.True(Facing() > 0.999f);
    }
}
