/*
 * Covers stage data kept in Fungus integer variables. FungusIntegerVariablesStorageManager copies
 * a flowchart's integer variables into a cache keyed by flowchart name and save key, and files
 * that cache per stage id from StageHistory, reading back only the current stage's data.
 * StageDataLoader.Awake lays the current save over the shared permanent file without changing that
 * file, and GameTimeSaver carries play time across saves.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Fungus;
using ST.Save.ApplicationBusinessRules;
using ST.Save.ApplicationBusinessRules.GatewayInterface;
using ST.Save.FrameWorks_Drivers;
using ST.Stage.ApplicationBusinessRules;
using Xunit;
using StageData = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, ST.Save.FrameWorks_Drivers.FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>>;

public class StageDataTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test has its own directory, history and cache.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory("save-tests-").FullName;
    readonly StageHistory _history = new StageHistory();
    readonly FungusIntegerVariablesStorageManager _cache;

    public StageDataTests()
    {
        _history.Enter("forest");
        _cache = new FungusIntegerVariablesStorageManager(new StageId(_history));
    }

    static int Value(FungusIntegerVariablesStorageManager cache, string flowchart, string key, string variable) =>
        cache._cache[flowchart][key].Single(v => v.key == variable).value;

    /// <summary>
    /// Adds a non-integer Variable beside trust, to show only integer variables are stored.
    /// </summary>
    static Flowchart Guide(int trust, string name = "Guide")
    {
        Flowchart flowchart = Scene.Component<Flowchart>(name);
        flowchart.Variables.Add(new IntegerVariable { Key = "trust", Value = trust });
        flowchart.Variables.Add(new Variable { Key = "name" });
        return flowchart;
    }

    [Fact]
    public void AwakeLoadsPermanentDataWithTemporaryDataLaidOverAndKeepsThePermanentFile()
    {
        string file = Path.Combine(_dir, "permanent.json");
        PermanentStageDataSaver permanent = new PermanentStageDataSaver(file);
        permanent.CreateMaxCacheSize();
        // Permanent data holds Gate opened 1 and Guide trust 1; the current save below sets Guide
        // trust 4.
        permanent._permanentStageData["Gate"] = Scene.Variables("state", ("opened", 1));
        permanent._permanentStageData["Guide"] = Scene.Variables("checkpoint", ("trust", 1));
        permanent.SavePermanentStageData();
        StageDataLoader loader = Scene.Component<StageDataLoader>("StageDataLoader");
        loader._stageDataCache = _cache;
        loader._permanentStageData = new PermanentStageDataSaver(file);
        loader._currentSaveData = new CurrentSaveData(new StageData { ["Guide"] = Scene.Variables("checkpoint", ("trust", 4)) });

        // Awake registers the loader with the cache; Gate keeps 1 from the permanent file, Guide's
        // trust becomes 4 from the current save.
        loader.Awake();

        Assert.Same(loader, _cache.ReplaceableStageDataLoader);
        Assert.Equal(1, Value(_cache, "Gate", "state", "opened"));
        Assert.Equal(4, Value(_cache, "Guide", "checkpoint", "trust"));
        // Rereading the file shows trust 4 was not written back; the permanent value stays 1.
        PermanentStageDataSaver saved = new PermanentStageDataSaver(file);
        saved.CreateMaxCacheSize();
        Assert.Equal(1, saved.GetCopyPermanentStageData()["Guide"]["checkpoint"][0].value);
    }

    [Fact]
    public void SavedIntegerVariablesLoadBackAndOthersAreLeftAlone()
    {
        Flowchart flowchart = Guide(5);
        _cache.SaveFungusVariables(flowchart, "checkpoint");
        // Setting trust to 0 shows the load restores the saved 5.
        flowchart.SetIntegerVariable("trust", 0);

        _cache.LoadFungusVariables(flowchart, "checkpoint");

        Assert.Equal(5, ((IntegerVariable)flowchart.Variables[0]).Value);
        Assert.Equal(new[] { "trust" }, _cache._cache["Guide"]["checkpoint"].Select(v => v.key));
    }

    [Fact]
    public void UnknownFlowchartOrKeyLeavesVariablesUnchanged()
    {
        Flowchart flowchart = Guide(5);
        _cache.SaveFungusVariables(flowchart, "checkpoint");
        flowchart.SetIntegerVariable("trust", 2);
        Flowchart unknown = Guide(3, "Unknown");

        // An unknown save key or flowchart changes nothing: trust stays 2 and 3.
        _cache.LoadFungusVariables(flowchart, "other key");
        _cache.LoadFungusVariables(unknown, "checkpoint");

        Assert.Equal(2, ((IntegerVariable)flowchart.Variables[0]).Value);
        Assert.Equal(3, ((IntegerVariable)unknown.Variables[0]).Value);
    }

    [Fact]
    public void StageDataIsSavedPerStageAndDeletingOneStageKeepsTheOthers()
    {
        string file = Path.Combine(_dir, "slot.json");
        _cache.SaveFungusVariables(Guide(5), "checkpoint");
        IStageDataCache stageDataCache = _cache;
        // Writes forest's data (trust 5); after entering cave, the next Update writes cave's
        // (trust 9) beside it.
        stageDataCache.Update(file);
        _history.Enter("cave");
        _cache.SaveFungusVariables(Guide(9), "checkpoint");
        stageDataCache.Update(file);
        FungusIntegerVariablesStorageManager fresh = new FungusIntegerVariablesStorageManager(new StageId(_history));
        IStageDataCache freshCache = fresh;

        freshCache.LoadAll(file);
        Assert.Equal(9, Value(fresh, "Guide", "checkpoint", "trust"));

        // With cave deleted, reloading in cave gives an empty cache, while entering forest again
        // brings back trust 5.
        freshCache.Delete(file, "cave");
        freshCache.LoadAll(file);
        Assert.Empty(fresh._cache);
        _history.Enter("forest");
        freshCache.LoadAll(file);
        Assert.Equal(5, Value(fresh, "Guide", "checkpoint", "trust"));
    }

    [Fact]
    public void PlayTimeStartsFromZeroWithoutASaveAndThenFromTheSavedTotal()
    {
        string file = Path.Combine(_dir, "slot.json");
        GameTimeSaver first = new GameTimeSaver();
        first.Initialize(file);
        Assert.Equal(System.TimeSpan.Zero, first._gameTime);
        // After 50 ms, Save stores at least that total, which the next Initialize starts from;
        // 5000 ms is a loose upper bound.
        Thread.Sleep(50);
        first.Save(file);

        GameTimeSaver next = new GameTimeSaver();
        next.Initialize(file);

        Assert.InRange(next._gameTime.TotalMilliseconds, 50, 5000);
    }

    [Fact]
    public void CurrentIdIsTheLastStageEntered()
    {
        _history.Enter("cave");

        Assert.Equal("cave", new StageId(_history).GetCurrentId());
    }
}
