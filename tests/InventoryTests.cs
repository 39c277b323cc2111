// J14 to J22: the inventory, coins, the old inventory and the cemetery gate and exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Build wires the current InventoryCollection and OldInventory the older Inventory. Items come
/// from Item and Grant, and the view comes from the main camera at the origin looking along +z.
/// </summary>
public class InventoryTests : Game
{
    /// <summary>
    /// Set by Build. canvasGame and canvasExit are also set by OldInventory, so J19 reads the same
    /// fields for either inventory.
    /// </summary>
    InventoryCollection inventory;
    GameObject canvasGame, canvasExit, panel, walletEntry, keyEntry;

    void Build()
    {
        inventory = Add<InventoryCollection>();
        // Every public Text and Image field gets its own object named after the field, so any
        // label or image the component writes to exists.
        foreach (FieldInfo f in typeof(InventoryCollection).GetFields())
            if (f.FieldType == typeof(Text)) f.SetValue(inventory, Label(f.Name));
            else if (f.FieldType == typeof(Image)) f.SetValue(inventory, Add<Image>(f.Name));
        inventory.transparentImage = new Sprite();
        inventory.canvasGame = canvasGame = Make("CanvasGame");
        inventory.canvasExit = canvasExit = Make("CanvasExit");
        // The exit canvas starts hidden, as it is in play before any pause.
        canvasExit.SetActive(false);
        // At the origin facing +z, any item placed on the z axis sits on the centre ray.
        inventory.myCamera = MainCamera(Vector3.zero);
    }

    // An item on the centre ray at z; behind the camera unless z is given.
    static InvetoryItem Item(string name, float z = -5f, bool shown = true)
    {
        // The default z = -5 keeps the item off the ray, so it can only be taken by name. The sk
        // and en prefixes show which language was used; tests that leave language unset expect the
        // sk name.
        GameObject o = Make(name, "InventoryItem");
        Box(o, new Vector3(0, 0, z));
        InvetoryItem item = o.AddComponent<InvetoryItem>();
        item.objectName = name; item.nameSk = "sk " + name; item.nameEn = "en " + name;
        item.image = new Sprite(); item.init = Make(name + " init"); item.isShow = true;
        // Passing shown as false builds an item that starts inactive.
        o.SetActive(shown);
        return item;
    }

    static InvetoryItem[] Grant(params string[] names)
    {
        InvetoryItem[] items = names.Select(name => Item(name)).ToArray();
        // One frame per name is needed because getItemByVar holds a single name; setting the next
        // one before a frame would replace the previous one.
        foreach (string name in names) { InventoryCollection.getItemByVar = name; Engine.Frame(0.1f); }
        return items;
    }

    static void Scroll(float value)
    {
        // The wheel value lasts one frame and is then reset, so later frames see no scroll.
        Input.SetAxis("Mouse ScrollWheel", value);
        Engine.Frame(0.1f);
        Input.SetAxis("Mouse ScrollWheel", 0f);
    }

    /// <summary>
    /// Item and index are compared as one pair, so a mismatch reports both.
    /// </summary>
    static void AssertSelected(string item, int index) =>
        Assert.Equal((item, index), (InventoryCollection.activeItem, InventoryCollection.activeItemIndex));

    // A trigger at x = -5 with a box tagged visitor standing in it.
    static T Trigger<T>(string visitor = "FirstPerson") where T : Component
    {
        GameObject o = Make(typeof(T).Name);
        // A 3-unit trigger at x = -5 fully holds the visitor's unit box, away from the camera ray
        // at x = 0. The visitor is named and tagged alike.
        Box(o, new Vector3(-5, 0, 0), true, 3);
        Box(Make(visitor, visitor), new Vector3(-5, 0, 0));
        return o.AddComponent<T>();
    }

