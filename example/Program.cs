// The start: builds the scene and the save files as the game would, runs every job of the save code and prints
// what came back.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Doozy.Engine.UI;
using Fungus;
using MELRERO.Save.ApplicationBusinessRules;
using MELRERO.Save.Frameworks_Drivers;
using MELRERO.Save.InterfaceAdapters;
using MELRERO.UI.MainMenu;
using ST.Items.Domain.DataAccessInterface;
using ST.Save.ApplicationBusinessRules;
using ST.Save.ApplicationBusinessRules.GatewayInterface;
using ST.Save.Components;
using ST.Save.Frameworks_Drivers;
using ST.Save.Frameworks_Drivers.EasySave3;
using ST.Save.FrameWorks_Drivers;
using ST.Save.InterfaceAdapters.Presenters;
using ST.Save.InterfaceAdapters.Presenters.ViewModel;
using ST.Stage.ApplicationBusinessRules;
using UnityEngine;
using UnityEngine.EventSystems;
using StageData = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, ST.Save.FrameWorks_Drivers.FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>>;

public static class Program
{
    /// <summary>
    /// Indents each result under its numbered heading and prints the value through string
    /// concatenation, so a bool shows as True or False.
    /// </summary>
    static void Print(string label, object value) => Console.WriteLine("  " + label + ": " + value);

    /// <summary>
    /// Joins pairs as key=value, so trust=4 and coins=30 print as "trust=4, coins=30". A null array
    /// prints "(none)", so a missing entry is still visible. An empty array prints an empty string.
    /// </summary>
    static string Show(FungusIntegerVariablesStorageManager.SerializedIntegerVariable[] variables) =>
        variables == null ? "(none)" : string.Join(", ", variables.Select(v => v.key + "=" + v.value));

    /// <summary>
    /// Lists every flowchart variable. Only IntegerVariable entries show a value; anything else,
    /// such as the plain "name" variable added in step 2, shows "(not an integer)".
    /// </summary>
    static string Show(Flowchart flowchart) =>
        string.Join(", ", flowchart.Variables.Select(v => v.Key + "=" + (v is IntegerVariable i ? i.Value.ToString() : "(not an integer)")));

    /// <summary>
    /// Looks up the flowchart name, then the key, in the cache's _cache. A miss at either level
    /// gives null, which Show prints as "(none)".
    /// </summary>
    static FungusIntegerVariablesStorageManager.SerializedIntegerVariable[] Saved(FungusIntegerVariablesStorageManager cache, string flowchart, string key) =>
        cache._cache.TryGetValue(flowchart, out var byKey) && byKey.TryGetValue(key, out var variables) ? variables : null;

