// J53 to J62: camera distance, map, crowds, FPS, carrying, piano, web, scenery, walkers, details.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test lays out objects with Make and Box, runs simulated frames, then checks the transforms,
/// active flags, renderers or audio that the component under test changed.
/// </summary>
public class WorldTests : Game
{
    [Theory]
    [InlineData(-2f, -1.5f)]
    [InlineData(-1.2f, -1f)]
    [InlineData(-20f, -4f)]
    public void J53_camera_is_pulled_in_to_the_wall_and_kept_between_min_and_max(float wallZ, float cameraZ)
    {
        GameObject camera = Make("Camera", parent: Make("Pivot"));
        // The camera starts 3 units behind its pivot along local z.
        camera.transform.localPosition = new Vector3(0, 0, -3);
        camera.AddComponent<CameraAntiCollisionControler>().smooth = 10;
        // Rows: a wall at -2 puts the camera at -1.5. A wall at -1.2 stops it at the near limit of
        // -1. A wall at -20 leaves room, so it moves out to the far limit of -4.
        Box(Make("Wall"), new Vector3(0, 0, wallZ));
        Frames(1);
        Assert.Equal(cameraZ, camera.transform.localPosition.z, 0.001f);
    }

    [Fact]
    public void J53_first_person_camera_steps_back_from_a_wall_and_returns()
    {
        GameObject camera = Make("Camera", parent: Make("Head"));
        // This is the resting offset the camera must return to once the wall is gone.
        camera.transform.localPosition = new Vector3(0, 0.457f, 0.517f);
        camera.AddComponent<FirstPersonCameraAntiCollider>();
        GameObject wall = Make("Wall");
        Box(wall, new Vector3(0, 0.7f, 0.9f));
        // One frame of 1/7 second with the wall at z 0.9 brings the camera to 0.015. After the
        // wall is deactivated, one more such frame restores 0.517.
        Frames(1, 1f / 7);
        Assert.Equal(0.015f, camera.transform.localPosition.z, 0.001f);
        wall.SetActive(false);
        Frames(1, 1f / 7);
        Assert.Equal(0.517f, camera.transform.localPosition.z, 0.001f);
    }