    static CashController Coins()
    {
        CashController coins = Add<CashController>();
        // Reuses the camera from Build when there is one, so the scene keeps a single main camera.
        coins.myCamera = Camera.main ?? MainCamera(Vector3.zero);
        coins.cursorText = Label(); coins.cashText = Label();
        return coins;
    }

    Inventory OldInventory()
    {
        MainCamera(Vector3.zero);
        // The panel and entries are assigned to no field, so only their names link them to
        // Inventory here.
        panel = Make("Inventory_panel"); canvasGame = Make("CanvasGame"); canvasExit = Make("CanvasExit");
        walletEntry = Make("InventoryWallet"); keyEntry = Make("InventoryCemeteryKey");
        Inventory old = Add<Inventory>();
        old.inventoryWalletItem = Label(); old.inventoryCemeteryKeyItem = Label(); old.cursorText = Label(); old.cashText = Label();
        old.cursorImage = Add<Image>(); old.imageTransparent = new Sprite(); old.spriteCemeteryKey = new Sprite();
        // One frame lets the old inventory start.
        Engine.Frame(0.1f);
        return old;
    }

    // A tagged thing 3 units ahead of the camera when it stands at x.
    static GameObject Thing(string tag, float x) => Box(Make(tag, tag), new Vector3(x, 0, 3)).gameObject;

    /// <summary>
    /// Things sit 2 apart with unit boxes, so only the one at the camera's x lies on the ray.
    /// </summary>
    static void Look(float x) => Camera.main.transform.position = new Vector3(x, 0, 0);

    [Theory]
    [InlineData(KeyCode.E)]
    [InlineData(KeyCode.Mouse0)]
    public void J14_looking_at_an_item_shows_its_name_and_taking_it_fills_the_first_slot(KeyCode take)
    {
        Build();
        // z = 14 is within the 15-unit reach.
        InvetoryItem key = Item("cemetery_key", 14f);
        Engine.Frame(0.1f);
        Assert.Equal("sk cemetery_key", inventory.cursorTextHit.text);

        // Both E and left click take the item: it is hidden, fills slot 1 with its name and image,
        // becomes first in the saved list and raises the save flag.
        Tap(take);
        Assert.False(key.gameObject.activeSelf);
        Assert.Equal("sk cemetery_key", inventory.slot1name.text);
        Assert.Same(key.image, inventory.slot1image.sprite);
        Assert.Equal("cemetery_key", InventoryCollection.getListData()[0].objectName);
        Assert.True(ActivityCollection.save);
    }

    [Fact]
    public void J14_an_item_beyond_15_units_gets_no_label_and_is_not_taken()
    {
        Build();
        // At 16 units the item lies past the reach.
        InvetoryItem key = Item("cemetery_key", 16f);
        Tap(KeyCode.E);
        Assert.Equal("", inventory.cursorTextHit.text);
        Assert.True(key.gameObject.activeSelf);
        Assert.Equal("", inventory.slot1name.text);
    }

    [Theory]
    [InlineData(KeyCode.Alpha1, 0)]
    [InlineData(KeyCode.Alpha2, 1)]
    [InlineData(KeyCode.Alpha3, 2)]
    [InlineData(KeyCode.Alpha4, 3)]
    [InlineData(KeyCode.Alpha5, 4)]
    [InlineData(KeyCode.Alpha6, 5)]
    [InlineData(KeyCode.Alpha7, 6)]
    [InlineData(KeyCode.Alpha8, 7)]
    [InlineData(KeyCode.Alpha9, 8)]
    [InlineData(KeyCode.Alpha0, 9)]
    public void J15_a_number_key_puts_its_slot_on_the_cursor_and_E_clears_it(KeyCode key, int index)
    {
        InventoryCollection.language = 2;
        Build();
        // Ten items fill all ten slots. Alpha1 to Alpha9 select indexes 0 to 8, and Alpha0 selects
        // 9.
        InvetoryItem[] items = Grant(Enumerable.Range(0, 10).Select(i => "item" + i).ToArray());
        Tap(key);
        Assert.Same(items[index].image, inventory.cursorImage.sprite);
        Assert.Equal("en item" + index, inventory.cursorText.text);
        AssertSelected("item" + index, index);

        // With no use trigger nearby, E just clears the cursor back to the transparent image.
        Tap(KeyCode.E);
        Assert.Same(inventory.transparentImage, inventory.cursorImage.sprite);
        Assert.Equal("", inventory.cursorText.text);
    }

