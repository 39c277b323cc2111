// J39 to J42: going racing, the race and its checkpoints, back on the track and the race menu.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the trip to the race, the timed lap around a start line and four checkpoint triggers, and
/// the in-race menu. Cars are moved by setting their position and running a frame, so each DriveTo
/// costs 0.5 s of game time. The lap helper adds a wait so the time back at the line comes out to
/// whole seconds. The checkpoint flags and the cash are static fields, which the tests set and read
/// directly.
/// </summary>
public class RacingTests : Game
{
    GameObject car;

    /// <summary>
    /// Each move is followed by one 0.5 s frame, so the triggers see the car before the next move.
    /// </summary>
    void DriveTo(Vector3 position)
    {
        car.transform.position = position;
        Engine.Frame(0.5f);
    }

    [Fact]
    public void J39_go_racing_saves_slot_0_locks_the_cursor_and_loads_car_racing()
    {
        GoRacingController go = Add<GoRacingController>();
        go.canvasRacing = Add<Canvas>("CanvasRacing").gameObject;
        go.canvasGame = Make("CanvasGame");
        // The loading canvas carries the SaveGameSystem that GoRacing uses to write slot 0 before
        // the scene load.
        go.canvasLoading = Add<SaveGameSystem>("CanvasLoading").gameObject;
        go.sceneLoadingText = Label();
        go.loadingPanel = Add<RectTransform>("Panel").gameObject;
        Engine.Frame(0.1f);
        Assert.False(go.canvasRacing.activeSelf);

        go.ShowCanvasRacing();
        Assert.True(go.canvasRacing.activeSelf);
        Assert.False(go.canvasGame.activeSelf);
        // Escape closes the racing canvas and brings the game canvas back.
        Tap(KeyCode.Escape);
        Assert.False(go.canvasRacing.activeSelf);
        Assert.True(go.canvasGame.activeSelf);

        go.ShowCanvasRacing();
        // The cursor is unlocked first, so the lock asserted below must come from GoRacing.
        Cursor.lockState = CursorLockMode.None;
        go.GoRacing();
        Assert.True(File.Exists(Path.Combine(saveFolder, "savegamedataautomatic.dat")));
        Assert.False(go.canvasRacing.GetComponent<Canvas>().enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Frames(4);
        Assert.Equal("CarRacing", LoadedScene());
        Assert.Equal("Loading: 100 % ..", go.sceneLoadingText.text);
    }

    StartFinishController BuildTrack()
    {
        TaskPanel();
        // The car starts at z = -10, clear of the start line box at the origin.
        car = Make("Car", "RacingCar");
        Box(car, new Vector3(0, 0, -10));
        StartFinishController start = Make("Start").AddComponent<StartFinishController>();
        Box(start.gameObject, Vector3.zero, true);
        start.timeDisplay = Label();
        start.priceShow = Label();
        start.pricePanel = Make("PricePanel");
        start.canvas = Make("Canvas");
        // The checkpoints stand 10 units apart along x, from 10 to 40.
        Box(Add<ControlCheckpointController>().gameObject, new Vector3(10, 0, 0), true);
        Box(Add<ControlCheckpointController2>().gameObject, new Vector3(20, 0, 0), true);
        Box(Add<ControlCheckpointController3>().gameObject, new Vector3(30, 0, 0), true);
        Box(Add<ControlCheckpointController4>().gameObject, new Vector3(40, 0, 0), true);
        // English is chosen so the time and pay texts read as the tests assert.
        InventoryCollection.language = 2;
        Engine.Frame(0.5f);
        return start;
    }

    // Starts at the line, passes the checkpoints but the skipped one, and is back at the line after seconds.
    void Lap(float seconds, int skipped = 0)
    {
        DriveTo(Vector3.zero);
        // For the skipped checkpoint the car is put at x = 15 instead of on that checkpoint.
        for (int i = 1; i <= 4; i++) DriveTo(new Vector3(i == skipped ? 15 : i * 10, 0, 0));
        // After the frame at the line, the four checkpoint moves take 2 s and the return to the
        // line takes 0.5 s, so waiting seconds − 2.5 brings the car back at exactly seconds; for
        // 80 s the wait is 77.5 s in 0.5 s steps.
        Wait(seconds - 2.5f, 0.5f);
        DriveTo(Vector3.zero);
    }

    [Theory]
    [InlineData(125, true)]
    [InlineData(124, false)]
    public void J40_a_lap_pays_by_its_time_and_2000_cash_closes_the_task(double cash, bool closed)
    {
        StartFinishController start = BuildTrack();
        InventoryCollection.cash = cash;
        Lap(80);
        // 80 s pays 1875 and 40 s pays 3750, both 150000 divided by the lap time; 125 + 1875 =
        // 2000 closes the task, while 124 reaches only 1999.
        Assert.Equal("Time: 80 s", start.timeDisplay.text);
        Assert.Equal("You earn: 1875 cash", start.priceShow.text);
        Assert.True(start.pricePanel.activeSelf);
        Assert.Equal(cash + 1875, InventoryCollection.cash);
        Assert.Equal(closed, ActivityCollection.checkIsTaskComleted("earn_2000_cash"));
    }

    [Fact]
    public void J40_the_next_lap_is_timed_from_zero_and_needs_its_checkpoints_again()
    {
        StartFinishController start = BuildTrack();
        Lap(80);
        // Leaving the start box before the next lap lets the car enter it again to start the
        // timing.
        DriveTo(new Vector3(0, 0, -10));
        Lap(40);
        Assert.Equal("You earn: 3750 cash", start.priceShow.text);
        Assert.Equal(1875 + 3750, InventoryCollection.cash);
        DriveTo(new Vector3(0, 0, -10));
        // Checkpoint 2 is skipped on the third lap, so a lap needs all its checkpoints again after
        // a paid lap, and the cash stays as it was.
        Lap(40, 2);
        Assert.Equal(1875 + 3750, InventoryCollection.cash);
    }

    [Theory]
    [InlineData(1, 30)]
    [InlineData(2, 30)]
    [InlineData(3, 30)]
    [InlineData(4, 30)]
    [InlineData(0, 4)]
    public void J40_a_lap_under_5_s_or_with_a_checkpoint_missed_pays_nothing(int skipped, float seconds)
    {
        // Skipping any one of the four checkpoints on a 30 s lap, or driving all four in 4 s, must
        // pay nothing and leave the pay panel hidden.
        StartFinishController start = BuildTrack();
        Lap(seconds, skipped);
        Assert.False(start.pricePanel.activeSelf);
        Assert.Equal(0, InventoryCollection.cash);
    }

    [Fact]
    public void J42_escape_toggles_the_race_menu_and_F9_pays_2000_and_goes_back_to_first()
    {
        SaveGameSystem loading = Add<SaveGameSystem>("CanvasLoading");
        // Slot 0 is saved with x = 7, then x is changed to 99, so reading 7 at the end shows that
        // F9 loaded slot 0.
        PlayerMove.playerPositionX = 7;
        loading.SaveDataTofile(0);
        PlayerMove.playerPositionX = 99;
        TaskPanel();
        RacingController racing = Add<RacingController>();
        racing.canvasRacing = Add<Canvas>("CanvasRacing").gameObject;
        racing.canvasLoading = loading.gameObject;
        racing.sceneLoadingText = Label();
        racing.loadingPanel = Add<RectTransform>("Panel").gameObject;
        Engine.Frame(0.1f);
        Assert.False(racing.canvasRacing.activeSelf);
        Tap(KeyCode.Escape);
        Assert.True(racing.canvasRacing.activeSelf);
        Assert.True(Cursor.visible);
        Tap(KeyCode.Escape);
        Assert.False(racing.canvasRacing.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // F9 pays 2000, which closes the earn_2000_cash task, and loads the first scene.
        Tap(KeyCode.F9);
        Frames(3);
        Assert.Equal("first", LoadedScene());
        Assert.Equal(2000, InventoryCollection.cash);
        Assert.True(ActivityCollection.checkIsTaskComleted("earn_2000_cash"));
        Assert.Equal(7, PlayerMove.playerPositionX);
    }

    [Fact]
    public void J42_race_again_reloads_car_racing_with_the_checkpoints_cleared()
    {
        RacingController racing = Add<RacingController>();
        racing.canvasRacing = Make("CanvasRacing");
        Engine.Frame(0.1f);
        // Every checkpoint flag is set, so racing again must clear all four.
        ControlCheckpointController.checkpoint = ControlCheckpointController2.checkpoint2 = true;
        ControlCheckpointController3.checkpoint3 = ControlCheckpointController4.checkpoint4 = true;
        racing.GoRacingController();
        Frames(2);
        Assert.Equal("CarRacing", LoadedScene());
        Assert.False(ControlCheckpointController.checkpoint || ControlCheckpointController2.checkpoint2);
        Assert.False(ControlCheckpointController3.checkpoint3 || ControlCheckpointController4.checkpoint4);
    }
}
