/*
 * Checks the managed wrappers whose work is done by native code set up through NativeGame.Install.
 * PermanentStageData and StageDataStorage keep flags, write them with Update and read them back
 * with LoadAll; BackUpSaver detects and restores a save left between BeginSave and EndSave;
 * CachedSaveFile holds typed values until Commit. Other tests check that native code keeps the
 * objects handed to it, and how native exceptions and zero pointers fail.
 */
using System;
using System.IO;
using System.Linq;
using Il2CppInterop.Runtime;
using ST.Items.Domain.DataAccessInterface;
using ST.Save.ApplicationBusinessRules;
using ST.Save.Components;
using ST.Save.Frameworks_Drivers;
using ST.Save.Frameworks_Drivers.EasySave3;
using ST.Save.FrameWorks_Drivers;
using ST.Stage.ApplicationBusinessRules;
using UnityEngine;
using Xunit;

public class ProxyTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own directory and runs
    /// NativeGame.Install afresh.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory("save-tests-").FullName;

    public ProxyTests()
    {
        NativeGame.Install();
    }

    [Fact]
    public void PermanentStageDataKeepsFlagsAndReloadsThemFromTheSaveFile()
    {
        string file = Path.Combine(_dir, "native.json");
        PermanentStageData data = new PermanentStageData();
        data.Save("bridgeRepaired", true);
        // Update writes the flags to the file, and a second instance reads them back with LoadAll.
        data.Update(file);

        PermanentStageData reloaded = new PermanentStageData();
        reloaded.LoadAll(file);

        Assert.True(reloaded.Load("bridgeRepaired", false));
        // An unknown key yields whichever default is passed in.
        Assert.True(reloaded.Load("unknown", true));
        Assert.False(reloaded.Load("unknown", false));
        Assert.Equal(1, reloaded._saveData.Count);
        Assert.Contains("\"PermanentStageData\"", File.ReadAllText(file));
    }

    [Fact]
    public void StageDataStorageDeletesOneStageGivenPathThenStageId()
    {
        string file = Path.Combine(_dir, "native.json");
        StageDataStorage storage = new StageDataStorage();
        storage.Save("chestOpened", true, "forest");
        storage.Save("chestOpened", true, "cave");
        storage.Update(file);

        // Delete takes the path, then the stage id; only cave is removed and forest keeps its
        // flag.
        storage.Delete(file, "cave");
        StageDataStorage reloaded = new StageDataStorage();
        reloaded.LoadAll(file);

        Assert.Equal(new[] { "forest" }, reloaded._saveDataDictionary.Select(s => s.Key));
        Assert.True(reloaded.Load("chestOpened", false, "forest"));
    }

    [Fact]
    public void BackUpSaverReturnsWhatNativeAnswers()
    {
        string file = Path.Combine(_dir, "slot.json");
        ES3Settings settings = NativeGame.Settings(file);
        BackUpSaver saver = new BackUpSaver();
        // BeginSave followed by EndSave marks the save complete, so no restore is needed.
        saver.BeginSave(file);
        ES3.Save("gold", 100, file);
        saver.EndSave(file);
        Assert.False(BackUpSaver.NeedRestoreBackUp(settings));
        Assert.False(saver.RestoreOrNothing(settings));

        // A BeginSave with no EndSave leaves the save unfinished: gold becomes -1, a restore is
        // needed, and RestoreOrNothing brings back the completed save's 100.
        saver.BeginSave(file);
        ES3.Save("gold", -1, file);

        Assert.True(BackUpSaver.NeedRestoreBackUp(settings));
        Assert.True(saver.RestoreOrNothing(settings));
        Assert.Equal(100, ES3.Load("gold", file, 0));
        Assert.Equal("SaveCompleted", BackUpSaver.SAVE_COMPLETED_MARK);
    }

    [Fact]
    public void CachedSaveFileKeepsValuesOfEachTypeUntilCommit()
    {
        string file = Path.Combine(_dir, "committed.json");
        CachedSaveFile cached = new CachedSaveFile();
        ISaveFile saveFile = cached;
        // Values saved through ISaveFile wait in _cachedDiff as native objects, read back here
        // from their pointers.
        saveFile.Save("playerName", "Mira");
        saveFile.Save("playerLevel", 14);
        Assert.Equal("Mira", NativeGame.ToManaged(cached._cachedDiff["playerName"].Pointer));
        Assert.Equal(14, NativeGame.ToManaged(cached._cachedDiff["playerLevel"].Pointer));

        // Commit writes every cached value to the settings' file and empties _cachedDiff.
        cached.Commit(NativeGame.Settings(file));

        Assert.Equal(0, cached._cachedDiff.Count);
        Assert.Equal(14, ES3.Load("playerLevel", file, 0));
        Assert.Equal("Mira", ES3.Load<string>("playerName", file, null));
    }

    [Fact]
    public void SaveDataInitializerHandsItsGatewaysToNativeInOrder()
    {
        // Each gateway wraps a new native instance, so the pointer checks below show the same
        // objects were kept.
        ICheckPointGateway checkPoint = new ICheckPointGateway(NativeGame.New<ICheckPointGateway>());
        IItemSaver itemSaver = new IItemSaver(NativeGame.New<IItemSaver>());
        IItemShortcutLoader shortcutLoader = new IItemShortcutLoader(NativeGame.New<IItemShortcutLoader>());
        string file = Path.Combine(_dir, "initialized.json");

        SaveDataInitializer initializer = new SaveDataInitializer(checkPoint, itemSaver, shortcutLoader);
        initializer.Initialize(file);

        Assert.Equal(checkPoint.Pointer, initializer._checkPointGateway.Pointer);
        Assert.Equal(itemSaver.Pointer, initializer._itemSaver.Pointer);
        Assert.Equal(shortcutLoader.Pointer, initializer._itemShortcutLoader.Pointer);
        Assert.True(ES3.Load("Initialized", file, false));
    }

    [Fact]
    public void LoadSlotFactoryWrapsTheNativeViewOrGivesNull()
    {
        LoadSlotFactory factory = new LoadSlotFactory();
        factory.Awake();
        Assert.NotNull(factory._parent);
        Assert.Null(factory.Create());
        GameObject prefab = new GameObject(NativeGame.NewNative("UnityEngine.CoreModule.dll", "UnityEngine", "GameObject"));

        factory._loadMenuPrefab = prefab;

        Assert.Equal(prefab.Pointer, factory._loadMenuPrefab.Pointer);
        // Once a prefab is set, Create wraps a native view whose pointer is not zero.
        Assert.NotEqual(IntPtr.Zero, factory.Create().Pointer);
    }

    [Fact]
    public void NativeExceptionSurfacesFromTheWrappersMethod()
    {
        // The two null gateways make the native Initialize throw.
        SaveDataInitializer initializer = new SaveDataInitializer(new ICheckPointGateway(NativeGame.New<ICheckPointGateway>()), null, null);

        Il2CppException e = Assert.Throws<Il2CppException>(() => initializer.Initialize(Path.Combine(_dir, "slot.json")));
        Assert.Contains("missing a gateway", e.Message);
        Assert.Throws<Il2CppException>(() => new StageDataStorage().Delete(Path.Combine(_dir, "none.json"), "cave"));
    }

    [Fact]
    public void WrapperOverNoNativeObjectThrowsBeforeCallingNative()
    {
        string file = Path.Combine(_dir, "slot.json");

        // The wrapper over IntPtr.Zero throws before native code runs, so the file is never
        // written.
        Assert.Throws<NullReferenceException>(() => new BackUpSaver(IntPtr.Zero).EndSave(file));
        Assert.False(File.Exists(file));
    }
}