    [Fact]
    public void J54_M_shows_the_map_and_its_camera_and_frees_the_cursor_M_again_hides_them()
    {
        MapController map = Add<MapController>();
        map.map = Make("Map");
        map.mapCamera = Make("MapCamera");
        map.mapData = Make("MapData");
        map.mapPointer = Make("MapPointer");
        // The cursor starts locked and hidden, so the test can see M free it and then restore both
        // settings.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Frames(1);
        Assert.False(map.map.activeSelf || map.mapCamera.activeSelf);
        Tap(KeyCode.M);
        Assert.True(map.map.activeSelf && map.mapCamera.activeSelf && Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Tap(KeyCode.M);
        Assert.False(map.map.activeSelf || map.mapCamera.activeSelf || Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void J55_O_hides_and_shows_the_people_and_cars()
    {
        // The component finds these objects by the names used here.
        GameObject[] crowd = { Make("Osoby"), Make("Auta"), Make("CarSport (1)"), Make("Car") };
        Add<HideAllPersons>();
        Frames(1);
        Tap(KeyCode.O);
        Assert.All(crowd, o => Assert.False(o.activeSelf));
        Tap(KeyCode.O);
        Assert.All(crowd, o => Assert.True(o.activeSelf));
    }

    [Fact]
    public void J56_FPS_shows_the_frame_rate_and_F_toggles_its_panel()
    {
        GameObject panel = Make("FPSpanel");
        FPS fps = Add<FPS>();
        fps.FPStext = Label();
        // 200 frames of 0.125 seconds run 25 seconds at 8 frames a second, so the text reads "FPS:
        // 8".
        Frames(200, 0.125f);
        Assert.Equal("FPS: 8", fps.FPStext.text);
        // The panel is made active by Make, yet it is inactive after the frames, so the FPS
        // component hides it itself.
        Assert.False(panel.activeSelf);
        Tap(KeyCode.F);
        Assert.True(panel.activeSelf);
        Tap(KeyCode.F);
        Assert.False(panel.activeSelf);
    }

    static GameObject Crate(float z)
    {
        // The crate is given the Pick tag and a Rigidbody, so the tests can check isKinematic
        // while it is held.
        GameObject crate = Make("Crate", "Pick");
        Box(crate, new Vector3(0, 0, z));
        crate.AddComponent<Rigidbody>();
        return crate;
    }

    [Fact]
    public void J57_PickUpObject_carries_a_Pick_in_front_of_the_camera_until_the_button_is_let_go()
    {
        Camera camera = MainCamera(Vector3.zero);
        PickUpObject hand = camera.gameObject.AddComponent<PickUpObject>();
        hand.distance = 2;
        hand.pickupRange = 5;
        // At z 5 the crate is just within the 5-unit pickup range. Once held, it sits 2 units in
        // front of the camera.
        GameObject crate = Crate(5);
        Input.Press(KeyCode.Mouse0);
        Frames(2);
        Assert.Equal(new Vector3(0, 0, 2), crate.transform.position);
        Assert.True(crate.GetComponent<Rigidbody>().isKinematic);
        // While the button is held, the crate follows the camera to x 3. After release, moving the
        // camera back leaves the crate at (3, 0, 2), with physics active again.
        camera.transform.position = new Vector3(3, 0, 0);
        Frames(1);
        Input.Release(KeyCode.Mouse0);
        Frames(1);
        camera.transform.position = Vector3.zero;
        Frames(1);
        Assert.Equal(new Vector3(3, 0, 2), crate.transform.position);
        Assert.False(crate.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void J57_Pickup_takes_a_Pick_within_reach_holds_it_in_front_and_a_second_click_lets_go()
    {
        Transform hand = Add<Pickup>("Hand").transform;
        // At z 1.5 the crate is within reach of the hand at the origin. One tap holds it at z 2.
        GameObject crate = Crate(1.5f);
        Tap(KeyCode.Mouse0);
        Assert.Equal(new Vector3(0, 0, 2), crate.transform.position);
        Assert.True(crate.GetComponent<Rigidbody>().isKinematic);
        hand.position = new Vector3(1, 0, 0);
        // The second tap, made with the hand at x 1, lets go. The crate then stays at (1, 0, 2)
        // when the hand moves back.
        Tap(KeyCode.Mouse0);
        Assert.False(crate.GetComponent<Rigidbody>().isKinematic);
        hand.position = Vector3.zero;
        Frames(1);
        Assert.Equal(new Vector3(1, 0, 2), crate.transform.position);
    }

    [Fact]
    public void J57_Zober_holds_the_clicked_Pick_while_the_button_is_down()
    {
        Camera camera = MainCamera(Vector3.zero);
        camera.gameObject.AddComponent<Zober>();
        GameObject crate = Crate(5);
        Input.Press(KeyCode.Mouse0);
        Frames(1);
        // While the button is down, the crate is parented to the camera. On release it is
        // unparented to the scene root.
        Assert.Same(camera.transform, crate.transform.parent);
        Input.Release(KeyCode.Mouse0);
        Frames(1);
        Assert.Null(crate.transform.parent);
    }

    [Theory]
    [InlineData(KeyCode.E, 10f, true)]
    [InlineData(KeyCode.KeypadEnter, 10f, true)]
    [InlineData(KeyCode.E, 20f, false)]
    public void J58_E_on_the_piano_within_reach_plays_it(KeyCode key, float distance, bool plays)
    {
        MainCamera(Vector3.zero);
        GameObject piano = Make("Piano", "Piano");
        Box(piano, new Vector3(0, 0, distance));
        AudioSource sound = piano.AddComponent<AudioSource>();
        piano.AddComponent<PianoController>();
        Tap(key);
        // The volume is taken from InventoryCollection.setVolume in every row, including the one
        // where nothing plays.
        Assert.Equal(InventoryCollection.setVolume, sound.volume);
        Assert.Equal(plays, sound.isPlaying);
    }

    [Fact]
    public void J59_E_on_a_web_within_3_units_hides_its_renderer_and_again_shows_it()
    {
        Add<Visible>().myCamera = MainCamera(Vector3.zero);
        GameObject web = Make("Web", "Web");
        Box(web, new Vector3(0, 0, 3));
        Renderer look = web.AddComponent<Renderer>();
        Tap(KeyCode.E);
        Assert.False(look.enabled);
        Tap(KeyCode.E);
        Assert.True(look.enabled);
        // At 4 units the web is out of reach, so E leaves its renderer enabled.
        web.transform.position = new Vector3(0, 0, 4);
        Tap(KeyCode.E);
        Assert.True(look.enabled);
    }

    [Theory]
    [InlineData(typeof(RotateMillWheel), 0, 45)]
    [InlineData(typeof(RotateMill2Wheel), 0, 45)]
    [InlineData(typeof(RotationIthem), 0, 320)]
    [InlineData(typeof(RotationIthem2), 0, 40)]
    [InlineData(typeof(RotationIthem40), 0, 20)]
    [InlineData(typeof(RotationIthem40a2), 0, 340)]
    [InlineData(typeof(Vrtula), 0, 200)]
    [InlineData(typeof(VentilatorVrtula), 0, 200)]
    [InlineData(typeof(ItemTextLookAtController), 40, 0)]
    [InlineData(typeof(GoForward), 0, 0, -0.5f)]
    public void J60_scenery_turns_or_moves_at_its_rate(Type part, float yaw, float roll, float moved = 0f)
    {
        // A FirstPerson-tagged player is present for every row.
        Make("Player", "FirstPerson");
        Transform t = Make("Part").AddComponent(part).transform;
        Frames(5);
        // localEulerAngles wraps to 0 to 360, so 320 and 340 are turns of -40 and -20 degrees
        // after five frames.
        Assert.Equal(yaw, t.localEulerAngles.y, 0.01f);
        Assert.Equal(roll, t.localEulerAngles.z, 0.01f);
        Assert.Equal(moved, t.position.x, 0.001f);
    }

    [Theory]
    [InlineData("EndWall", 180)]
    [InlineData("Rotate180", 180)]
    [InlineData("Car", 180)]
    [InlineData("Rotate90Left", 270)]
    [InlineData("Rotate90Right", 90)]
    public void J61_walker_turns_once_at_a_marker(string marker, float yaw)
    {
        GameObject walker = Make("Walker");
        Box(walker, Vector3.zero, trigger: true);
        walker.AddComponent<Animator>();
        walker.AddComponent<RotateIfEnd>();
        // A marker 0.8 units ahead triggers the walker's trigger box. After three frames the yaw
        // shows one turn: 270 is a 90-degree left turn wrapped into range.
        Box(Make("Marker", marker), new Vector3(0, 0, 0.8f));
        Frames(3);
        Assert.Equal(yaw, walker.transform.eulerAngles.y, 0.01f);
    }

    [Theory]
    [InlineData(typeof(InitRotate180), "Rotate180")]
    [InlineData(typeof(InitRotate90Left), "Rotate90Left")]
    [InlineData(typeof(InitRotate90Right), "Rotate90Right")]
    public void J61_markers_renderers_are_hidden_at_start(Type init, string tag)
    {
        Renderer marker = Make("Marker", tag).AddComponent<Renderer>();
        Renderer wall = Make("Wall", "EndWall").AddComponent<Renderer>();
        Make("Init").AddComponent(init);
        Frames(1);
        Assert.False(marker.enabled);
        // Only the renderer of the marker with the matching tag is turned off. The marker stays
        // active, and the EndWall renderer stays on.
        Assert.True(marker.gameObject.activeSelf && wall.enabled);
    }

    [Fact]
    public void J62_details_entering_the_zone_are_shown_and_those_leaving_are_hidden_until_they_come_back()
    {
        GameObject zone = Make("Details");
        Box(zone, Vector3.zero, trigger: true, size: 10);
        zone.AddComponent<loadDetails>();
        GameObject detail = Make("Bench");
        Box(detail, new Vector3(0, 0, 20));
        Renderer look = detail.AddComponent<Renderer>();
        // The zone's box has size 10. A detail at z 3 is inside and must be shown; at z 20 it is
        // outside and hidden; moved back to z 3, it is shown again.
        foreach (float z in new[] { 3f, 20f, 3f })
        {
            detail.transform.position = new Vector3(0, 0, z);
            Frames(1);
            Assert.Equal(z < 10, detail.activeInHierarchy && look.enabled);
        }
    }
}
