using UnityEngine;
using Xunit;

public class TeleportPointTests
{
    [Fact]
    public void PointFindsItsHiddenModelAndSound()
    {
        Engine.LoadEmptyScene();
        TeleportPoint point = new GameObject("Point").AddComponent<TeleportPoint>();
        GameObject model = new GameObject("Model");
        model.transform.parent = point.transform;
        Renderer renderer = model.AddComponent<Renderer>();
        AudioSource sound = model.AddComponent<AudioSource>();

        Engine.RunFrame(0.1f);

        Assert.Same(renderer, point.CharacterModel);
        Assert.Same(sound, point.CharacterSound);
        Assert.False(renderer.enabled);
        Assert.False(sound.enabled);
    }


    [Fact]
    public void PointIsSeenOnScreenWithAClearLineFromTheCurrentCamera()
    {
        NightScene scene = Night.Start();
        TeleportPoint hall = scene.Crawler.CurrentPoint;
        TeleportPoint doorway = scene.CrawlerRoute.TeleportPoints[5];

        scene.Game.ToggleCamMonitor();
        Engine.RunFrame(0.1f);
        Assert.True(hall.isVisible);
        hall.CharacterModel.enabled = false;
        Engine.RunFrame(0.1f);
        Assert.False(hall.isVisible);

        scene.Game.ToggleCamMonitor();
        doorway.CharacterModel.enabled = true;
        doorway.GetComponentInChildren<VisibilityController>().debugRay = true;
        string log = Night.Output(() => Engine.RunFrame(0.1f));
        Assert.True(doorway.isVisible);
        Assert.Contains("[gizmo] line from (0.00, 0.00, 0.00) to (0.00, 0.00, 5.00)", log);

        // From the monitor the wall is in the way: the point is checked again at the switch itself.
        scene.Game.ToggleCamMonitor();
        Assert.False(doorway.isVisible);

        // On screen from the office camera turned to the rooms, but behind the wall; on screen with
        // a clear line from the monitor, so it is seen at the switch.
        scene.Game.ToggleCamMonitor();
        scene.Game.OfficeCamera.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        hall.CharacterModel.enabled = true;
        Engine.RunFrame(0.1f);
        Assert.False(hall.isVisible);
        scene.Game.ToggleCamMonitor();
        Assert.True(hall.isVisible);
    }
}
