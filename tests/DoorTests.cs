// J35 to J38: the house door, the automatic doors, and the doors on E and on X with V.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds one door with Door, moves the player with Walk, presses keys with Press and
/// reads the result with Shows. Door must run first because it creates player.
/// </summary>
public class DoorTests : Game
{
    /// <summary>
    /// Created by Door and moved by Walk, so Walk only works after Door.
    /// </summary>
    GameObject player;

    // The door's trigger at the origin, its script with an animator in each Animator field, the player away.
    Animator[] Door(Type script)
    {
        GameObject door = Make(script.Name);
        // A trigger of size 2 spans z from -1 to 1. The player's unit box at z = 0 overlaps it,
        // while at z = 10 the box reaches down only to 9.5 and stays outside.
        Box(door, Vector3.zero, true, 2f);
        Component component = door.AddComponent(script);
        // Every public Animator field gets its own object named after the field. The returned
        // array keeps the field order, which Shows pairs with the comma-separated states, as for
        // the cemetery door's left and right wings.
        Animator[] animators = script.GetFields().Where(f => f.FieldType == typeof(Animator)).Select(f =>
        {
            Animator animator = Add<Animator>(f.Name);
            f.SetValue(component, animator);
            return animator;
        }).ToArray();
        player = Make("Player", "Player");
        // Starting outside the trigger makes the first Walk(0) a real entry.
        Box(player, new Vector3(0, 0, 10));
        // This frame lets the door script start before the player moves.
        Engine.Frame(0.1f);
        return animators;
    }

    void Walk(float z)
    {
        player.transform.position = new Vector3(0, 0, z);
        // The moved collider is only seen on this frame, which raises the enter or exit.
        Engine.Frame(0.1f);
    }

    // Holds the keys ("E", or "XV" for X with V) for one frame, then lets go of them.
    static void Press(string keys)
    {
        // Each character is parsed as a whole key name, so only one-letter key names work. A
        // character that is no KeyCode name makes Enum.Parse throw.
        KeyCode[] codes = keys.Select(k => Enum.Parse<KeyCode>(k.ToString())).ToArray();
        // All keys go down on the same frame, so X and V count as held together.
        foreach (KeyCode key in codes) Input.Press(key);
        Engine.Frame(0.1f);
        // The release frame is needed so that the next Press is a fresh key-down.
        foreach (KeyCode key in codes) Input.Release(key);
        Engine.Frame(0.1f);
    }

    // Each animator shows its state of the comma-separated list.
    static bool Shows(Animator[] doors, string states) =>
        doors.Zip(states.Split(','), (door, state) => door.GetCurrentAnimatorStateInfo(0).IsName(state)).All(shown => shown);

    [Fact]
    public void J35_house_key_opens_the_house_door_once_then_E_closes_and_opens_it()
    {
        // The task panel must exist because opening the door with the key completes
        // find_your_home.
        TaskPanel();
        Animator[] door = Door(typeof(doorOpen));
        InventoryCollection.activeItem = "house_key";
        // The same index is expected back in deleteItemIndex, showing that the door asks the
        // inventory to drop the slot it was opened with.
        InventoryCollection.activeItemIndex = 3;
        Walk(0);
        // The 1.5 s waits let the starting animation end; the ignore-press theory shows that
        // presses before that are dropped.
        Wait(1.5f);
        Press("E");
        Assert.True(Shows(door, "doorOpen"));
        Assert.True(InventoryCollection.isDeleteItemIndex);
        Assert.Equal(3, InventoryCollection.deleteItemIndex);
        Assert.True(ActivityCollection.checkIsTaskComleted("find_your_home"));

        // With no key held and the delete flag cleared, the next two toggles show the door stays
        // unlocked and asks for no further deletion.
        InventoryCollection.activeItem = null;
        InventoryCollection.isDeleteItemIndex = false;
        Wait(1.5f);
        Press("E");
        Assert.True(Shows(door, "doorClose"));
        Wait(1.5f);
        Press("E");
        Assert.True(Shows(door, "doorOpen"));
        Assert.False(InventoryCollection.isDeleteItemIndex);
    }

    [Fact]
    public void J35_house_door_stays_shut_without_the_key()
    {
        TaskPanel();
        Animator[] door = Door(typeof(doorOpen));
        // cemetery_key serves as any key other than house_key.
        InventoryCollection.activeItem = "cemetery_key";
        Walk(0);
        Wait(1.5f);
        Press("E");
        Assert.False(Shows(door, "doorOpen"));
        Assert.False(ActivityCollection.checkIsTaskComleted("find_your_home"));
    }

    [Fact]
    public void Door_hint_shows_on_a_door_within_2_and_is_cleared_on_an_untagged_wall()
    {
        OpenDoorInfoController info = Add<OpenDoorInfoController>();
        // The camera at the origin looks along +z, so a door at z = 1.5 lies within the 2-unit
        // reach. Language 2 picks the English hint.
        info.myCamera = MainCamera(Vector3.zero);
        info.cursorTextHitDoor = Label();
        InventoryCollection.language = 2;
        GameObject door = Make("Door", "DoorItem");
        Box(door, new Vector3(0, 0, 1.5f));
        Frames(1);
        Assert.Equal("Press E or Left click to open", info.cursorTextHitDoor.text);
        // The door is hidden and an untagged wall takes its place on the ray, so the hint has to
        // be cleared, not just left as it was.
        door.SetActive(false);
        Box(Make("Wall"), new Vector3(0, 0, 1.5f));
        Frames(1);
        Assert.Equal("", info.cursorTextHitDoor.text);
    }

