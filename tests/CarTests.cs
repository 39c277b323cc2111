// J41, J43 to J45: back on the track, driving, the wheels, getting in and out of the car and the minimap.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its objects in code and drives them only with held or tapped keys and stepped
/// frames. It then reads public fields, static values and transforms, so a change to a controller's
/// speeds, angles or timings shows up here as a changed expected value.
/// </summary>
public class CarTests : Game
{
    // A car of the given controller with every label, part and camera set; only cameraDefault is on.
    static MonoBehaviour Car(System.Type type)
    {
        // The second argument is the tag, passed the same way as in BuildCarAndWalker.
        GameObject car = Make("Car", "RacingCar");
        Box(car, Vector3.zero);
        MonoBehaviour controller = (MonoBehaviour)car.AddComponent(type);
        // Each public field is filled by its type alone, so this one builder serves all three
        // controller types. A Text field gets a label named after the field, a GameObject field
        // gets a child of the car with that name, and a Camera field gets such a child with a
        // Camera; fields of any other type stay unset.
        foreach (var field in type.GetFields())
            if (field.FieldType == typeof(Text)) field.SetValue(controller, Label(field.Name));
            else if (field.FieldType == typeof(GameObject)) field.SetValue(controller, Make(field.Name, parent: car));
            else if (field.FieldType == typeof(Camera)) field.SetValue(controller, Make(field.Name, parent: car).AddComponent<Camera>());
        // Every camera is switched off except cameraDefault, which is where the F1 cycle starts in
        // the camera test.
        foreach (Camera camera in car.GetComponentsInChildren<Camera>()) camera.enabled = camera.name == "cameraDefault";
        // Language 2 gives the English texts, such as the "Speed: … km/h" labels checked below.
        InventoryCollection.language = 2;
        // One frame runs before returning, so the controller gets an update before any key is
        // pressed.
        Engine.Frame(0.1f);
        return controller;
    }

    /// <summary>
    /// The key is down for exactly the given number of frames and is released before the next
    /// frame.
    /// </summary>
    static void Hold(KeyCode key, int frames)
    {
        Input.Press(key);
        Frames(frames);
        Input.Release(key);
    }

    /// <summary>
    /// Adds T on an object of its own with a box at (0, 0, z); J41 sets off each part by moving the
    /// car onto that z.
    /// </summary>
    static T Trigger<T>(float z) where T : Component
    {
        T part = Add<T>();
        Box(part.gameObject, new Vector3(0, 0, z), true);
        return part;
    }

    /// <summary>
    /// The checkpoint at z 10 faces 90 degrees, the barrier sits at 20 and the off-road part at 30;
    /// the car is placed on each in turn, and one frame is run so it can react.
    /// </summary>
    [Fact]
    public void J41_a_barrier_puts_the_car_back_at_the_last_checkpoint_and_off_road_caps_the_speed()
    {
        Trigger<CheckpointController>(10).angleDefault = 90;
        Trigger<BarrierController>(20);
        Trigger<OutOfWayController>(30);
        MyCarController car = (MyCarController)Car(typeof(MyCarController));
        // Standing on the checkpoint first gives the barrier a place to send the car back to,
        // which is z 10 with yaw 90.
        car.transform.position = new Vector3(0, 0, 10);
        // Driving first means the 0 km/h shown after the barrier is a reset and not the resting
        // value.
        Hold(KeyCode.W, 25);
        car.transform.position = new Vector3(0, 0, 20);
        Engine.Frame(0.1f);
        Assert.Equal(10, car.transform.position.z, 3);
        Assert.Equal(90, car.transform.eulerAngles.y, 3);
        Assert.Equal("Speed: 0 km/h", car.displaySpeed.text);

        car.transform.position = new Vector3(0, 0, 30);
        Engine.Frame(0.1f);
        // maxSpeed is static, so the cap of 15 is read from the class; moving off the off-road box
        // to the origin brings back 50.
        Assert.Equal(15, MyCarController.maxSpeed);
        car.transform.position = Vector3.zero;
        Engine.Frame(0.1f);
        Assert.Equal(50, MyCarController.maxSpeed);
    }

