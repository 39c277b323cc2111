// J9 to J13: saving and loading, loading from the menu, the current task and autosave, the old task
// panel and the achievements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the save slots and their files, loading from the main menu, the current task and its
/// autosave notice, the older task panel, and the achievements. Most tests build a scene with a
/// task panel, its SaveGameSystem, a walker and a coin, then change that state through Play, save
/// it, disturb it and load it back. Slot 1 writes savegamedata.dat, slot 2 savegamedataauto.dat and
/// slot 0 savegamedataautomatic.dat, all under the persistent data path. Slot 0 brings back only
/// the inventory and the position.
/// </summary>
public class SavingTests : Game
{
    ActivityCollection tasks;
    SaveGameSystem saves;
    GameObject player, coin;

    // A scene with the task panel, the loading canvas's SaveGameSystem, the player and a coin to pick up.
    void BuildScene()
    {
        tasks = TaskPanel();
        // Takes the SaveGameSystem from the panel's loading canvas rather than adding a new one.
        saves = tasks.canvasLoading.GetComponent<SaveGameSystem>();
        player = Make("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerMove>().playerObject = player;
        player.transform.position = new Vector3(1, 2, 3);
        // The coin is named "coin", matching the inventory entry Play adds, and J9 expects the
        // coin hidden after a load.
        InvetoryItem item = Add<InvetoryItem>("Coin");
        item.objectName = "coin";
        item.init = Make("Init");
        coin = item.gameObject;
        Engine.Frame(0.1f);
    }

    static string SaveFile(string name) => Path.Combine(Application.persistentDataPath, name);

    // Picks up the coin, closes a task, earns 300 and walks away.
    void Play()
    {
        // Adding the entry and hiding the coin by hand leaves the state a pickup would leave.
        InventoryCollection.invetoryItemSave.Add(new InventoryItemSave("coin", "Coin", "Minca", true));
        coin.SetActive(false);
        ActivityCollection.setTaskCompleted("find_cemetery_key");
        InventoryCollection.cash = 300;
        player.transform.position = new Vector3(5, 6, 7);
        Engine.Frame(0.1f);
    }

    [Theory]
    [InlineData(1, "savegamedata.dat", true)]
    [InlineData(2, "savegamedataauto.dat", true)]
    [InlineData(0, "savegamedataautomatic.dat", false)]
    public void J9_a_slot_restores_inventory_and_position_and_slots_1_and_2_also_tasks_and_cash(int slot, string file, bool tasksAndCash)
    {
        BuildScene();
        Play();
        Vector3 saved = player.transform.position;
        saves.SaveDataTofile(slot);
        Assert.True(File.Exists(SaveFile(file)));

        // Each part of the played state is changed so that only the load can bring it back; the 40
        // cash lets slot 0 show that it leaves cash alone.
        ActivityCollection.reset_data();
        InventoryCollection.cash = 40;
        InventoryCollection.invetoryItemSave.Clear();
        coin.SetActive(true);
        player.transform.position = new Vector3(50, 0, 50);
        Engine.Frame(0.1f);

        saves.LoadDataFromFile(slot);
        Engine.Frame(0.1f);
        Assert.Equal("coin", Assert.Single(InventoryCollection.invetoryItemSave).objectName);
        Assert.False(coin.activeSelf);
        Assert.Equal(saved, player.transform.position);
        Assert.Equal(tasksAndCash, ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
        // Slots 1 and 2 bring back 300 cash and the closed task; slot 0 keeps the 40 and the
        // reopened task.
        Assert.Equal(tasksAndCash ? 300 : 40, InventoryCollection.cash);
    }

    [Fact]
    public void J9_loading_a_missing_slot_logs_file_not_found_and_changes_nothing()
    {
        BuildScene();
        Play();
        // LoadDataFromFile reports a slot with no file on the error stream, which is swapped for a
        // StringWriter and put back in finally so later tests write to the real stream.
        StringWriter log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        try { saves.LoadDataFromFile(1); } finally { Console.SetError(error); }
        Assert.Contains("File not found.", log.ToString());
        Assert.Equal(300, InventoryCollection.cash);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
        Assert.Single(InventoryCollection.invetoryItemSave);
    }

    [Fact]
    public void J9_a_save_file_holding_a_type_outside_the_save_types_is_refused()
    {
        BuildScene();
        Play();
        // Writes a dictionary holding cash over slot 1's file, a type that is not among the save
        // types the loader accepts.
        using (FileStream file = File.Create(SaveFile("savegamedata.dat")))
            new BinaryFormatter().Serialize(file, new Dictionary<string, double> { ["cash"] = 9999 });
        // The load must throw SerializationException and apply nothing, so the cash and the task
        // stay as Play left them.
        Assert.Throws<SerializationException>(() => saves.LoadDataFromFile(1));
        Assert.Equal(300, InventoryCollection.cash);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
    }

    [Fact]
    public void J9_saving_over_a_longer_earlier_file_still_loads_back()
    {
        BuildScene();
        // Fifty items make the first slot 1 file larger than the one Play's single coin gives.
        for (int i = 0; i < 50; i++) InventoryCollection.invetoryItemSave.Add(new InventoryItemSave("item" + i, "Item", "Vec", true));
        saves.SaveDataTofile(1);
        long longer = new FileInfo(SaveFile("savegamedata.dat")).Length;
        InventoryCollection.invetoryItemSave.Clear();
        Play();
        saves.SaveDataTofile(1);

        InventoryCollection.cash = 0;
        saves.LoadDataFromFile(1);
        // The second save leaves the file at the first save's length, yet the load must still read
        // back the newer 300 cash and the single coin.
        Assert.Equal(longer, new FileInfo(SaveFile("savegamedata.dat")).Length);
        Assert.Equal(300, InventoryCollection.cash);
        Assert.Equal("coin", Assert.Single(InventoryCollection.invetoryItemSave).objectName);
    }

    Menu BuildMenu()
    {
        Menu menu = Add<Menu>("Menu");
        menu.musicScene = menu.gameObject.AddComponent<AudioSource>();
        menu.canvasMenu = Add<Canvas>("CanvasMenu").gameObject;
        // The loading canvas carries its own SaveGameSystem and starts hidden; a load button must
        // show it.
        menu.canvasLoading = Make("CanvasLoading");
        menu.canvasLoading.AddComponent<SaveGameSystem>();
        menu.canvasLoading.SetActive(false);
        menu.sceneLoadingText = Label("LoadingText");
        menu.loadingPanel = Add<RectTransform>("LoadingPanel").gameObject;
        Engine.Frame(0.1f);
        return menu;
    }

    [Theory]
    [InlineData("LoadSaveGame", 1)]
    [InlineData("LoadAutosaveGame", 2)]
    public void J10_menu_load_shows_the_loading_canvas_loads_first_and_restores_the_save(string button, int slot)
    {
        BuildScene();
        Play();
        saves.SaveDataTofile(slot);
        ActivityCollection.reset_data();
        Menu menu = BuildMenu();

        // LoadSaveGame reads slot 1 and LoadAutosaveGame reads slot 2, matching the slot saved
        // above.
        typeof(Menu).GetMethod(button).Invoke(menu, null);
        // The menu canvas is disabled rather than deactivated, and the cursor is locked and hidden
        // before the scene starts loading.
        Assert.False(menu.canvasMenu.GetComponent<Canvas>().enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.True(menu.canvasLoading.activeSelf);
        Frames(3);
        Assert.Equal("Loading: 100 % ..", menu.sceneLoadingText.text);
        // The scene "first" loads, and the save's cash and task come back with it.
        Assert.Equal("first", LoadedScene());
        Assert.Equal(300, InventoryCollection.cash);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
    }

    [Theory]
    [InlineData("LoadSaveGame")]
    [InlineData("LoadAutosaveGame")]
    public void J10_menu_load_without_a_save_does_nothing(string button)
    {
        Menu menu = BuildMenu();
        typeof(Menu).GetMethod(button).Invoke(menu, null);
        Frames(3);
        Assert.True(menu.canvasMenu.GetComponent<Canvas>().enabled);
        Assert.True(Cursor.visible);
        Assert.False(menu.canvasLoading.activeSelf);
        // An empty name means no scene was loaded.
        Assert.Equal("", LoadedScene());
    }

    [Theory]
    [InlineData(1, "Nájdi klúč", "Nájdi klúč od cintorína a dostaň sa von.", "Nájdi nemocnicu", "Hra bola uložená..")]
    [InlineData(2, "Find key", "Find cemetery key and get out.", "Find hospital", "Game saved..")]
    public void J11_current_task_by_language_and_completing_it_autosaves_with_a_notice(int language, string name, string text, string next, string notice)
    {
        // Language 1 gives the Slovak texts and 2 the English ones, and it is set before the panel
        // starts.
        InventoryCollection.language = language;
        BuildScene();
        Assert.Equal(name, tasks.taskName.text);
        Assert.Equal(text, tasks.taskText.text);
        Assert.False(tasks.saveGameImage.activeSelf);

        // The second argument true asks for an autosave to slot 2 with a notice; the notice and
        // its text must be gone 3 s later.
        ActivityCollection.setTaskCompleted("find_cemetery_key", true);
        Engine.Frame(0.1f);
        Assert.Equal(next, tasks.taskName.text);
        Assert.True(tasks.saveGameImage.activeSelf);
        Assert.Equal(notice, tasks.saveGameText.text);
        Assert.True(File.Exists(SaveFile("savegamedataauto.dat")));
        Wait(3);
        Assert.False(tasks.saveGameImage.activeSelf);
        Assert.Equal("", tasks.saveGameText.text);
    }

    [Fact]
    public void J11_completing_a_task_without_saving_writes_no_autosave()
    {
        BuildScene();
        // Without that argument the next task is still shown, but no notice or autosave file
        // appears.
        ActivityCollection.setTaskCompleted("find_cemetery_key");
        Engine.Frame(0.1f);
        Assert.Equal("Nájdi nemocnicu", tasks.taskName.text);
        Assert.False(tasks.saveGameImage.activeSelf);
        Assert.False(File.Exists(SaveFile("savegamedataauto.dat")));
    }

    [Fact]
    public void J11_reset_data_reopens_the_tasks_and_zeroes_the_cash()
    {
        BuildScene();
        Play();
        ActivityCollection.setTaskCompleted("find_hospital");
        // reset_data reopens every task, so the panel goes back to the first task, and it sets
        // cash to 0.
        ActivityCollection.reset_data();
        Engine.Frame(0.1f);
        Assert.Equal("Nájdi klúč", tasks.taskName.text);
        Assert.False(ActivityCollection.checkIsTaskComleted("find_hospital"));
        Assert.Equal(0, InventoryCollection.cash);
    }

    [Fact]
    public void J11_a_panel_started_again_adds_no_second_set_and_the_last_task_done_stays_shown_and_autosaves()
    {
        BuildScene();
        // A second task panel starts on top of the first, and the task list must still hold only
        // one entry per task.
        TaskPanel();
        Engine.Frame(0.1f);
        // Completing the first 16 tasks leaves "Choď domov" as the current task.
        foreach (ActivityItem task in ActivityCollection.getListData().GetRange(0, 16)) ActivityCollection.setTaskCompleted(task.taskVariable);
        Engine.Frame(0.1f);
        Assert.Equal("Choď domov", tasks.taskName.text);

        // Completing that last task as well keeps its name shown instead of clearing it, and the
        // autosave notice appears.
        ActivityCollection.setTaskCompleted("go_home_and_read_diary_page", true);
        Engine.Frame(0.1f);
        Assert.Equal(("Choď domov", "Hra bola uložená.."), (tasks.taskName.text, tasks.saveGameText.text));
    }

    [Theory]
    [InlineData(1, false, "Nájdi klúč od cintorínu a otvor s ním bránu.", "Úlohy")]
    [InlineData(2, false, "Find the key of the cemetery gate and open gate.", "Task")]
    [InlineData(1, true, "Nájdi nemocnicu a nechaj sa ošetriť.", "Úlohy")]
    [InlineData(2, true, "Find the hospital and let you heal.", "Task")]
    public void J12_old_task_panel_shows_the_cemetery_key_then_the_hospital_task(int language, bool keyDone, string task, string title)
    {
        // The old panel reads the separate Inventory statics, not InventoryCollection.
        Inventory.language = language;
        // completeCemeteryKey moves the old panel from the cemetery key task to the hospital task.
        Inventory.completeCemeteryKey = keyDone;
        TasksActivity panel = Add<TasksActivity>();
        panel.taskText = Label();
        panel.activityTaskText = Label();
        Engine.Frame(0.1f);
        Assert.Equal(task, panel.activityTaskText.text);
        Assert.Equal(title, panel.taskText.text);
    }

    [Fact]
    public void J12_old_task_panel_moves_on_to_the_police_station_once_the_hospital_task_is_done()
    {
        Inventory.language = 2;
        Inventory.completeCemeteryKey = true;
        TaskPanel();
        TasksActivity panel = Add<TasksActivity>();
        panel.taskText = Label();
        panel.activityTaskText = Label();
        Engine.Frame(0.1f);
        // The old panel also follows ActivityCollection, so closing find_hospital moves it on to
        // the police station task.
        ActivityCollection.setTaskCompleted("find_hospital");
        Engine.Frame(0.1f);
        Assert.Equal("Find a police station. Find out who you are and give you a new identity card.", panel.activityTaskText.text);
    }

    [Fact]
    public void J13_five_coconuts_achievement_starts_open_and_set_completed_closes_it()
    {
        Add<AchivementsCollections>();
        Engine.Frame(0.1f);
        Assert.False(AchivementsCollections.checkIsCompleted("find_5_coconuts"));
        // setCompleted changes the state that checkIsCompleted reads at once, with no frame in
        // between.
        AchivementsCollections.setCompleted("find_5_coconuts");
        Assert.True(AchivementsCollections.checkIsCompleted("find_5_coconuts"));
    }
}
