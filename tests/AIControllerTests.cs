/*
 * Checks the AI controller on scenes from NightScene.Build: only the first controller survives,
 * enemies begin at the first point of their route, a power-out attack fires once after its
 * countdown while enemies stand still, the saved-by-the-bell check turns true near an attack, and
 * a pause stops both moves and countdowns.
 */
using UnityEngine;
using Xunit;

public class AIControllerTests
{
    [Fact]
    public void SecondControllerDestroysItsOwnObject()
    {
        NightScene scene = NightScene.Build();
        AIController second = new GameObject("Second AI").AddComponent<AIController>();

        string log = Night.Output(() => Engine.RunFrame(0.1f));

        Assert.Contains("Warning: There should only be one AIController", log);
        // The stub's == makes a destroyed object equal to null.
        Assert.True(second.gameObject == null);
        Assert.Same(scene.AI, AIController.instance);
    }


    [Fact]
    public void EnemiesTakeTheFirstPointOfTheirRoute()
    {
        NightScene scene = Night.Start();

        TeleportPoint[] points = scene.CrawlerRoute.TeleportPoints;
        Assert.Same(points[0], scene.Crawler.CurrentPoint);
        Assert.True(points[0].CharacterModel.enabled);
        Assert.False(points[1].CharacterModel.enabled);
        Assert.Same(scene.WatcherRoute.TeleportPoints[0], scene.Watcher.CurrentPoint);
    }


    [Fact]
    public void PowerOutAttackFiresOnceAfterItsCountdown()
    {
        NightScene scene = NightScene.Build();
        scene.Watcher.MovementDelay = new FloatRange { Min = 1f, Max = 1f };
        scene.AI.PowerOutAttackAnimator = new GameObject("Power-out attack").AddComponent<Animator>();
        scene.AI.PowerOutAttackAnimator.gameObject.SetActive(false);
        scene.AI.PowerOutAttackSound = new AudioClip { name = "Power out" };
        Night.Run(0.1f);
        // Raising the monitor first makes the final office-camera check show that the attack put
        // the view back.
        scene.Game.ToggleCamMonitor();
        scene.AI.StartPowerOutAttack();

        string log = Night.Output(() => Night.Run(25f));

        // The Watcher's move timer ran out long before, but no enemy acts during the countdown.
        Assert.Same(scene.WatcherRoute.TeleportPoints[0], scene.Watcher.CurrentPoint);
        Assert.True(scene.Game.GameIsPaused);
        Assert.Same(scene.Game.OfficeCamera, scene.Game.CurrentCamera);
        Assert.True(scene.AI.PowerOutAttackAnimator.gameObject.activeSelf);
        // Splitting gives one more piece than there are matches, so 2 means the jump trigger fired
        // exactly once.
        Assert.Equal(2, log.Split("[animation] Power-out attack trigger 'jump'").Length);
        Assert.Contains("plays 'Power out'", log);
    }


    [Fact]
    public void SavedByTheBellWithinTwoSecondsOfAnAttack()
    {
        NightScene scene = Night.WatcherAtDoorway();
        // AttackDelay is -1 while no countdown runs; the check is expected false once a countdown
        // starts and true once under 2 s remain.
        Night.RunUntil(() => scene.Watcher.AttackDelay >= 0f);
        Assert.False(scene.AI.CheckSavedByTheBellAchievement());
        Night.RunUntil(() => scene.Watcher.AttackDelay < 2f);
        Assert.True(scene.AI.CheckSavedByTheBellAchievement());

        scene = Night.Start();
        scene.AI.PowerOutAttackSound = new AudioClip { name = "Power out" };
        scene.AI.StartPowerOutAttack();
        bool saved = false;
        // Stops at whichever comes first, the check turning true or the pause; saved keeps the
        // last result, so the check must turn true before the attack pauses the game.
        Night.RunUntil(() => (saved = scene.AI.CheckSavedByTheBellAchievement()) || scene.Game.GameIsPaused);
        Assert.True(saved);
    }


    [Fact]
    public void PauseStopsEnemiesAndCountdowns()
    {
        NightScene scene = Night.Start();
        scene.AI.PowerOutAttackSound = new AudioClip { name = "Power out" };
        scene.Game.GameIsPaused = true;

        // Unpaused, the unwatched Crawler moves on its NotViewed timer within 8 s.
        Night.Run(10f);
        scene.AI.StartPowerOutAttack();
        string log = Night.Output(() => Night.Run(21f));

        Assert.Same(scene.CrawlerRoute.TeleportPoints[0], scene.Crawler.CurrentPoint);
        Assert.DoesNotContain("Power out", log);
    }
}