    [Fact]
    public void J15_plus_minus_and_the_wheel_step_through_the_slots_and_stop_at_the_ends()
    {
        Build();
        Grant("item0", "item1");
        // The plus keys step up and the minus keys step down, while the wheel runs the other way,
        // with a positive value moving toward index 0. With two items: Equals gives 1, KeypadPlus
        // stays at 1, Minus gives 0, +0.1 stays at 0, -0.1 gives 1 and KeypadMinus gives 0.
        Tap(KeyCode.Equals);
        AssertSelected("item1", 1);
        Tap(KeyCode.KeypadPlus);
        AssertSelected("item1", 1);
        Tap(KeyCode.Minus);
        AssertSelected("item0", 0);
        Scroll(0.1f);
        AssertSelected("item0", 0);
        Scroll(-0.1f);
        AssertSelected("item1", 1);
        Tap(KeyCode.KeypadMinus);
        AssertSelected("item0", 0);
        Assert.Equal("sk item0", inventory.cursorText.text);
    }

    [Fact]
    public void J15_the_wheel_on_an_empty_inventory_and_a_number_key_for_an_empty_slot_change_nothing()
    {
        Build();
        // Console.Error is captured so that any error written during these steps fails the test.
        // It is restored in finally so that later output still reaches the real stream.
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        // The wheel and minus act on an empty inventory, then Alpha2 acts on a one-item inventory.
        try { Scroll(-0.1f); Tap(KeyCode.Minus); Grant("item0"); Tap(KeyCode.Alpha1); Tap(KeyCode.Alpha2); } finally { Console.SetError(error); }
        Assert.Equal("", log.ToString());
        // Alpha2, whose slot is empty, leaves item0 selected.
        AssertSelected("item0", 0);
        Assert.Equal("sk item0", inventory.cursorText.text);
    }

    [Fact]
    public void J16_granted_items_are_added_even_while_inactive()
    {
        InventoryCollection.language = 2;
        Build();
        InvetoryItem wallet = Item("wallet", shown: false), brokenKey = Item("broken_key", shown: false);
        // Two names go through the two channels in one frame. Both items are added even though
        // inactive, both channels are emptied and the wallet stays hidden.
        InventoryCollection.getItemByVar = "wallet";
        InventoryCollection.getItemByVar2 = "broken_key";
        Frames(2);
        Assert.Equal("en wallet", inventory.slot1name.text);
        Assert.Same(brokenKey.image, inventory.slot2image.sprite);
        Assert.Equal(("", ""), (InventoryCollection.getItemByVar, InventoryCollection.getItemByVar2));
        Assert.False(wallet.gameObject.activeSelf);
    }

    [Fact]
    public void J17_E_with_its_item_in_an_InvetoryUse_trigger_turns_it_and_uses_the_item_up()
    {
        Build();
        Grant("house_key", "map");
        // The FirstPerson box stands inside the trigger, so only the selected item decides what E
        // does.
        InvetoryUse door = Trigger<InvetoryUse>();
        door.itemUseName = "house_key";
        // Slot 2 holds map, not the needed key, so E leaves the door unturned.
        Tap(KeyCode.Alpha2);
        Tap(KeyCode.E);
        Assert.Equal(0f, door.transform.eulerAngles.y, 3);

        Tap(KeyCode.Alpha1);
        // With house_key selected, E turns the trigger's object by 90° about y and removes the
        // key. Map moves up to slot 1, the active item is cleared and the cursor image is reset.
        Tap(KeyCode.E);
        Assert.Equal(90f, door.transform.eulerAngles.y, 3);
        Assert.Equal(("sk map", ""), (inventory.slot1name.text, inventory.slot2name.text));
        Assert.Equal("", InventoryCollection.activeItem);
        Assert.Same(inventory.transparentImage, inventory.cursorImage.sprite);
    }

