/*
 * Checks the Crawler's route in the started night scene: the attack and patrol point lookups, each
 * point's index and the visibility controller that links back to it, and how the next route point
 * follows fixed forward and backward step ranges without leaving the first and last points.
 */
using UnityEngine;
using Xunit;

public class RouteTests
{
    [Fact]
    public void RouteSortsNumbersAndStepsThroughItsPoints()
    {
        NightScene scene = Night.Start();
        Route route = scene.CrawlerRoute;
        TeleportPoint[] points = route.TeleportPoints;

        Assert.Same(points[5], route.GetRandomAttackPoint());
        Assert.False(route.GetRandomPatrolPoint().canAttack);
        Assert.Equal(4, points[4].RouteIndex);
        Assert.Same(points[2], points[2].GetComponentInChildren<VisibilityController>().teleportPoint);

        route.ForwardMoveWeight = 100;
        route.ForwardsRange = new IntRange { Min = 2, Max = 2 };
        Assert.Same(points[2], route.GetNextRoutePoint());
    }


    [Fact]
    public void NextRoutePointIsHeldAtBothEnds()
    {
        NightScene scene = Night.Start();
        Route route = scene.CrawlerRoute;
        TeleportPoint[] points = route.TeleportPoints;

        route.ForwardMoveWeight = 1;
        route.BackwardsRange = new IntRange { Min = 1, Max = 1 };
        Assert.Same(points[0], route.GetNextRoutePoint());

        route.ForwardMoveWeight = 100;
        route.ForwardsRange = new IntRange { Min = 9, Max = 9 };
        // A forward step of 9 passes index 5 from any point, so the last point is returned, and a
        // second call still stays there.
        Assert.Same(points[5], route.GetNextRoutePoint());
        Assert.Same(points[5], route.GetNextRoutePoint());
    }
}
