// J9 to J13: saving and loading, loading from the menu, the current task and autosave, the old task
// panel and the achievements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SavingTests : Game
{
    ActivityCollection tasks;
    SaveGameSystem saves;
    GameObject player, coin;

    // A scene with the task panel, the loading canvas's SaveGameSystem, the player and a coin to pick up.
    void BuildScene()
    {
        tasks = Add<ActivityCollection>();
        tasks.saveGameImage = Make("SaveImage");
        tasks.taskName = Label(); tasks.taskText = Label(); tasks.saveGameText = Label();
        tasks.canvasLoading = Make("CanvasLoading");
        saves = tasks.canvasLoading.AddComponent<SaveGameSystem>();
        player = Make("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerMove>().playerObject = player;
        player.transform.position = new Vector3(1, 2, 3);
        InvetoryItem item = Add<InvetoryItem>("Coin");
        item.objectName = "coin";
        item.init = Make("Init");
        coin = item.gameObject;
        Engine.Frame(0.1f);
    }

    static string SaveFile(string name) => Path.Combine(Application.persistentDataPath, name);

    // Picks up the coin, closes a task, earns cash and walks away.
    void Play(int cash, Vector3 position)
    {
        InventoryCollection.invetoryItemSave.Add(new InventoryItemSave("coin", "Coin", "Minca", true));
        coin.SetActive(false);
        ActivityCollection.setTaskCompleted("find_cemetery_key");
        InventoryCollection.cash = cash;
        player.transform.position = position;
        Engine.Frame(0.1f);
    }

    [Theory]
    [InlineData(1, "savegamedata.dat", true)]
    [InlineData(2, "savegamedataauto.dat", true)]
    [InlineData(0, "savegamedataautomatic.dat", false)]
    public void J9_a_slot_restores_inventory_and_position_and_slots_1_and_2_also_tasks_and_cash(int slot, string file, bool tasksAndCash)
    {
        BuildScene();
        Play(300, new Vector3(5, 6, 7));
        Vector3 saved = player.transform.position;
        saves.SaveDataTofile(slot);
        Assert.True(File.Exists(SaveFile(file)));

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
        Assert.Equal(tasksAndCash ? 300 : 40, InventoryCollection.cash);
    }

    [Fact]
    public void J9_loading_a_missing_slot_logs_file_not_found_and_changes_nothing()
    {
        BuildScene();
        Play(300, new Vector3(5, 6, 7));
        StringWriter log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        try { saves.LoadDataFromFile(1); } finally { Console.SetError(error); }
        Assert.Contains("File not found.", log.ToString());
        Assert.Equal(300, InventoryCollection.cash);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
        Assert.False(PlayerMove.isUpdatedPosition);
    }

    [Fact]
    public void J9_a_save_file_holding_a_type_outside_the_save_types_is_refused()
    {
        BuildScene();
        Play(300, new Vector3(5, 6, 7));
        using (FileStream file = File.Create(SaveFile("savegamedata.dat")))
            new BinaryFormatter().Serialize(file, new Dictionary<string, double> { ["cash"] = 9999 });
        Assert.Throws<SerializationException>(() => saves.LoadDataFromFile(1));
        Assert.Equal(300, InventoryCollection.cash);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
    }

    [Fact]
    public void J9_saving_over_a_longer_earlier_file_still_loads_back()
    {
        BuildScene();
        for (int i = 0; i < 50; i++) InventoryCollection.invetoryItemSave.Add(new InventoryItemSave("item" + i, "Item", "Vec", true));
        saves.SaveDataTofile(1);
        long longer = new FileInfo(SaveFile("savegamedata.dat")).Length;
        InventoryCollection.invetoryItemSave.Clear();
        Play(300, new Vector3(5, 6, 7));
        saves.SaveDataTofile(1);

        InventoryCollection.cash = 0;
        saves.LoadDataFromFile(1);
        Assert.Equal(longer, new FileInfo(SaveFile("savegamedata.dat")).Length);
        Assert.Equal(300, InventoryCollection.cash);
        Assert.Equal("coin", Assert.Single(InventoryCollection.invetoryItemSave).objectName);
    }
}