    [Theory]
    [InlineData(typeof(doorAnimationController), "doorOpen", "doorClose")]
    [InlineData(typeof(DoorConfectionersController), "open", "close")]
    [InlineData(typeof(DoorController), "open", "close")]
    [InlineData(typeof(DoorElektricalCommerceController), "open", "close")]
    [InlineData(typeof(DoorGunShopController), "open", "close")]
    [InlineData(typeof(DoorInOpen), "doorInOpen", "doorInClose")]
    [InlineData(typeof(DoorKeyServiceController), "open", "close")]
    [InlineData(typeof(DoorOutOpen), "doorOutOpen", "doorOutClose")]
    [InlineData(typeof(DoorSchoolController), "open", "close")]
    [InlineData(typeof(DoorTireShopController), "open", "close")]
    [InlineData(typeof(chinaFoodAnimationController), "doorOpen", "doorClose")]
    [InlineData(typeof(mrakodrapDoorController), "doorOpen", "doorClose")]
    [InlineData(typeof(restauraciaDoorColtroller), "doorOpen", "doorClose")]
    [InlineData(typeof(storeDoorOpen), "doorOpen", "doorClose")]
    public void J36_automatic_door_opens_on_enter_and_closes_on_exit(Type script, string open, string close)
    {
        // No wait or key is needed: these doors react to the trigger alone.
        Animator[] door = Door(script);
        Walk(0);
        Assert.True(Shows(door, open));
        Walk(10);
        Assert.True(Shows(door, close));
    }

    [Theory]
    [InlineData(typeof(DoorOpenClose), "E", "open", "close")]
    [InlineData(typeof(policeDoorAnimationController), "E", "policeDoorOpen", "policeDoorClose")]
    [InlineData(typeof(dorrCemeteryController), "E", "doorLeftOpen,doorRightOpen", "doorLeftClose,doorRightClose")]
    [InlineData(typeof(DoorIzbaOpen), "XV", "izbaOpen", "izbaClose")]
    [InlineData(typeof(DoorVchodOpen), "XV", "vchodOpen", "vchodClose")]
    [InlineData(typeof(bathroomDoor), "XV", "bathroomOpen", "bathroomClose")]
    [InlineData(typeof(universalDoorController), "XV", "uniDoorOpen", "uniDoorClose")]
    public void J37_J38_door_toggles_on_its_keys_once_the_animation_has_ended(Type script, string keys, string open, string close)
    {
        Animator[] door = Door(script);
        Walk(0);
        Wait(1.5f);
        // The keys are "E" or "XV" depending on the row; the first press after 1.5 s opens the
        // door.
        Press(keys);
        Assert.True(Shows(door, open));
        Wait(1.5f);
        // Another press after a further 1.5 s closes it again.
        Press(keys);
        Assert.True(Shows(door, close));
    }

    [Theory]
    [InlineData(typeof(doorOpen), "E", "doorOpen")]
    [InlineData(typeof(DoorOpenClose), "E", "open")]
    [InlineData(typeof(policeDoorAnimationController), "E", "policeDoorOpen")]
    [InlineData(typeof(dorrCemeteryController), "E", "doorLeftOpen,doorRightOpen")]
    [InlineData(typeof(DoorIzbaOpen), "XV", "izbaOpen")]
    [InlineData(typeof(DoorVchodOpen), "XV", "vchodOpen")]
    [InlineData(typeof(bathroomDoor), "XV", "bathroomOpen")]
    [InlineData(typeof(universalDoorController), "XV", "uniDoorOpen")]
    public void J35_J37_J38_door_ignores_a_press_before_the_animation_has_ended_or_within_1_s_of_the_last(Type script, string keys, string open)
    {
        // Gives the doorOpen row its house key. The first press comes right after setup, before
        // the animation has ended, so it must be dropped.
        InventoryCollection.activeItem = "house_key";
        Animator[] door = Door(script);
        Walk(0);
        Press(keys);
        Assert.False(Shows(door, open));
        // After 1 s more the press is accepted. The 0.5 s wait then falls inside the 1 s gap, so
        // the third press leaves the door open.
        Wait(1f);
        Press(keys);
        Assert.True(Shows(door, open));
        Wait(0.5f);
        Press(keys);
        Assert.True(Shows(door, open));
    }

    [Theory]
    [InlineData(typeof(DoorIzbaOpen), "izbaOpen")]
    [InlineData(typeof(DoorVchodOpen), "vchodOpen")]
    [InlineData(typeof(bathroomDoor), "bathroomOpen")]
    [InlineData(typeof(universalDoorController), "uniDoorOpen")]
    public void J38_X_without_V_does_nothing(Type script, string open)
    {
        Animator[] door = Door(script);
        Walk(0);
        Wait(1.5f);
        // X alone is dropped without starting the 1 s gap, since XV pressed right after it still
        // opens the door.
        Press("X");
        Assert.False(Shows(door, open));
        Press("XV");
        Assert.True(Shows(door, open));
    }
}
