/*
 * Tests drive the scene that Program.StartScene builds, one key per frame through Program.Frame,
 * and read private lists through Program.Objects. They check that each bot lands in its own area,
 * how many pooled balls show, which camera shows, and the error logged when there are fewer areas
 * than bots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: Input and Console.Error are shared.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from its own scene, already
    /// past Awake and Start.
    /// </summary>
    readonly List<MonoBehaviour> scene = Program.StartScene();

    [Fact]
    public void RoundStartPlacesEachBotInItsOwnAreaAndDropsTheStartingBalls()
    {
        AssertBotsPlaced();
        AssertBallsShown(20);
    }

    [Fact]
    public void BackspaceResetsTheFieldWithTheNewCount()
    {
        TriballSpawner triballSpawner = scene.OfType<TriballSpawner>().Single();
        // Hiding the bots and moving them to (9, 9, 9), outside every area, means AssertBotsPlaced
        // can only pass if Backspace places them again.
        foreach (GameObject bot in Program.Objects<AreaManager>(scene, "bots"))
        {
            bot.SetActive(false);
            bot.transform.position = new Vector3(9f, 9f, 9f);
        }
        triballSpawner.startingCount = 5;
        Program.Frame(scene, "Backspace");
        AssertBotsPlaced();
        AssertBallsShown(5);

        // With isRandom set, the test accepts any count from 0 to 39 and checks that exactly that
        // many balls show.
        triballSpawner.isRandom = true;
        Program.Frame(scene, "Backspace");
        Assert.InRange(triballSpawner.startingCount, 0, 39);
        AssertBallsShown(triballSpawner.startingCount);
    }

    [Fact]
    public void KeysOneAndTwoShowOneCameraEach()
    {
        CameraManager cameraManager = scene.OfType<CameraManager>().Single();
        Program.Frame(scene, "Alpha2");
        Assert.Equal((false, true), (cameraManager.driverCam.activeSelf, cameraManager.topCam.activeSelf));
        // The lower-case name still counts as Alpha1, since Frame matches KeyCode names ignoring
        // case.
        Program.Frame(scene, "alpha1");
        Assert.Equal((true, false), (cameraManager.driverCam.activeSelf, cameraManager.topCam.activeSelf));
    }

    [Fact]
    public void MoreBotsThanAreasLogsAnErrorAndLeavesTheExtraBotHidden()
    {
        // This leaves only the first of the three areas, so two bots share one area.
        scene.OfType<AreaManager>().Single().GetPointSets().RemoveRange(1, 2);
        StringWriter errors = new StringWriter();
        // The stub's Debug.LogError writes to Console.Error, so redirecting it here captures the
        // message.
        Console.SetError(errors);
        Program.Frame(scene, "Backspace");
        Assert.Contains("Not enough available point sets to spawn all bots", errors.ToString());
        Assert.Equal(new[] { true, false }, Program.Objects<AreaManager>(scene, "bots").Select(bot => bot.activeSelf));
    }

    // Each bot shown inside an area (the example's run from their first corner to their third on
    // every axis), no two in the same area.
    void AssertBotsPlaced()
    {
        List<PointSet> sets = scene.OfType<AreaManager>().Single().GetPointSets();
        List<int> areas = Program.Objects<AreaManager>(scene, "bots").Select(bot =>
        {
            Assert.True(bot.activeSelf);
            Vector3 p = bot.transform.position;
            return sets.FindIndex(set =>
            {
                // For the example's first area, corners 0 and 2 are (-1.75, 0, 0.5) and (-0.75,
                // 0.2, 1.5), giving the low and high bound on each axis.
                Vector3 low = set.points[0].transform.position, high = set.points[2].transform.position;
                return low.x <= p.x && p.x <= high.x && low.y <= p.y && p.y <= high.y && low.z <= p.z && p.z <= high.z;
            });
        }).ToList();
        // FindIndex gives -1 for a bot inside no area.
        Assert.DoesNotContain(-1, areas);
        Assert.Equal(areas.Count, areas.Distinct().Count());
    }

    // The first count of the pool of 40 shown in the drop zone, the rest hidden.
    void AssertBallsShown(int count)
    {
        List<GameObject> balls = Program.Objects<TriballSpawner>(scene, "spawnedTriBalls");
        // The pool stays at 40 whatever count was asked for.
        Assert.Equal(40, balls.Count);
        Assert.All(balls.Take(count), ball =>
        {
            Assert.True(ball.activeSelf);
            Assert.InRange(ball.transform.position.x, -1.75f, 1.75f);
            Assert.Equal(5f, ball.transform.position.y);
            Assert.InRange(ball.transform.position.z, -3.25f, 0.25f);
        });
        Assert.All(balls.Skip(count), ball => Assert.False(ball.activeSelf));
    }
}
