// J50 to J52: walking, looking and the other movers.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds a first-person walker on a floor, a mouse-look camera under a body, three free movers and
/// a rolling ball. Each test then sets keys and axes and runs frames to check distances, angles and
/// the static state that blocks or records movement. The walker and the looker come from helpers,
/// while the free movers and the ball are built inside their tests. The free-mover check treats one
/// frame as 0.1 s of travel.
/// </summary>
public class PlayerTests : Game
{
    PlayerLook look;
    GameObject canvasGame;

    // The walker standing on a wide floor whose top is at y = 0.
    static Transform Walker()
    {
        // The 100-unit box centred at y = -50 has its top at y = 0, and the walker starts 1 unit
        // above it, the height the walking checks expect it to keep.
        Box(Make("Floor"), new Vector3(0, -50, 0), size: 100);
        GameObject o = Make("FPSController", "FirstPerson");
        o.transform.position = new Vector3(0, 1, 0);
        o.AddComponent<CharacterController>();
        o.AddComponent<PlayerMove>().playerObject = o;
        Frames(1);
        return o.transform;
    }

    [Fact]
    public void J50_axes_walk_along_the_facing_shift_runs_and_the_position_is_kept()
    {
        Transform player = Walker();
        // Yaw 90 faces +x, so W moves the walker along x only.
        player.eulerAngles = new Vector3(0, 90, 0);
        Input.Press(KeyCode.W);
        Frames(10);
        // Ten frames of walking cover 8 units; with shift held the next ten cover 14 more, so x
        // reaches 22, and the static playerPositionX must follow it.
        Assert.Equal(8f, player.position.x, 0.01f);
        Input.Press(KeyCode.LeftShift);
        Frames(10);
        Assert.Equal(22f, player.position.x, 0.01f);
        Assert.Equal(22f, PlayerMove.playerPositionX, 0.01f);
        Assert.Equal(1f, player.position.y, 0.01f);
    }

    [Fact]
    public void J50_jump_only_from_the_ground_and_gravity_brings_the_walker_down()
    {
        Transform player = Walker();
        Input.Press(KeyCode.Space);
        Frames(4);
        // Four frames after the jump the walker is 1.2 units up, and three more bring it back down
        // to 1.
        Assert.Equal(2.2f, player.position.y, 0.01f);
        Frames(3);
        Assert.Equal(1f, player.position.y, 0.01f);
    }

    [Fact]
    public void J50_no_walking_while_in_the_car()
    {
        Transform player = Walker();
        // The static car flag must stop all walking, so z stays exactly 0.
        SwitchCarController.isInCar = true;
        Input.Press(KeyCode.W);
        Frames(5);
        Assert.Equal(0f, player.position.z);
    }

    [Fact]
    public void J50_the_reset_zone_puts_the_walker_at_35_10_35()
    {
        Transform player = Walker();
        // The reset trigger sits 2 units ahead, so a few frames of walking take the walker into
        // it; that moves the walker to (35, 10, 35) and sets the static playerPositionZ as well.
        Box(Add<ResetPositionController>("Reset").gameObject, new Vector3(0, 1, 2), trigger: true);
        Input.Press(KeyCode.W);
        Frames(3);
        Assert.Equal(new Vector3(35, 10, 35), player.position);
        Assert.Equal(35f, PlayerMove.playerPositionZ);
    }

    void Looker()
    {
        canvasGame = Make("CanvasGame");
        GameObject body = Make("FPSController");
        // The camera is a child of the body, so yaw turns the body and pitch tilts only the
        // camera.
        look = Make("Camera", parent: body).AddComponent<PlayerLook>();
        look.playerBody = body.transform;
        look.canvas1 = Make("Inventory");
        look.canvas2 = Make("Tasks");
        // Both canvases start hidden; opening either one is one of the blockers tested below.
        look.canvas1.SetActive(false);
        look.canvas2.SetActive(false);
        Input.SetAxis("Mouse X", 5);
        Input.SetAxis("Mouse Y", 10);
    }

    [Fact]
    public void J51_mouse_turns_the_body_and_tilts_the_camera_up_to_90_degrees()
    {
        Looker();
        Frames(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.Equal(10f, look.playerBody.eulerAngles.y, 0.01f);
        Assert.Equal(340f, look.transform.localEulerAngles.x, 0.01f);
        // Mouse X 5 gives 10 degrees of yaw a frame and Mouse Y 10 gives 20 degrees of upward
        // pitch, read as 340. Six more frames would reach -140, but the pitch stops at -90, read
        // as 270. Reversing Mouse Y then adds 20, giving 290.
        Frames(6);
        Assert.Equal(270f, look.transform.localEulerAngles.x, 0.1f);
        Input.SetAxis("Mouse Y", -10);
        Frames(1);
        Assert.Equal(290f, look.transform.localEulerAngles.x, 0.1f);
    }

    [Theory]
    [InlineData("inventory")]
    [InlineData("tasks")]
    [InlineData("CanvasGame hidden")]
    [InlineData("car")]
    public void J51_no_looking_while_a_canvas_is_open_CanvasGame_hidden_or_in_the_car(string blocker)
    {
        Looker();
        Frames(1);
        if (blocker == "inventory") look.canvas1.SetActive(true);
        if (blocker == "tasks") look.canvas2.SetActive(true);
        if (blocker == "car") SwitchCarController.isInCar = true;
        // CanvasGame stays shown in every case except the hidden one, so each case has exactly one
        // blocker, and the angles must stay at their first-frame values.
        canvasGame.SetActive(blocker != "CanvasGame hidden");
        Frames(3);
        Assert.Equal(10f, look.playerBody.eulerAngles.y, 0.01f);
        Assert.Equal(340f, look.transform.localEulerAngles.x, 0.01f);
    }

    [Theory]
    [InlineData(typeof(PlayerFirstPersonController), 4.5f, 4f)]
    [InlineData(typeof(FreeLookController), 9f, 10f)]
    [InlineData(typeof(freelook), 9f, 2f)]
    public void J52_mouse_turns_the_pitch_stops_at_80_and_W_goes_along_the_facing(Type mover, float mouseX, float speed)
    {
        Transform t = Make("Mover").AddComponent(mover).transform;
        Input.SetAxis("Mouse X", mouseX);
        Input.SetAxis("Mouse Y", -100);
        Input.Press(KeyCode.W);
        Frames(1);
        // Mouse Y -100 asks for far more tilt than the limit, so the pitch stops at 80; each
        // mover's Mouse X value turns it 90 degrees in a single frame.
        Assert.Equal(80f, t.eulerAngles.x, 0.01f);
        Assert.Equal(90f, t.eulerAngles.y, 0.01f);
        // After one frame the mover must sit speed × 0.1 along its new forward from the origin, so
        // W moves along the facing set in that same frame.
        Assert.True((t.position - t.forward * speed * 0.1f).magnitude < 1e-4f);
    }

    [Fact]
    public void J52_the_ball_is_pushed_by_the_axes_and_hides_the_Pick_Up_it_touches()
    {
        GameObject ball = Make("Player");
        Box(ball, Vector3.zero);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<PlayerController>().speed = 10;
        GameObject pickUp = Make("PickUp", "Pick Up");
        // The Pick Up box is a trigger 3 units ahead; reaching z > 2 in eight frames carries the
        // ball into it, and touching it must deactivate it.
        Box(pickUp, new Vector3(0, 0, 3), trigger: true);
        Input.Press(KeyCode.W);
        Frames(8);
        Assert.True(ball.transform.position.z > 2f);
        Assert.False(pickUp.activeSelf);
    }
}
