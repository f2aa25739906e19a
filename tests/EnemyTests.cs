/*
 * Drives enemies through scenes from NightScene.Build and checks their moves, point choices,
 * attack countdowns, door and monitor effects, sounds, and the global sound's repeat wait. Each
 * test reads CurrentPoint, AttackDelay, the models' enabled flags, the game's pause and camera
 * state, or the lines the stubs print for sounds and animations.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void EnemyMovesOnItsTimersAndSlipsAwayWhenWatched()
    {
        NightScene scene = Night.CrawlerStepping(1);
        // Min and Max both 3 make the general timer a fixed 3 s rather than a random pick.
        scene.Crawler.MovementDelay = new FloatRange { Min = 3f, Max = 3f };
        TeleportPoint[] points = scene.CrawlerRoute.TeleportPoints;

        Night.Run(1.5f);
        Assert.Same(points[1], scene.Crawler.CurrentPoint);
        Assert.False(points[0].CharacterModel.enabled);
        Assert.True(points[1].CharacterModel.enabled);

        // Watched when its general timer runs out, it lowers the monitor and leaves.
        scene.Game.ToggleCamMonitor();
        Night.Run(3f);
        Assert.False(scene.Game.cam_IsOn);
        Assert.Same(points[2], scene.Crawler.CurrentPoint);
    }


    [Fact]
    public void ViewedEnemyLeavesOnTheFirstUnwatchedFrame()
    {
        NightScene scene = NightScene.Build();
        // Difficulty 1, a fixed 1 s viewed delay and a forward step of exactly one narrow the
        // Watcher's move; the lit closet lets its model show on the monitor.
        scene.Game.CurrentLevel.level_Difficulty = 1;
        scene.Watcher.ViewedDelay = new FloatRange { Min = 1f, Max = 1f };
        scene.WatcherRoute.ForwardMoveWeight = 100;
        scene.WatcherRoute.ForwardsRange = new IntRange { Min = 1, Max = 1 };
        scene.Light.enabled = true;
        TeleportPoint closet = scene.WatcherRoute.TeleportPoints[0];

        Night.Run(0.2f);
        scene.Game.ToggleCamMonitor();
        Night.Run(2f);
        // The 1 s viewed delay has long passed, yet the Watcher stays while the monitor shows the
        // closet.
        Assert.Same(closet, scene.Watcher.CurrentPoint);

        scene.Game.ToggleCamMonitor();
        Engine.RunFrame(0.1f);
        Assert.NotSame(closet, scene.Watcher.CurrentPoint);
        // The Watcher's one attack point is its doorway at index 3, so it must not have jumped
        // straight there.
        Assert.False(scene.Watcher.CurrentPoint.canAttack);
    }


    [Fact]
    public void UnavailablePointIsTakenAfterThirtyOneRetries()
    {
        NightScene scene = Night.CrawlerStepping(5);

        string log = Night.Output(() => Night.Run(1.5f));

        Assert.Contains("Error: Could not find an unoccupied Teleport Point for Crawler", log);
        // Index 5 is the Crawler's doorway, which it still takes after the error is logged.
        Assert.Same(scene.CrawlerRoute.TeleportPoints[5], scene.Crawler.CurrentPoint);
    }


    [Fact]
    public void PointIsRefusedWhenHeldLitOrInPlainView()
    {
        NightScene scene = Night.Start();
        TeleportPoint hallB = scene.CrawlerRoute.TeleportPoints[1];
        TeleportPoint doorway = scene.CrawlerRoute.TeleportPoints[5];

        // Behind the wall from the office.
        Assert.True(scene.AI.IsTeleportPointAvailable(hallB));
        // Hall A is the Crawler's.
        Assert.False(scene.AI.IsTeleportPointAvailable(scene.WatcherRoute.TeleportPoints[2]));

        hallB.LinkedLight = scene.Light;
        scene.Light.enabled = true;
        Assert.False(scene.AI.IsTeleportPointAvailable(hallB));

        // The line from the office camera reaches the doorway's own collider.
        doorway.gameObject.AddComponent<SphereCollider>();
        Assert.False(scene.AI.IsTeleportPointAvailable(doorway));
    }


    [Fact]
    public void ModelAtADarkPointShowsOnlyWhileItsLightIsOn()
    {
        NightScene scene = Night.Start();
        Renderer model = scene.Watcher.CurrentPoint.CharacterModel;
        // The Watcher starts in the Closet, whose linked light Build leaves off.
        Assert.False(model.enabled);

        scene.Light.enabled = true;
        Engine.RunFrame(0.1f);
        Assert.True(model.enabled);

        scene.Light.enabled = false;
        Engine.RunFrame(0.1f);
        Assert.False(model.enabled);
    }


    [Fact]
    public void AttackFiresAfterItsCountdown()
    {
        NightScene scene = Night.WatcherAtDoorway();

        string log = Night.Output(() => Night.RunUntil(() => scene.Game.GameIsPaused));

        Assert.True(scene.Game.GameIsPaused);
        Assert.False(scene.Watcher.CurrentPoint.CharacterModel.enabled);
        Assert.False(scene.Game.cam_IsOn);
        Assert.False(scene.Game.cam_Buttons.activeSelf);
        Assert.Same(scene.Game.OfficeCamera, scene.Game.CurrentCamera);
        Assert.True(scene.Watcher.AttackAnimator.gameObject.activeSelf);
        Assert.Contains("[animation] Watcher attack trigger 'jump'", log);
        Assert.Contains("plays 'Watcher attack'", log);
    }


    [Fact]
    public void ShutDoorStopsTheCountdownAndReopeningStartsAShortOne()
    {
        NightScene scene = Night.WatcherAtDoorway();

        scene.Door.isOpen = false;
        Night.Run(10f);
        Assert.Equal(-1f, scene.Watcher.AttackDelay);

        // At difficulty 100 a short countdown is 2 to 3 s, a long one 4 to 5 s.
        scene.Door.isOpen = true;
        Night.Run(3.5f);
        Assert.True(scene.Watcher.AttackDelay > 0f);
    }


    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LoweringTheMonitorFiresAPendingAttackUnlessTheDoorIsShut(bool doorOpen)
    {
        NightScene scene = Night.WatcherAtDoorway();
        Night.RunUntil(() => scene.Watcher.AttackDelay >= 0f);

        scene.Door.isOpen = doorOpen;
        scene.Game.ToggleCamMonitor();
        Engine.RunFrame(0.1f);

        // Lowering the monitor ends the pending countdown either way, and pauses the game only
        // when the door is open.
        Assert.Equal(doorOpen, scene.Game.GameIsPaused);
        Assert.Equal(-1f, scene.Watcher.AttackDelay);
    }


    [Theory]
    [InlineData(1)]
    [InlineData(100)]
    public void AttackAtACancelPointGoesAheadByDifficulty(int difficulty)
    {
        NightScene scene = Night.WatcherAtDoorway();
        scene.Game.CurrentLevel.level_Difficulty = difficulty;

        string log = Night.Output(() => Night.Run(6f));

        // Only at difficulty 100 is the attack at the Watcher's cancel point expected to go ahead;
        // at 1 it is cancelled and a random patrol point is picked.
        bool goesAhead = difficulty == 100;
        Assert.Equal(goesAhead, scene.Watcher.AttackDelay > 0f);
        Assert.Equal(!goesAhead, log.Contains("Watcher: Attack Canceled"));
        Assert.Equal(!goesAhead, log.Contains("Watcher: Picked Random Patrol Point"));
    }


    [Fact]
    public void EnemySoundsPlayNearbyAndInTheDoorway()
    {
        NightScene scene = Night.CrawlerStepping(1);

        // Hall A is the first of six points, Hall B one of the last five.
        Assert.DoesNotContain("Crawler nearby", Night.Output(() => Night.Run(0.5f)));
        Assert.Contains("plays 'Crawler nearby'", Night.Output(() => Night.Run(1f)));

        scene = Night.WatcherAtDoorway();
        scene.Game.ToggleCamMonitor();
        // With the monitor down the office camera faces the doorway at z = 5, where the Watcher
        // stands.
        Assert.Contains("plays 'Watcher in the doorway'", Night.Output(() => Night.Run(0.3f)));
    }


    [Fact]
    public void GlobalSoundWaitsBeforeTheSameClipPlaysAgain()
    {
        NightScene scene = Night.Start();
        AudioClip clip = new AudioClip { name = "Clip" };

        string log = Night.Output(() =>
        {
            scene.Game.PlayGlobalSound(clip, 10f);
            // This call falls within 10 s of the first and is skipped; the next, with a wait of 0,
            // plays; 10.5 s later the last plays again, and three plays split the log into four
            // pieces.
            scene.Game.PlayGlobalSound(clip, 10f);
            scene.Game.PlayGlobalSound(clip, 0f);
            Night.Run(10.5f);
            scene.Game.PlayGlobalSound(clip, 10f);
        });

        Assert.Equal(4, log.Split("plays 'Clip'").Length);
    }
}