    /// <summary>
    /// The steps run in order and share state: history, stageId, cache, flowchart and the slot
    /// files carry over from one step to the next. Moving a step changes what later steps print.
    /// </summary>
    public static async Task Main()
    {
        // Each run writes into a new temporary directory, so files from an earlier run are never
        // read. The directory is left in place afterwards.
        string dir = Directory.CreateTempSubdirectory("save-example-").FullName;
        Console.WriteLine("Save files in " + dir);

        Console.WriteLine("1. Stage data at start-up (StageDataLoader.Awake)");
        StageHistory history = new StageHistory();
        history.Enter("forest");
        // The same history object backs stageId, and stageId backs both caches. The later Enter
        // calls on history are what the prints label as the forest and cave stages.
        StageId stageId = new StageId(history);
        FungusIntegerVariablesStorageManager cache = new FungusIntegerVariablesStorageManager(stageId);
        string permanentFile = Path.Combine(dir, "permanent.json");
        PermanentStageDataSaver permanent = new PermanentStageDataSaver(permanentFile);
        permanent.CreateMaxCacheSize();
        // Scene.Variables builds one flowchart entry, here "Gate" -> "state" -> [opened=1].
        // Guide's "checkpoint" holds trust=1 and coins=0 here; the temporary data below gives
        // trust=4 and coins=30 for the same flowchart and key.
        permanent._permanentStageData["Gate"] = Scene.Variables("state", ("opened", 1));
        permanent._permanentStageData["Guide"] = Scene.Variables("checkpoint", ("trust", 1), ("coins", 0));
        permanent.SavePermanentStageData();
        StageData temporary = new StageData { ["Guide"] = Scene.Variables("checkpoint", ("trust", 4), ("coins", 30)) };
        // The loader's fields are set by hand, as the engine's wiring would set them, before Awake
        // is called directly.
        StageDataLoader loader = Scene.Component<StageDataLoader>("StageDataLoader");
        loader._stageDataCache = cache;
        loader._permanentStageData = permanent;
        loader._currentSaveData = new CurrentSaveData(temporary);
        loader.Awake();
        // Checks the reference held by the cache's ReplaceableStageDataLoader after Awake.
        Print("cache's loader is this StageDataLoader", cache.ReplaceableStageDataLoader == loader);
        Print("Gate/state (permanent only)", Show(Saved(cache, "Gate", "state")));
        Print("Guide/checkpoint (temporary over permanent)", Show(Saved(cache, "Guide", "checkpoint")));
        Print("permanent file", File.ReadAllText(permanentFile));

        Console.WriteLine("2. Flowchart integer variables");
        Flowchart flowchart = Scene.Component<Flowchart>("Guide");
        flowchart.Variables.Add(new IntegerVariable { Key = "trust", Value = 5 });
        flowchart.Variables.Add(new IntegerVariable { Key = "coins", Value = 12 });
        // A non-integer variable is added so that Show's "(not an integer)" branch appears in the
        // output.
        flowchart.Variables.Add(new Variable { Key = "name" });
        // Snapshots trust=5 and coins=12 under "checkpoint", zeroes both, then loads the snapshot.
        // The two prints show the values before and after the load.
        cache.SaveFungusVariables(flowchart, "checkpoint");
        flowchart.SetIntegerVariable("trust", 0);
        flowchart.SetIntegerVariable("coins", 0);
        Print("after changing them", Show(flowchart));
        cache.LoadFungusVariables(flowchart, "checkpoint");
        Print("after LoadFungusVariables", Show(flowchart));
        IStageDataCache stageDataCache = cache;
        string slot1 = Path.Combine(dir, "slot1.json");
        // Update runs once per stage: first while history is at forest, then after Enter("cave").
        // Both writes go into slot1.
        stageDataCache.Update(slot1);
        history.Enter("cave");
        stageDataCache.Update(slot1);
        // A second cache over the same stageId starts with nothing in memory. Everything it prints
        // comes from slot1 through LoadAll.
        FungusIntegerVariablesStorageManager fresh = new FungusIntegerVariablesStorageManager(stageId);
        ((IStageDataCache)fresh).LoadAll(slot1);
        Print("a fresh cache loads cave's Guide/checkpoint", Show(Saved(fresh, "Guide", "checkpoint")));
        ((IStageDataCache)fresh).Delete(slot1, "cave");
        ((IStageDataCache)fresh).LoadAll(slot1);
        Print("after Delete(cave), cave's Guide/checkpoint", Show(Saved(fresh, "Guide", "checkpoint")));
        // Entering forest again makes LoadAll read forest's entry, which Delete did not touch.
        history.Enter("forest");
        ((IStageDataCache)fresh).LoadAll(slot1);
        Print("forest's Guide/checkpoint is kept", Show(Saved(fresh, "Guide", "checkpoint")));

        Console.WriteLine("3. Play time (GameTimeSaver)");
        GameTimeSaver timeSaver = new GameTimeSaver();
        timeSaver.Initialize(slot1);
        Print("starts from", timeSaver._gameTime);
        // The 300 ms pause makes the interval between Initialize and Save nonzero. The second
        // saver then reads what the first one stored in slot1.
        Thread.Sleep(300);
        timeSaver.Save(slot1);
        GameTimeSaver nextSession = new GameTimeSaver();
        nextSession.Initialize(slot1);
        Print("next session starts from", nextSession._gameTime);

        Console.WriteLine("4. Current stage id (StageId)");
        // _stages gets one entry per Enter call, so this prints forest -> cave -> forest.
        Print("history", string.Join(" -> ", history._stages.Select(s => s.StageId)));
        Print("GetCurrentId", stageId.GetCurrentId());

        Console.WriteLine("5. Load slots (LoadSlot)");
        string slot2 = Path.Combine(dir, "slot2.json");
        // slot1's forest entry was saved with trust=5. Setting trust to 9 before saving slot2
        // gives slot2 trust=9 with coins=12, so the two clicks at the end of step 5 can be told
        // apart.
        flowchart.SetIntegerVariable("trust", 9);
        cache.SaveFungusVariables(flowchart, "checkpoint");
        stageDataCache.Update(slot2);
        LoadInteractor loadInteractor = new LoadInteractor(cache);
        // Both slots share one LoadInteractor built on cache. Scene.Inject gives each [Inject]
        // field the first binding whose type fits it.
        LoadSlot first = Scene.LoadSlot(slot1, loadInteractor);
        LoadSlot second = Scene.LoadSlot(slot2, loadInteractor);
        first.SendData(new LoadSlotViewModel
        {
            PlayerName = "Mira", WhenSaveLast = "2026-12-13 21:04", TotalPlayedTime = "12:31:05", StageName = "Forest",
            CheckPointName = "Old Gate", PlayerLevel = "Lv. 14", StageImage = new Sprite { name = "forest.png" }
        });
        Print("slot shows", string.Join(" | ", first._playerName.text, first._whenSavedLast.text, first._totalPlayedTime.text,
            first._stageName.text, first._checkPointName.text, first._playerLevel.text, first._stageImage.sprite.name));
        // OnSelect runs once before and once after the slot is handed the manager. The two prints
        // show whether a selection reaches a manager that has not been registered.
        SelectedLoadSlotManager manager = new SelectedLoadSlotManager();
        ((ISelectHandler)first).OnSelect(new BaseEventData());
        Print("selected before RequestSelectedCallback", manager._selectedLoadSlot == null ? "none" : "a slot");
        first.RequestSelectedCallback(manager);
        ((ISelectHandler)first).OnSelect(new BaseEventData());
        Print("selected after OnSelect", manager._selectedLoadSlot == first ? "first slot" : "other");
        // second is registered on the same manager, so its SelectOnInitial is checked against the
        // slot that first left selected.
        second.RequestSelectedCallback(manager);
        second.SelectOnInitial();
        Print("selected after SelectOnInitial", manager._selectedLoadSlot == second ? "second slot" : "other");
        // Through LoadInteractor.Load, each click calls cache.LoadAll with that slot's file, while
        // history is at forest. The prints should follow trust 5, then 9.
        first.OnClick();
        Print("first slot clicked, cache's Guide/checkpoint", Show(Saved(cache, "Guide", "checkpoint")));
        second.OnClick();
        Print("second slot clicked, cache's Guide/checkpoint", Show(Saved(cache, "Guide", "checkpoint")));

        Console.WriteLine("6. Load menu (LoadMenu)");
        LoadMenu loadMenu = Scene.Component<LoadMenu>("LoadMenu");
        loadMenu._loadMenuView = Scene.Component<UIView>("LoadMenuView");
        // Each call is awaited before isVisible is read, so the print sees the finished state.
        await loadMenu.Advanced();
        Print("Advanced: view visible", loadMenu._loadMenuView.isVisible);
        await loadMenu.Retreated();
        Print("Retreated: view visible", loadMenu._loadMenuView.isVisible);

        Console.WriteLine("7. Main menu load button (LoadDriver)");
        LoadMenuDisplayInteractor display = Scene.Component<LoadMenuDisplayInteractor>("LoadMenuDisplay");
        display._mainMenuView = Scene.Component<UIView>("MainMenuView");
        display._saveSlotView = Scene.Component<UIView>("SaveSlotView");
        // The main menu is shown first, so the prints after OnClick show what OnClick changed on
        // each view.
        display._mainMenuView.Show();
        LoadMenuRepository repository = Scene.Component<LoadMenuRepository>("LoadMenuRepository");
        CachedButtonSelector selector = Scene.Component<CachedButtonSelector>("ButtonSelector");
        LoadDriver driver = Scene.Component<LoadDriver>("LoadButton");
        CachedSelectedElement loadButton = driver.gameObject.AddComponent<CachedSelectedElement>();
        Doozy.Engine.UI.UIButton uiButton = Scene.Child<Doozy.Engine.UI.UIButton>(driver.gameObject, "Button");
        // The interactor and the repository must already exist when the private Reset runs, since
        // the print checks Reset's result against them. Scene.CallPrivate reaches Reset through
        // reflection.
        Scene.CallPrivate(driver, "Reset");
        Print("Reset found the interactor and the repository", driver._loadMenuDisplayInteractor == display && driver._loadMenuDataRepository == repository);
        driver._cachedButtonSelector = selector;
        driver._loadButton = loadButton;
        // Awake runs after the UIButton child exists, which lets the next line compare the two.
        driver.Awake();
        Print("Awake found the child UIButton", driver._uiButton == uiButton);
        driver.OnClick();
        Print("OnClick: main menu visible", display._mainMenuView.isVisible);
        Print("OnClick: save slot menu visible", display._saveSlotView.isVisible);
        Print("OnClick: element to select again is the load button", selector._elementToSelect == loadButton);

        Console.WriteLine("8. IL2CPP proxies on the stand-in runtime");
        // Install sets every native body and static key used below, so it must run before any
        // proxy call. The _installed flag makes any later call return at once.
        NativeGame.Install();
        string nativeFile = Path.Combine(dir, "native.json");
        PermanentStageData permanentData = new PermanentStageData();
        permanentData.Save("bridgeRepaired", true);
        // Load falls back to its second argument when the key is absent, so "unknown" gives false.
        Print("PermanentStageData Load(bridgeRepaired) / Load(unknown, false)", permanentData.Load("bridgeRepaired", false) + " / " + permanentData.Load("unknown", false));
        permanentData.Update(nativeFile);
        PermanentStageData reloaded = new PermanentStageData();
        reloaded.LoadAll(nativeFile);
        // The new object starts with the empty _saveData from its constructor body. LoadAll then
        // merges the file's "PermanentStageData" entry into it, so the count should be 1.
        Print("PermanentStageData LoadAll in a new object, bridgeRepaired", reloaded.Load("bridgeRepaired", false) + "; STAGE_DATA_KEY " + PermanentStageData.STAGE_DATA_KEY + "; _saveData has " + reloaded._saveData.Count);

        StageDataStorage storage = new StageDataStorage();
        // Flags makes a stage's inner dictionary on first use. Both stages reach nativeFile
        // through Update, then Delete reads the file, removes cave and writes it back.
        storage.Save("chestOpened", true, "forest");
        storage.Save("chestOpened", false, "cave");
        storage.Update(nativeFile);
        storage.Delete(nativeFile, "cave");
        StageDataStorage reloadedStorage = new StageDataStorage();
        reloadedStorage.LoadAll(nativeFile);
        Print("StageDataStorage after Delete(path, cave): stages", string.Join(", ", reloadedStorage._saveDataDictionary.Select(s => s.Key)) + "; forest chestOpened " + reloadedStorage.Load("chestOpened", false, "forest") + "; STAGE_DATA_KEY " + StageDataStorage.STAGE_DATA_KEY);
        try
        {
            // cave is already gone, so Remove returns false and the native body throws
            // InvalidOperationException. It arrives here as an Il2CppException whose message names
            // the stage and the file.
            storage.Delete(nativeFile, "cave");
        }
        catch (Il2CppInterop.Runtime.Il2CppException e)
        {
            Print("Delete of a stage no longer there: native exception", e.Message);
        }

        string backedUp = Path.Combine(dir, "backed-up.json");
        // The path is written into the native ES3Settings' path field, which NeedRestore and
        // RestoreOrNothing read back.
        ES3Settings settings = NativeGame.Settings(backedUp);
        BackUpSaver backUpSaver = new BackUpSaver();
        // The file does not exist yet, so no .bak is made. EndSave stores the mark as true, so
        // NeedRestoreBackUp gives False and RestoreOrNothing returns False without copying.
        backUpSaver.BeginSave(backedUp);
        ES3.Save("gold", 100, backedUp);
        backUpSaver.EndSave(backedUp);
        Print("BackUpSaver after EndSave: NeedRestoreBackUp / RestoreOrNothing", BackUpSaver.NeedRestoreBackUp(settings) + " / " + backUpSaver.RestoreOrNothing(settings));
        // This BeginSave copies gold=100 with its mark into the .bak file and deletes the mark.
        // Without EndSave the mark stays missing, so NeedRestoreBackUp is True and
        // RestoreOrNothing copies the back-up over. NeedRestoreBackUp must be evaluated first,
        // because the restore brings the mark back.
        backUpSaver.BeginSave(backedUp);
        ES3.Save("gold", -1, backedUp);
        Print("BackUpSaver save broken off: NeedRestoreBackUp / RestoreOrNothing", BackUpSaver.NeedRestoreBackUp(settings) + " / " + backUpSaver.RestoreOrNothing(settings));
        // After the restore, gold reads 100 again, not -1.
        Print("BackUpSaver restored gold; SAVE_COMPLETED_MARK", ES3.Load("gold", backedUp, 0) + "; " + BackUpSaver.SAVE_COMPLETED_MARK);

        string committed = Path.Combine(dir, "committed.json");
        ISaveFile saveFile = new CachedSaveFile();
        saveFile.Save("playerName", "Mira");
        // 14 is a value type, so it is boxed as an int; the string is kept as it is. ToManaged
        // turns both back into managed values for the print.
        saveFile.Save("playerLevel", 14);
        CachedSaveFile cachedSaveFile = (CachedSaveFile)saveFile;
        Print("CachedSaveFile _cachedDiff", string.Join(", ", cachedSaveFile._cachedDiff.Select(d => d.Key + "=" + NativeGame.ToManaged(d.Value.Pointer))));
        // Commit saves each cached key to the settings' file and then clears the cache, so the
        // count prints 0.
        cachedSaveFile.Commit(NativeGame.Settings(committed));
        Print("CachedSaveFile after Commit: file / _cachedDiff entries", File.ReadAllText(committed) + " / " + cachedSaveFile._cachedDiff.Count);

        // New<T> allocates a native object of each interface's class to stand in for the three
        // gateways.
        ICheckPointGateway checkPointGateway = new ICheckPointGateway(NativeGame.New<ICheckPointGateway>());
        IItemSaver itemSaver = new IItemSaver(NativeGame.New<IItemSaver>());
        IItemShortcutLoader itemShortcutLoader = new IItemShortcutLoader(NativeGame.New<IItemShortcutLoader>());
        SaveDataInitializer initializer = new SaveDataInitializer(checkPointGateway, itemSaver, itemShortcutLoader);
        // Pointers are compared because each field read can hand back a new wrapper over the same
        // native object.
        Print("SaveDataInitializer keeps the gateways in order", initializer._checkPointGateway.Pointer == checkPointGateway.Pointer
            && initializer._itemSaver.Pointer == itemSaver.Pointer && initializer._itemShortcutLoader.Pointer == itemShortcutLoader.Pointer);
        string initialized = Path.Combine(dir, "initialized.json");
        initializer.Initialize(initialized);
        Print("SaveDataInitializer.Initialize wrote", File.ReadAllText(initialized));
        try
        {
            // The null item saver arrives as a zero pointer and is stored as null. Initialize then
            // throws before anything is written.
            new SaveDataInitializer(checkPointGateway, null, itemShortcutLoader).Initialize(initialized);
        }
        catch (Il2CppInterop.Runtime.Il2CppException e)
        {
            Print("Initialize without an item saver: native exception", e.Message);
        }

        LoadSlotFactory factory = new LoadSlotFactory();
        // _parent is unset, so Awake gives it a new native Transform. Create returns a zero
        // pointer while _loadMenuPrefab is null, which comes back as null.
        factory.Awake();
        Print("LoadSlotFactory Awake set _parent", factory._parent != null ? "a native Transform " + factory._parent.Pointer.ToString("x") : "null");
        Print("LoadSlotFactory Create without a prefab", factory.Create() == null ? "null" : "a view");
        GameObject prefab = new GameObject(NativeGame.NewNative("UnityEngine.CoreModule.dll", "UnityEngine", "GameObject"));
        factory._loadMenuPrefab = prefab;
        Zenject.DiContainer container = new Zenject.DiContainer(NativeGame.NewNative("Zenject.dll", "Zenject", "DiContainer"));
        factory._container = container;
        // With a prefab set, Create returns a newly allocated ILoadSlotView object.
        var view = factory.Create();
        Print("LoadSlotFactory Create with a prefab", view == null ? "null" : "ILoadSlotView over native " + view.Pointer.ToString("x"));
        Print("LoadSlotFactory _loadMenuPrefab / _container read back what was written", (factory._loadMenuPrefab.Pointer == prefab.Pointer) + " / " + (factory._container.Pointer == container.Pointer));
        try
        {
            // A wrapper over a zero pointer has no native fields to reach. The catch prints the
            // NullReferenceException message.
            new PermanentStageData(IntPtr.Zero).Save("bridgeRepaired", true);
        }
        catch (NullReferenceException e)
        {
            Print("a wrapper over no native object", e.Message);
        }
    }
}
