using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static instances, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's night scene for the tests, a tenth of a second a frame.
/// </summary>
static class Night
{
    /// <summary>
    /// The scene after its Awake and Start, and the Start of the visibility controllers that the
    /// routes add: the Crawler in Hall A, the Watcher in the dark closet.
    /// </summary>
    public static NightScene Start()
    {
        NightScene scene = NightScene.Build();
        Run(0.2f);
        return scene;
    }


    /// <summary>
    /// Unwatched, the Crawler moves forward by step points a second, from Hall A to the doorway.
    /// </summary>
    public static NightScene CrawlerStepping(int step)
    {
        NightScene scene = NightScene.Build();
        scene.Crawler.NotViewedDelay = new FloatRange { Min = 1f, Max = 1f };
        scene.CrawlerRoute.ForwardMoveWeight = 100;
        scene.CrawlerRoute.ForwardsRange = new IntRange { Min = step, Max = step };
        return scene;
    }


    /// <summary>
    /// At difficulty 100 the Watcher leaves the dark closet for the doorway, unseen through the
    /// raised monitor, and waits there on a long attack countdown with a long move timer.
    /// </summary>
    public static NightScene WatcherAtDoorway()
    {
        NightScene scene = NightScene.Build();
        scene.Game.CurrentLevel.level_Difficulty = 100;
        scene.Watcher.MovementDelay = new FloatRange { Min = 1f, Max = 1f };
        Run(0.1f);
        scene.Watcher.MovementDelay = new FloatRange { Min = 100f, Max = 100f };
        scene.Game.ToggleCamMonitor();
        Run(1.2f);
        Assert.Same(scene.WatcherRoute.TeleportPoints[3], scene.Watcher.CurrentPoint);
        return scene;
    }


    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10f); i++)
        {
            Engine.RunFrame(0.1f);
        }
    }


    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            Engine.RunFrame(0.1f);
        }
    }


    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }

        return output.ToString();
    }
}