    [Fact]
    public void J17_after_using_up_the_item_of_the_last_slot_the_wheel_still_selects()
    {
        Build();
        Grant("map", "house_key");
        Trigger<InvetoryUse>().itemUseName = "house_key";
        // Here the used-up key was in the last slot. Afterwards, -0.1 on the wheel still lands on
        // map in slot 1.
        Tap(KeyCode.Alpha2);
        Tap(KeyCode.E);
        Scroll(-0.1f);
        Assert.Equal("sk map", inventory.cursorText.text);
    }

    [Fact]
    public void J18_setListData_takes_the_saved_items_back_from_the_world_on_the_next_frame()
    {
        Build();
        InvetoryItem key = Item("cemetery_key");
        // The list is applied only on the next frame, so the key is still in the world straight
        // after the call.
        InventoryCollection.setListData(new List<InventoryItemSave> { new InventoryItemSave("cemetery_key", "Key", "Kľúč", true) });
        Assert.True(key.gameObject.activeSelf);
        Engine.Frame(0.1f);
        Assert.False(key.gameObject.activeSelf);
        Assert.Equal("sk cemetery_key", inventory.slot1name.text);
    }

    [Fact]
    public void J18_loadAllItems_records_the_shown_world_items_and_setListDataActive_restores_them()
    {
        InvetoryItem key = Item("cemetery_key"), map = Item("map", shown: false);
        // No Build here, because only the world items matter. loadAllItems records which items are
        // shown; the states are then swapped and the snapshot put back, so the key reappears and
        // the map hides again.
        InventoryCollection.loadAllItems();
        key.gameObject.SetActive(false);
        map.gameObject.SetActive(true);
        InventoryCollection.setListDataActive(InventoryCollection.getListDataActive());
        Assert.True(key.gameObject.activeSelf);
        Assert.False(map.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void J19_escape_pauses_with_a_free_cursor_and_resumes_with_a_locked_one(bool oldInventory)
    {
        // Both inventories answer Escape the same way, and each builder sets canvasGame and
        // canvasExit.
        if (oldInventory) OldInventory(); else Build();
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        // Pausing hides the game canvas, shows the exit canvas, and frees and shows the cursor.
        // The second Escape reverses all of it.
        Tap(KeyCode.Escape);
        Assert.Equal((false, true), (canvasGame.activeSelf, canvasExit.activeSelf));
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));

        Tap(KeyCode.Escape);
        Assert.Equal((true, false), (canvasGame.activeSelf, canvasExit.activeSelf));
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
    }

