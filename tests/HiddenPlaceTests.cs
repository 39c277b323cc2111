// J46 to J49: the hidden place, its fight, its menu and the way out.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene loads finish over later frames, so each test runs Frames after a load request before
/// reading LoadedScene. Save files go to the base class's per-test saveFolder.
/// </summary>
public class HiddenPlaceTests : Game
{
    // The loading canvas, with slot 0 saved while the player stood at x = 5; the player moved on since.
    static GameObject LoadingWithSlot0()
    {
        GameObject loading = Make("CanvasLoading");
        // Slot 0 is written with x = 5 and x is then set to 0, so reading 5 later proves slot 0
        // was loaded back.
        PlayerMove.playerPositionX = 5f;
        loading.AddComponent<SaveGameSystem>().SaveDataTofile(0);
        PlayerMove.playerPositionX = 0f;
        return loading;
    }

    [Fact]
    public void J46_escape_closes_the_canvas_and_going_saves_slot_0_and_loads_the_fight()
    {
        TaskPanel();
        // The canvases, save system and loading widgets are wired by hand the way the scene holds
        // them.
        GoHidenPlaceController go = Add<GoHidenPlaceController>();
        go.canvashidenPlace = Add<Canvas>().gameObject;
        go.canvasGame = Make("CanvasGame");
        go.canvasLoading = Make("CanvasLoading");
        go.canvasLoading.AddComponent<SaveGameSystem>();
        go.sceneLoadingText = Label();
        go.loadingPanel = Add<RectTransform>().gameObject;
        // After the first frame the hidden-place canvas is already off.
        Frames(1);
        Assert.False(go.canvashidenPlace.activeSelf);

        go.ShowCanvasRacing();
        // Escape hides the canvas again and brings the game canvas back.
        Tap(KeyCode.Escape);
        Assert.False(go.canvashidenPlace.activeSelf);
        Assert.True(go.canvasGame.activeSelf);

        go.ShowCanvasRacing();
        // The cursor is unlocked first so the Locked assert shows that GoTohidenPlace locks it.
        Cursor.lockState = CursorLockMode.None;
        go.GoTohidenPlace();
        // The Canvas component is disabled instead of its object being deactivated.
        Assert.False(go.canvashidenPlace.GetComponent<Canvas>().enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(ActivityCollection.checkIsTaskComleted("go_to_hidding_place"));
        // The autosave lands in this test's save folder under this file name.
        Assert.True(File.Exists(Path.Combine(saveFolder, "savegamedataautomatic.dat")));
        // Three frames let the load finish, after which the loading text reads 100 %.
        Frames(3);
        Assert.Equal("FightShot", LoadedScene());
        Assert.Equal("Loading: 100 % ..", go.sceneLoadingText.text);
    }

    [Fact]
    public void J47_a_click_fires_a_bullet_copy_forward_that_is_gone_after_50_s()
    {
        GameObject o = Make("Gun");
        AudioSource audio = o.AddComponent<AudioSource>();
        Shooter gun = o.AddComponent<Shooter>();
        gun.bulletDefault = Make("Bullet");
        gun.bulletDefault.AddComponent<Rigidbody>();
        gun.bulletSpawn = Make("Spawn").transform;
        gun.bulletSpawn.position = new Vector3(1, 2, 3);
        // A 90° turn about y points the spawn's forward along +x.
        gun.bulletSpawn.rotation = Quaternion.Euler(0, 90, 0);
        gun.shoot = AudioClip.Create("shot");
        Frames(1);
        // The template is deactivated on the first frame, so only its clones fly.
        Assert.False(gun.bulletDefault.activeSelf);

        // The 0.001 s step keeps the motion tiny. The clone starts at x = 1 with 100 units/s along
        // +x and moves 100 × 0.001 = 0.1, which gives x = 1.1.
        Tap(KeyCode.Mouse0, 0.001f);
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Assert.Equal(1.1f, bullet.transform.position.x, 3);
        Assert.Equal(100f, bullet.GetComponent<Rigidbody>().velocity.x, 3);
        Assert.Same(gun.shoot, audio.lastPlayed);
        // After 49.9 s the clone still exists. The extra 0.2 s passes 50 s, and Unity's == then
        // reports the destroyed object as null.
        Frames(1, 49.9f);
        Assert.True(bullet != null);
        Frames(1, 0.2f);
        Assert.True(bullet == null);
    }

    [Theory]
    [InlineData("Enemy", false)]
    [InlineData("Untagged", true)]
    public void J47_a_bullet_destroys_itself_and_what_it_meets_only_if_that_is_an_enemy(string tag, bool bothLeft)
    {
        GameObject bullet = Make("Bullet");
        // A small box moving at 100 along z reaches the target 10 units away within the two 0.1 s
        // frames.
        Box(bullet, Vector3.zero, size: 0.2f);
        bullet.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 100);
        bullet.AddComponent<BulletHideEnemyController>();
        GameObject target = Make("Target", tag);
        Box(target, new Vector3(0, 0, 10));
        Frames(2);
        // bothLeft is true for the untagged target, where neither object is destroyed. For an
        // Enemy target both are destroyed.
        Assert.Equal(bothLeft, bullet != null);
        Assert.Equal(bothLeft, target != null);
    }

