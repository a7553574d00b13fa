using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's objects and MatchSim's fields are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene built by the example, with stubs/feeds as the feed
/// servers, an empty persistent data folder and the log captured.</summary>
public abstract class SceneTest : IDisposable
{
    protected static readonly string Feeds = FindFeeds(AppContext.BaseDirectory);
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;
    protected readonly StringWriter log = new StringWriter();

    static string FindFeeds(string folder) =>
        Directory.Exists(Path.Combine(folder, "stubs", "feeds")) ? Path.Combine(folder, "stubs", "feeds") : FindFeeds(Path.GetDirectoryName(folder));

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("FEEDS_PATH", Feeds);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Console.SetError(log);
        Game.Build();
    }

    protected static T Get<T>(string name) => Game.Find(name).GetComponent<T>();
    protected static MyTeamDatabase Database => Get<MyTeamDatabase>("myteam");
    protected static playerInventory Inventory => Get<playerInventory>("myclub");

    protected static void Click(params string[] lines)
    {
        foreach (string line in lines) Assert.Null(Game.Click(line));
    }

    public void Dispose() => Directory.Delete(data, true);
}