    [Theory]
    [InlineData("Cash001", 1, "0.01 mincí", 0.01)]
    [InlineData("Cash002", 2, "0.02 coin", 0.02)]
    [InlineData("Cash005", 1, "0.05 mincí", 0.05)]
    [InlineData("Cash010", 2, "0.1 coin", 0.1)]
    [InlineData("Cash020", 1, "0.2 mincí", 0.2)]
    [InlineData("Cash050", 1, "0.5 mincí", 0.5)]
    [InlineData("Cash050", 2, "0.5 coin", 0.5)]
    [InlineData("Cash1", 2, "1 coin", 1)]
    [InlineData("Cash2", 1, "2 mincí", 2)]
    [InlineData("Cash5", 1, "5 peňazí", 5)]
    [InlineData("Cash10", 2, "10 cash", 10)]
    [InlineData("Cash20", 1, "20 peňazí", 20)]
    [InlineData("Cash50", 2, "50 cash", 50)]
    [InlineData("Cash100", 1, "100 peňazí", 100)]
    [InlineData("Cash200", 2, "200 cash", 200)]
    [InlineData("Cash500", 1, "500 peňazí", 500)]
    public void J20_a_coin_within_5_units_shows_its_value_and_E_adds_it_to_the_cash(string tag, int language, string label, double value)
    {
        // Language 1 gives Slovak and 2 gives English. Values under 5 use the coin word, and
        // values from 5 upward use the cash word.
        InventoryCollection.language = language;
        Build();
        CashController coins = Coins();
        // The tag names the coin, and 4.4 units is within the 5-unit reach.
        GameObject coin = Box(Make("Coin", tag), new Vector3(0, 0, 4.4f)).gameObject;
        Engine.Frame(0.1f);
        Assert.Equal(label, coins.cursorText.text);

        Tap(KeyCode.E);
        Assert.False(coin.activeSelf);
        Assert.Equal(value, InventoryCollection.cash, 6);
        // The cash line is the prefix plus the value as a number, for example "Cash: 0.1" for
        // Cash010 in English. CashController and InventoryCollection both show it.
        string cash = (language == 1 ? "Peniaze: " : "Cash: ") + value;
        Assert.Equal((cash, cash), (coins.cashText.text, inventory.cashText.text));
    }

    [Fact]
    public void J20_a_coin_beyond_5_units_gets_no_label_and_is_not_taken()
    {
        CashController coins = Coins();
        // No Build here. At 6 units the coin is past the reach, and cash stays 0.
        GameObject coin = Box(Make("Coin", "Cash050"), new Vector3(0, 0, 6f)).gameObject;
        Tap(KeyCode.E);
        Assert.Equal("", coins.cursorText.text);
        Assert.True(coin.activeSelf);
        Assert.Equal(0, InventoryCollection.cash);
    }

    [Fact]
    public void J21_old_inventory_takes_wallet_key_and_coins_and_switches_its_panel_and_language()
    {
        Inventory old = OldInventory();
        // Things stand at x = 0, 2, 4 and 6, and Look walks the camera to each in turn.
        GameObject wallet = Thing("Wallet", 0f), key = Thing("CemeteryKey", 2f);
        Thing("Cash050", 4f); Thing("Cash2", 6f);
        Engine.Frame(0.1f);
        Assert.Equal("Wallet", old.cursorText.text);
        Tap(KeyCode.E);
        Look(2f);
        Tap(KeyCode.E);
        Assert.Equal((false, false, true, true), (wallet.activeSelf, key.activeSelf, walletEntry.activeSelf, keyEntry.activeSelf));
        Look(4f);
        Tap(KeyCode.E);
        Look(6f);
        Tap(KeyCode.E);
        // The coins taken are worth 0.5 and 2, which gives 2.5.
        Assert.Equal("Cash: 2.5", old.cashText.text);

        Tap(KeyCode.I);
        Assert.False(panel.activeSelf);
        Tap(KeyCode.I);
        Assert.True(panel.activeSelf);
        Tap(KeyCode.L);
        Assert.Equal(("Klúč", "Penaženka"), (old.inventoryCemeteryKeyItem.text, old.inventoryWalletItem.text));
        Tap(KeyCode.L);
        Assert.Equal(("Key", "Wallet"), (old.inventoryCemeteryKeyItem.text, old.inventoryWalletItem.text));
    }