    [Theory]
    [InlineData(typeof(MyCarController), "Speed: 20 km/h", "Speed: 12 km/h")]
    [InlineData(typeof(MyCarController1), "Speed: 5 km/h", "Speed: 3 km/h")]
    [InlineData(typeof(MyCarController2), "Speed: 5 km/h", "Speed: 3 km/h")]
    public void J43_W_speeds_the_car_up_and_letting_go_coasts(System.Type type, string fast, string coasting)
    {
        MonoBehaviour car = Car(type);
        // The label is read by field name through reflection, so one test body works for each
        // controller type in the rows.
        Text speed = (Text)type.GetField("displaySpeed").GetValue(car);
        Hold(KeyCode.W, 25);
        Assert.Equal(fast, speed.text);
        // This checks that the car really moved, not only that its label changed.
        Assert.True(car.transform.position.z > 6);
        float z = car.transform.position.z;
        Frames(5);
        Assert.Equal(coasting, speed.text);
        Assert.True(car.transform.position.z - z < 2.5f); // slower than the 5 units per second at the release
    }

    [Theory]
    [InlineData(typeof(MyCarController), "Speed: 12 km/h")]
    [InlineData(typeof(MyCarController2), "Speed: 3 km/h")]
    public void J43_space_brakes_and_S_under_speed_6_backs_up_with_the_brake_lamps_on(System.Type type, string braked)
    {
        MonoBehaviour car = Car(type);
        Text speed = (Text)type.GetField("displaySpeed").GetValue(car);
        GameObject lamp = (GameObject)type.GetField("BackLightLeft").GetValue(car);
        Hold(KeyCode.W, 25);
        // One frame of Space brakes from the W speed down to the row's value and lights the lamp.
        Hold(KeyCode.Space, 1);
        Assert.True(lamp.activeSelf);
        Assert.Equal(braked, speed.text);
        // A frame with no key puts the lamp out again, so the lamp follows the brake frame by
        // frame instead of staying on.
        Engine.Frame(0.1f);
        Assert.False(lamp.activeSelf);

        float z = car.transform.position.z;
        // Backing up lights the same lamp; the reverse is checked by distance, 5 units over the
        // ten frames, to three decimals.
        Hold(KeyCode.S, 10);
        Assert.True(lamp.activeSelf);
        Assert.Equal(z - 5, car.transform.position.z, 3);
    }

    [Fact]
    public void J43_A_and_D_turn_the_wheels_and_F1_steps_through_the_cameras()
    {
        MyCarController car = (MyCarController)Car(typeof(MyCarController));
        // Straight ahead is 180 on the front wheels. One frame of A gives 150 and puts the driving
        // wheel at 35, an idle frame gives 180 again, and D gives 210 and 325, that is −35.
        Hold(KeyCode.A, 1);
        Assert.Equal(150, car.wheelFrontLeft.transform.localEulerAngles.y, 3);
        Assert.Equal(35, car.drivingWheel.transform.localEulerAngles.z, 3);
        Engine.Frame(0.1f);
        Assert.Equal(180, car.wheelFrontRight.transform.localEulerAngles.y, 3);
        Hold(KeyCode.D, 1);
        Assert.Equal(210, car.wheelFrontRight.transform.localEulerAngles.y, 3);
        Assert.Equal(325, car.drivingWheel.transform.localEulerAngles.z, 3);

        // F1 goes from default to inside, where the character is hidden, then to back, where it
        // shows again. Six taps in all return to default, so the cycle holds three or six cameras.
        Tap(KeyCode.F1);
        Assert.True(car.cameraInside.enabled && !car.cameraDefault.enabled);
        Assert.False(car.charakter.activeSelf);
        Tap(KeyCode.F1);
        Assert.True(car.cameraBack.enabled && !car.cameraInside.enabled);
        Assert.True(car.charakter.activeSelf);
        for (int i = 0; i < 4; i++) Tap(KeyCode.F1);
        Assert.True(car.cameraDefault.enabled && !car.cameraTop.enabled);
    }

    [Fact]
    public void J44_wheels_get_steer_torque_and_brake_by_their_place_and_shapes_follow_them()
    {
        // Wheels are told apart by local z: the front one at z 2 is steered and driven, and the
        // rear one at z −2 is braked.
        CarWheelController car = Add<CarWheelController>();
        car.wheelShape = Make("Shape");
        // The shape starts far off at x 100, so a child standing at (1, 0, 2) with yaw 20 shows it
        // was posed from the front wheel.
        car.wheelShape.transform.position = new Vector3(100, 0, 0);
        WheelCollider front = Make("Front", parent: car.gameObject).AddComponent<WheelCollider>();
        WheelCollider rear = Make("Rear", parent: car.gameObject).AddComponent<WheelCollider>();
        front.transform.localPosition = new Vector3(1, 0, 2);
        front.transform.localEulerAngles = new Vector3(0, 20, 0);
        rear.transform.localPosition = new Vector3(1, 0, -2);
        // These three keys stay pressed for the rest of the test.
        Input.Press(KeyCode.D);
        Input.Press(KeyCode.W);
        Input.Press(KeyCode.Space);
        Frames(2);
        Assert.Equal(30, front.steerAngle);
        Assert.Equal(200, front.motorTorque);
        Assert.Equal(0, front.brakeTorque);
        Assert.Equal(0, rear.steerAngle);
        Assert.Equal(30000, rear.brakeTorque);
        Assert.Equal(new Vector3(1, 0, 2), front.transform.GetChild(0).position);
        Assert.Equal(20, front.transform.GetChild(0).eulerAngles.y, 3);
    }