    [Theory]
    [InlineData(typeof(HideShotFirstPersonController), "Enemy", true)]
    [InlineData(typeof(HideShotFirstPersonController), "Untagged", false)]
    [InlineData(typeof(DiedController), "FirstPerson", true)]
    [InlineData(typeof(DiedController), "Untagged", false)]
    public void J47_died_canvas_shows_when_an_enemy_or_the_death_zone_reaches_the_player(Type watcher, string visitorTag, bool died)
    {
        GameObject canvasDied = Make("CanvasDied");
        canvasDied.SetActive(false);
        GameObject o = Make("Watcher");
        Box(o, Vector3.zero, true);
        // Both watcher types have a public canvasDied field, which is set through reflection.
        watcher.GetField("canvasDied").SetValue(o.AddComponent(watcher), canvasDied);
        // The cursor starts locked so that a death has to free it.
        Cursor.lockState = CursorLockMode.Locked;
        Frames(1);
        // The visitor is added after the first frame, so its overlap counts as a fresh enter on
        // the next frame.
        Box(Make("Visitor", visitorTag), new Vector3(0, 0, 0.5f));
        Frames(1);
        Assert.Equal(died, canvasDied.activeSelf);
        Assert.Equal(died ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void J47_restart_shooter_reloads_the_fight()
    {
        // restart_shooter needs no wiring, and two frames are enough to finish the load.
        Add<DiedController>().restart_shooter();
        Frames(2);
        Assert.Equal("FightShot", LoadedScene());
    }

    [Fact]
    public void J48_escape_shows_and_hides_the_menu_and_try_again_reloads_the_fight()
    {
        HiddenPlaceController menu = Add<HiddenPlaceController>();
        menu.canvasHidenPlace = Add<Canvas>().gameObject;
        Frames(1);
        Assert.False(menu.canvasHidenPlace.activeSelf);

        // Each Escape toggles the menu, and the cursor's visibility with it.
        Tap(KeyCode.Escape);
        Assert.True(menu.canvasHidenPlace.activeSelf);
        Assert.True(Cursor.visible);
        Tap(KeyCode.Escape);
        Assert.False(menu.canvasHidenPlace.activeSelf);
        Assert.False(Cursor.visible);

        menu.TryAgain();
        Frames(2);
        Assert.Equal("FightShot", LoadedScene());
    }

    [Fact]
    public void J48_exit_shooter_goes_back_to_first_restoring_slot_0()
    {
        HiddenPlaceController menu = Add<HiddenPlaceController>();
        menu.canvasHidenPlace = Add<Canvas>().gameObject;
        // This loading canvas holds slot 0, which ExitShooter restores.
        menu.canvasLoading = LoadingWithSlot0();
        menu.sceneLoadingText = Label();
        menu.loadingPanel = Add<RectTransform>().gameObject;
        Frames(1);
        menu.ExitShooter();
        Frames(3);
        Assert.Equal("first", LoadedScene());
        // Reading 5 shows that slot 0 was loaded back on the way to first.
        Assert.Equal(5f, PlayerMove.playerPositionX);
    }

    static DiaryPageEnterController WayOut()
    {
        TaskPanel();
        DiaryPageEnterController way = Add<DiaryPageEnterController>();
        Box(way.gameObject, Vector3.zero, true);
        way.canvasHidenPlace = Add<Canvas>().gameObject;
        way.canvasLoading = LoadingWithSlot0();
        // Kept inactive so the negative test can check that it is never shown.
        way.canvasLoading.SetActive(false);
        way.sceneLoadingText = Label();
        way.loadingPanel = Add<RectTransform>().gameObject;
        Frames(1);
        return way;
    }

    [Theory]
    [InlineData("FirstPerson", KeyCode.None)]
    [InlineData("Untagged", KeyCode.F9)]
    public void J49_the_player_entering_or_F9_goes_back_to_first_with_the_diary_page(string visitorTag, KeyCode key)
    {
        WayOut();
        Box(Make("Visitor", visitorTag), Vector3.zero);
        // The key stays held through all three frames. KeyCode.None in the first row leaves the
        // FirstPerson entry as the only cause.
        Input.Press(key);
        Frames(3);
        Assert.Equal("first", LoadedScene());
        Assert.Equal(5f, PlayerMove.playerPositionX);
        // Leaving this way also completes kill_all_ghost.
        Assert.True(ActivityCollection.checkIsTaskComleted("kill_all_ghost"));

        // In the loaded scene, a DiaryPageController shows the hidden page on its first frame,
        // marks it shown and requests diary_page through getItemByVar.
        GameObject page = Make("DiaryPage");
        page.SetActive(false);
        page.AddComponent<InvetoryItem>().isShow = false;
        Add<DiaryPageController>().diaryPage = page;
        Frames(1);
        Assert.True(page.activeSelf);
        Assert.True(page.GetComponent<InvetoryItem>().isShow);
        Assert.Equal("diary_page", InventoryCollection.getItemByVar);
    }

    [Fact]
    public void J49_something_else_entering_the_way_out_shows_nothing()
    {
        DiaryPageEnterController way = WayOut();
        // With an untagged visitor and no key held, no loading starts, the canvas stays enabled
        // and no scene is loaded.
        Box(Make("Visitor"), Vector3.zero);
        Frames(3);
        Assert.False(way.canvasLoading.activeSelf);
        Assert.True(way.canvasHidenPlace.GetComponent<Canvas>().enabled);
        Assert.Equal("", LoadedScene());
    }
}