    [Fact]
    public void J21_the_key_opens_the_cemetery_door_only_when_selected_with_1_before_that_E()
    {
        Inventory old = OldInventory();
        Animator door = Thing("CemeteryDoor", 0f).AddComponent<Animator>();
        door.gameObject.AddComponent<CemeteryDoorController>().doorCemeteryAni = door;
        Thing("CemeteryKey", 2f);
        Look(2f);
        Tap(KeyCode.E);
        // The key is taken first, then Alpha1 puts its sprite on the cursor.
        Tap(KeyCode.Alpha1);
        Assert.Same(old.spriteCemeteryKey, old.cursorImage.sprite);
        // This E, aimed at the now empty key spot, uses up the selection, so the next E at the
        // door does nothing.
        Tap(KeyCode.E);
        Look(0f);
        Tap(KeyCode.E);
        Assert.False(door.GetCurrentAnimatorStateInfo(0).IsName("CemeteryDoorOpen"));

        Tap(KeyCode.Alpha1);
        // Selecting again and pressing E straight at the door opens it, sets completeCemeteryKey,
        // hides the key entry and clears the cursor.
        Tap(KeyCode.E);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("CemeteryDoorOpen"));
        Assert.True(Inventory.completeCemeteryKey);
        Assert.False(keyEntry.activeSelf);
        Assert.Same(old.imageTransparent, old.cursorImage.sprite);
    }

    [Fact]
    public void J22_the_gate_opens_only_with_the_key_active_uses_it_up_and_then_opens_on_E()
    {
        Build();
        TaskPanel();
        Grant("cemetery_key");
        GateOpenController gate = Trigger<GateOpenController>();
        gate.itemUseName = "cemetery_key";
        Animator door = gate.doorCemeteryAni = Add<Animator>("GateDoor");
        // E without an active item leaves the gate shut.
        Tap(KeyCode.E);
        Assert.False(door.GetCurrentAnimatorStateInfo(0).IsName("CemeteryDoorOpen"));

        Tap(KeyCode.Alpha1);
        // With the key active, E opens the gate, empties slot 1 and completes find_cemetery_key.
        Tap(KeyCode.E);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("CemeteryDoorOpen"));
        Assert.Equal("", inventory.slot1name.text);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));

        // The gate is forced closed, and E alone reopens it, so after the first opening the gate
        // needs no key.
        door.Play("CemeteryDoorClosed");
        Tap(KeyCode.E);
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("CemeteryDoorOpen"));
    }

    [Fact]
    public void J22_the_first_person_entering_the_check_zone_completes_the_key_task_and_autosaves()
    {
        ActivityCollection tasks = TaskPanel();
        // A Dog in the zone does not count.
        Trigger<CemeteryCheckZone>("Dog");
        Frames(2);
        Assert.False(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));

        Box(Make("FirstPerson", "FirstPerson"), new Vector3(-5, 0, 0));
        Frames(2);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
        // The autosave file and the save notice show that the zone saves the game. With language
        // left unset, the notice is in Slovak.
        Assert.True(File.Exists(Path.Combine(saveFolder, "savegamedataauto.dat")));
        Assert.Equal("Hra bola uložená..", tasks.saveGameText.text);
    }

    [Theory]
    [InlineData(31, 1, false, "Nápoveda: Plot sa pri správnom rozbehu dá aj preskočiť.")]
    [InlineData(31, 2, false, "Help: The fence can be also jumped with the right run-up.")]
    [InlineData(31, 1, true, "")]
    [InlineData(30, 1, false, "")]
    [InlineData(32, 1, false, "")]
    public void J22_the_fence_hint_shows_between_300_and_320_seconds_while_the_key_task_is_open(int tenSeconds, int language, bool keyFound, string hint)
    {
        InventoryCollection.language = language;
        TaskPanel();
        CemeteryTimeController timer = Add<CemeteryTimeController>();
        timer.info = Label();
        // A zero-length frame starts the timer before the task is set and before any time passes.
        Engine.Frame(0f);
        if (keyFound) ActivityCollection.setTaskCompleted("find_cemetery_key");
        // Each frame is 10 s, so 31 frames give 310 s, inside the window. 30 frames (300 s), 32
        // frames (320 s) and a found key all show no hint.
        Frames(tenSeconds, 10f);
        Assert.Equal(hint, timer.info.text);
    }
}
