/*
 * Exercises the load menu from slot to button. A LoadSlot shows each field of the
 * LoadSlotViewModel it is sent, and its click replaces the shared
 * FungusIntegerVariablesStorageManager cache with its own save file's data. Selection reaches a
 * SelectedLoadSlotManager only after RequestSelectedCallback hands it over. LoadMenu shows and
 * hides its view, and LoadDriver fills its fields from the scene in Reset and Awake before its
 * click switches menus.
 */
using System.IO;
using System.Threading.Tasks;
using Doozy.Engine.UI;
using Fungus;
using MELRERO.Save.ApplicationBusinessRules;
using MELRERO.Save.Frameworks_Drivers;
using MELRERO.Save.InterfaceAdapters;
using MELRERO.UI.MainMenu;
using ST.Save.ApplicationBusinessRules;
using ST.Save.ApplicationBusinessRules.GatewayInterface;
using ST.Save.Frameworks_Drivers;
using ST.Save.FrameWorks_Drivers;
using ST.Save.InterfaceAdapters.Presenters;
using ST.Save.InterfaceAdapters.Presenters.ViewModel;
using ST.Stage.ApplicationBusinessRules;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LoadMenuTests
{
    [Fact]
    public void SlotShowsItsSaveAndAClickLoadsThatSave()
    {
        string dir = Directory.CreateTempSubdirectory("save-tests-").FullName;
        StageHistory history = new StageHistory();
        history.Enter("forest");
        // The cache files data under the current stage id, forest here.
        FungusIntegerVariablesStorageManager cache = new FungusIntegerVariablesStorageManager(new StageId(history));
        Flowchart guide = Scene.Component<Flowchart>("Guide");
        guide.Variables.Add(new IntegerVariable { Key = "trust", Value = 5 });
        // Stores the flowchart's integer variables under the save key checkpoint, trust being 5.
        cache.SaveFungusVariables(guide, "checkpoint");
        ((IStageDataCache)cache).Update(Path.Combine(dir, "slot1.json"));
        // Clearing between the two Update calls leaves slot2.json with no stage data while
        // slot1.json keeps trust 5.
        cache._cache.Clear();
        ((IStageDataCache)cache).Update(Path.Combine(dir, "slot2.json"));
        LoadSlot first = Scene.LoadSlot(Path.Combine(dir, "slot1.json"), new LoadInteractor(cache));
        LoadSlot second = Scene.LoadSlot(Path.Combine(dir, "slot2.json"), new LoadInteractor(cache));
        Sprite forest = new Sprite();

        first.SendData(new LoadSlotViewModel { PlayerName = "Mira", WhenSaveLast = "yesterday", TotalPlayedTime = "12:31", StageName = "Forest", CheckPointName = "Gate", PlayerLevel = "14", StageImage = forest });
        // The click loads slot1.json into the shared cache, bringing back the Guide value 5
        // cleared above.
        first.OnClick();

        Assert.Equal(new[] { "Mira", "yesterday", "12:31", "Forest", "Gate", "14" }, new[] { first._playerName.text, first._whenSavedLast.text, first._totalPlayedTime.text, first._stageName.text, first._checkPointName.text, first._playerLevel.text });
        Assert.Same(forest, first._stageImage.sprite);
        Assert.Equal(5, cache._cache["Guide"]["checkpoint"][0].value);
        // Loading the empty slot2.json empties the cache, so a load replaces rather than merges.
        second.OnClick();
        Assert.Empty(cache._cache);
    }

    [Fact]
    public void SelectionReachesTheManagerOnlyOnceItIsSet()
    {
        LoadSlot first = Scene.LoadSlot("slot1", new LoadInteractor(null));
        LoadSlot second = Scene.LoadSlot("slot2", new LoadInteractor(null));
        SelectedLoadSlotManager manager = new SelectedLoadSlotManager();

        ((ISelectHandler)first).OnSelect(new BaseEventData());
        // A select event before RequestSelectedCallback records nothing.
        Assert.Null(manager._selectedLoadSlot);
        first.RequestSelectedCallback(manager);
        ((ISelectHandler)first).OnSelect(new BaseEventData());
        Assert.Same(first, manager._selectedLoadSlot);
        second.RequestSelectedCallback(manager);
        // SelectOnInitial selects without a UI event, and the manager now holds the second slot
        // instead of the first.
        second.SelectOnInitial();
        Assert.Same(second, manager._selectedLoadSlot);
    }

    [Fact]
    public async Task AdvancedCompletesOnceTheViewIsShownAndRetreatedOnceItIsHidden()
    {
        LoadMenu loadMenu = Scene.Component<LoadMenu>("LoadMenu");
        loadMenu._loadMenuView = Scene.Component<UIView>("LoadMenuView");

        // Advanced is started but not awaited; after 100 ms the view must be visible and the task
        // already finished.
        var advanced = loadMenu.Advanced();
        await Task.Delay(100);
        Assert.True(loadMenu._loadMenuView.isVisible);
        Assert.True(advanced.GetAwaiter().IsCompleted);

        await loadMenu.Retreated();
        Assert.False(loadMenu._loadMenuView.isVisible);
    }

    [Fact]
    public void LoadButtonSwitchesToTheSaveSlotMenuAndIsKeptToSelectAgain()
    {
        LoadMenuDisplayInteractor display = Scene.Component<LoadMenuDisplayInteractor>("LoadMenuDisplay");
        display._mainMenuView = Scene.Component<UIView>("MainMenuView");
        display._saveSlotView = Scene.Component<UIView>("SaveSlotView");
        display._mainMenuView.Show();
        LoadMenuRepository repository = Scene.Component<LoadMenuRepository>("LoadMenuRepository");
        LoadDriver driver = Scene.Component<LoadDriver>("LoadButton");
        UIButton uiButton = Scene.Child<UIButton>(driver.gameObject, "Button");
        driver._cachedButtonSelector = Scene.Component<CachedButtonSelector>("ButtonSelector");
        driver._loadButton = driver.gameObject.AddComponent<CachedSelectedElement>();

        // Reset is called through Scene.CallPrivate; together with Awake it must find the display
        // interactor, the repository and the UIButton in the scene.
        Scene.CallPrivate(driver, "Reset");
        driver.Awake();
        // The click hides the main menu, shows the save slot menu and stores the driver's own
        // CachedSelectedElement to select again.
        driver.OnClick();

        Assert.Same(display, driver._loadMenuDisplayInteractor);
        Assert.Same(repository, driver._loadMenuDataRepository);
        Assert.Same(uiButton, driver._uiButton);
        Assert.False(display._mainMenuView.isVisible);
        Assert.True(display._saveSlotView.isVisible);
        Assert.Same(driver._loadButton, driver._cachedButtonSelector._elementToSelect);
    }
}
