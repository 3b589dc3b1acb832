/*
 * Each test starts from Host.Reset, so no objects, saved values or pending calls carry over.
 * Console output goes into a buffer that Log reads, and Dispose restores the console. Parallel
 * test runs are off for the assembly because the host, PlayerPrefs and Console are shared static
 * state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the stand-in host afresh and reads what the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Host.Reset();
        // Output is redirected after the reset, so everything the test's own code prints is in
        // Log.
        Console.SetOut(output);
    }

    protected string Log { get { return output.ToString(); } }

    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    /// <summary>
    /// Gives the local date that many days ago as yyyy-MM-dd text. Day(0) is today.
    /// </summary>
    protected static string Day(int daysAgo) { return DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd"); }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>What the menu makes and keeps across scenes.</summary>
    protected static void Services()
    {
        var ads = Host.Add<AdsManager>();
        ads.rewardCoins = 250;
        ads.levelCompleteAdDelay = 1;
        ads.moreGamesUrl = "market://more";
        ads.rateUrl = "market://rate";
        // Makes ten products, product0 to product9, so index 2 is product2, the name the
        // unlock-all test expects in the log.
        Host.Add<Purchaser>().products = Enumerable.Range(0, 10).Select(i => new ProductID { id = "product" + i }).ToArray();
        var services = Host.Add<PlayGameServicesHandler>();
        services.leaderboardId = "leaderboard";
        services.achievementIds = Enumerable.Range(0, 8).Select(i => "ach" + i).ToArray();
    }

    protected static GameObject[] Objects(string name, int count, bool active = false)
    {
        // Each copy is named with its index, such as Buy0 to Buy7. They stay inactive unless asked
        // otherwise, and have no parent.
        return Enumerable.Range(0, count).Select(i =>
        {
            var go = new GameObject(name + i);
            go.SetActive(active);
            return go;
        }).ToArray();
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Setting the parent keeps the world position. A child made at the origin therefore gets a
        // local position equal to minus the parent's position.
        go.transform.parent = parent.transform;
        return go;
    }
}