    /// <summary>
    /// BuildCarAndWalker sets this so that J45 can read where the minimap is.
    /// </summary>
    Transform map;

    // The walker, with the given tag, stands on the ground in the car's trigger; a minimap looks down.
    SwitchCarController BuildCarAndWalker(string tag)
    {
        // This is the ground that the walker's CharacterController stands on.
        Box(Make("Ground"), new Vector3(0, -5, 0), size: 8);
        GameObject walker = Make("Walker", tag);
        walker.AddComponent<CharacterController>();
        walker.AddComponent<PlayerMove>().playerObject = walker;
        // At x 1 the walker is inside the car's box of size 4 at the origin.
        walker.transform.position = new Vector3(1, 0.5f, 0);
        SwitchCarController car = Make("Car").AddComponent<SwitchCarController>();
        Box(car.gameObject, Vector3.zero, true, 4);
        car.firstPerson = walker;
        car.firstPersonCamera = Make("FirstPersonCamera", parent: walker).AddComponent<Camera>();
        car.carCamera = Make("CarCamera", parent: car.gameObject).AddComponent<Camera>();
        // The car camera starts off, so getting in has to switch it on.
        car.carCamera.enabled = false;
        car.character = Make("Driver", parent: car.gameObject);
        car.carOutPoint = Make("Out");
        // The out point lies outside the car's box, so the walker's position after getting out
        // shows it was moved there.
        car.carOutPoint.transform.position = new Vector3(-3, 0.5f, 2);
        MiniMapController miniMap = Add<MiniMapController>();
        map = miniMap.transform;
        // The map sits at height 50; it is expected to take the x and z of the walker or the car
        // while keeping this height, as in (1, 50, 0) for the walker at x 1.
        map.position = new Vector3(0, 50, 0);
        miniMap.firstPerson = walker.transform;
        miniMap.car = car.transform;
        // Two frames let the walker, the car and the minimap run before the test acts.
        Frames(2);
        return car;
    }

    [Fact]
    public void J45_E_gets_in_the_car_and_after_3_s_out_at_the_out_point_and_the_minimap_follows()
    {
        SwitchCarController car = BuildCarAndWalker("FirstPerson");
        Assert.Equal(new Vector3(1, 50, 0), map.position);
        Assert.False(car.character.activeSelf);

        // E pressed inside the trigger gets in: the car camera replaces the first-person one, the
        // walker is hidden and the driver is shown.
        Tap(KeyCode.E);
        Assert.True(SwitchCarController.isInCar);
        Assert.True(car.carCamera.enabled && !car.firstPersonCamera.enabled);
        Assert.False(car.firstPerson.activeSelf);
        Assert.True(car.character.activeSelf);
        // After one second the map stands over the moved car, at (20, 50, 5).
        car.transform.position = new Vector3(20, 0, 5);
        Wait(1);
        Assert.Equal(new Vector3(20, 50, 5), map.position);
        // Only 1 s after getting in, E does not get out yet.
        Tap(KeyCode.E);
        Assert.True(SwitchCarController.isInCar);

        // At 3 s in all, E gets out: the walker stands at the out point facing 270, and the
        // cameras swap back.
        Wait(2);
        Tap(KeyCode.E);
        Assert.False(SwitchCarController.isInCar);
        Assert.True(car.firstPerson.activeSelf && car.firstPersonCamera.enabled && !car.carCamera.enabled);
        Assert.False(car.character.activeSelf);
        Assert.Equal(new Vector3(-3, 0.5f, 2), car.firstPerson.transform.position);
        Assert.Equal(270, car.firstPerson.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void J45_only_the_first_person_gets_in_the_car()
    {
        // The walker carries Untagged instead of FirstPerson, so E is ignored; isInCar is static
        // and is read from the class.
        BuildCarAndWalker("Untagged");
        Tap(KeyCode.E);
        Assert.False(SwitchCarController.isInCar);
    }
}
