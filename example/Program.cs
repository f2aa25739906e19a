using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part for one night: builds the scene and runs frames at a fixed step until an
/// attack pauses the game, or until the given number of seconds have passed.
/// </summary>
public static class Program
{
    const float FrameStep = 1f / 30f;
    const float DefaultSeconds = 300f;


    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : DefaultSeconds;
        NightScene scene = NightScene.Build();

        float start = Time.time;
        while (!scene.Game.GameIsPaused && Time.time - start < seconds)
        {
            Engine.RunFrame(FrameStep);
        }

        string result = scene.Game.GameIsPaused ? "lost" : "not lost";
        System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "The night ran {0:F1} s and was {1}.", Time.time - start, result));
    }
}
