// J23 to J33: the story dialogues, started with E while the centre ray meets the tagged person.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test puts a person with the talker's tag 3 units ahead of the main camera at the origin,
/// marks the tasks the talk needs as done, taps E and steps time through the lines. Tasks are
/// marked through ActivityCollection's static calls, while cash, language and dialogue speed are
/// statics of InventoryCollection.
/// </summary>
public class DialogueTests : Game
{
    /// <summary>
    /// Talker and Inventory fill these three fields; the talker's label, its panel and the player's
    /// inventory are what the asserts read.
    /// </summary>
    Text line;
    GameObject panel;
    InventoryCollection inventory;

    /// <summary>
    /// GetField with ?. skips a field the type does not declare, so one helper serves every talker
    /// type, and a row may set a field that only some types have.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field)?.SetValue(target, value);

    // The task list with these tasks done, the main camera looking at a person with this tag, and the talker.
    MonoBehaviour Talker(Type type, string tag, string done = "", float distance = 3f)
    {
        // The task panel is made and given a frame before any task is marked, so its start-up
        // comes first.
        TaskPanel();
        Engine.Frame(0.1f);
        // Tasks are separated by spaces, and an empty string marks none.
        foreach (string task in done.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ActivityCollection.setTaskCompleted(task);
        // The person stands on the camera's centre line at the given distance; 3 is within reach
        // and 16 is not.
        Camera camera = MainCamera(Vector3.zero);
        Box(Make("Person", tag), new Vector3(0, 0, distance));
        GameObject o = Make(type.Name);
        // The talker's voice clips play on this source, where the timing test reads lastPlayed.
        o.AddComponent<AudioSource>();
        MonoBehaviour talker = (MonoBehaviour)o.AddComponent(type);
        // These assignments also keep the label and the panel in the fields the asserts read.
        Set(talker, "showDialogue", line = Label("Line"));
        Set(talker, "dialoguePanel", panel = Make("Panel"));
        Set(talker, "myCamera", camera);
        return talker;
    }

    T Talker<T>(string tag, string done = "") where T : MonoBehaviour => (T)Talker(typeof(T), tag, done);

    static GameObject Item(string name, bool active = true)
    {
        // An item that a talker hands over starts inactive, as wallet, broken_key and house_key do
        // here; the inventory slots then show its name.
        InvetoryItem item = Add<InvetoryItem>(name);
        item.objectName = item.nameSk = name;
        item.init = Make("Init");
        item.gameObject.SetActive(active);
        return item.gameObject;
    }

    // The player's inventory, given these items one by one; the first one is then chosen with key 1.
    void Inventory(params string[] items)
    {
        inventory = Add<InventoryCollection>();
        // As with Car in CarTests, every Text field gets a label and every Image field an Image,
        // each named after its field.
        foreach (FieldInfo f in typeof(InventoryCollection).GetFields())
            if (f.FieldType == typeof(Text)) f.SetValue(inventory, Label(f.Name));
            else if (f.FieldType == typeof(Image)) f.SetValue(inventory, Add<Image>(f.Name));
        // The inventory uses the main camera made by Talker, so every test calls Inventory after
        // Talker.
        inventory.myCamera = Camera.main;
        foreach (string name in items)
        {
            // One frame per item hands each name over before the next one replaces the single
            // static, and the items fill the slots in this order.
            InventoryCollection.getItemByVar = Item(name).name;
            Engine.Frame(0.1f);
        }
        if (items.Length > 0) Tap(KeyCode.Alpha1);
    }

    // The desk with its cameras, canvas, sitting character and diary; the inventory holds the item, chosen.
    MonoBehaviour Desk(Type type, string item)
    {
        // Desk fields are set by name through Set, so DeskController and Desk2Controller share
        // this helper.
        MonoBehaviour desk = Talker(type, "deskHouse");
        Set(desk, "firstPerson", Camera.main);
        Set(desk, "deskPerson", Add<Camera>("DeskCamera"));
        Set(desk, "canvasGame", Make("CanvasGame"));
        Set(desk, "sitCharacter", Make("Sitting"));
        Set(desk, "diaryOnTheDesk", Make("DiaryOnDesk"));
        Inventory(item);
        return desk;
    }

    static bool Done(string task) => ActivityCollection.checkIsTaskComleted(task);

    [Fact]
    public void J23_doctor_talks_seven_lines_then_hides_the_blood_and_closes_two_tasks()
    {
        DoctorDialogueControllerNew doctor = Talker<DoctorDialogueControllerNew>("Doctor");
        doctor.blood = Add<Image>("Blood");
        Tap(KeyCode.E);
        Assert.True(panel.activeSelf);
        Assert.Equal("Doktor: Dobrý deň, ako Vám pomôžem?", line.text);
        // Wait(40, 0.5f) runs past the last line; afterwards the panel is closed but the label
        // keeps that last line.
        Wait(40, 0.5f);
        Assert.Equal("Ja: Skúsim, ďakujem.", line.text);
        Assert.False(panel.activeSelf);
        Assert.False(doctor.blood.gameObject.activeSelf);
        // These are the two tasks the police talk needs as done.
        Assert.True(Done("find_cemetery_key") && Done("find_hospital"));
    }

    [Fact]
    public void J24_police_hands_over_wallet_and_broken_key_and_twenty_coins()
    {
        PoliceDialogueController police = Talker<PoliceDialogueController>("DialoguePoliceman", "find_cemetery_key find_hospital");
        // Both items start inactive and end up in slots 1 and 2, in this order.
        police.wallet = Item("wallet", false);
        police.key = Item("broken_key", false);
        // This makes an inventory with no items and skips the key 1 tap.
        Inventory();
        Tap(KeyCode.E);
        Assert.Equal("Policajt: Dobrý deň, ako Vám pomôžem?", line.text);
        Wait(40, 0.5f);
        Assert.False(panel.activeSelf);
        Assert.Equal("wallet", inventory.slot1name.text);
        Assert.Equal("broken_key", inventory.slot2name.text);
        Assert.Equal(20, InventoryCollection.cash);
        Assert.True(Done("find_police_station"));
    }

    [Fact]
    public void J25_key_service_asks_for_the_original_then_copies_the_broken_key_for_two_coins()
    {
        KeyserviceDialogueController keyman = Talker<KeyserviceDialogueController>("DialogueKeyman");
        keyman.newKey = Item("house_key", false);
        InventoryCollection.cash = 5;
        Tap(KeyCode.E);
        Assert.Equal("Klúčiar: Dobrý deň, ako Vám pomôžem?", line.text);
        // Without the broken key the talk still runs, but cash and the task stay as they were.
        Wait(20, 0.5f);
        Assert.False(Done("find_key_service"));
        Assert.Equal(5, InventoryCollection.cash);

        // With broken_key chosen, the talk opens on the repair question instead.
        Inventory("broken_key");
        Tap(KeyCode.E);
        Assert.Equal("Ja: Vedeli by ste mi opraviť zlomený klúč?", line.text);
        Wait(40, 0.5f);
        // The copy replaces the broken key in slot 1, slot 2 stays empty, and cash falls from 5 to
        // 3.
        Assert.Equal("house_key", inventory.slot1name.text);
        Assert.Equal("", inventory.slot2name.text);
        Assert.Equal(3, InventoryCollection.cash);
        Assert.True(Done("find_key_service"));
    }

    [Fact]
    public void J25_key_service_with_less_than_two_coins_makes_no_copy()
    {
        KeyserviceDialogueController keyman = Talker<KeyserviceDialogueController>("DialogueKeyman");
        keyman.newKey = Item("house_key", false);
        // One coin is under the price of 2, so the talk ends on the refusal and the key, cash and
        // task all stay as they were.
        InventoryCollection.cash = 1;
        Inventory("broken_key");
        Tap(KeyCode.E);
        Wait(40, 0.5f);
        Assert.Equal("Ja: Nie, prídem keď zoženiem.", line.text);
        Assert.Equal("broken_key", inventory.slot1name.text);
        Assert.Equal(1, InventoryCollection.cash);
        Assert.False(Done("find_key_service"));
    }

    [Fact]
    public void J26_bed_shows_the_sleeping_canvas_from_the_bed_camera_then_returns_to_play()
    {
        InventoryCollection.language = 2;
        BedController bed = Talker<BedController>("bed");
        bed.firstPerson = Camera.main;
        bed.beadPerson = Add<Camera>("BedCamera");
        // The bed camera and the sleeping canvas start off, so the swap can be seen in both
        // directions.
        bed.beadPerson.enabled = false;
        bed.canvasGame = Make("CanvasGame");
        bed.canvasSleeping = Make("CanvasSleeping");
        bed.canvasSleeping.SetActive(false);
        bed.textSleeping = Label("Sleeping");
        bed.sleepingCharacter = Make("Sleeper");
        Tap(KeyCode.E);
        Assert.True(bed.beadPerson.enabled && !bed.firstPerson.enabled);
        Assert.True(bed.canvasSleeping.activeSelf && !bed.canvasGame.activeSelf);
        Assert.Equal("Next morning ...", bed.textSleeping.text);
        Wait(40, 0.5f);
        Assert.True(bed.firstPerson.enabled && !bed.beadPerson.enabled);
        Assert.True(bed.canvasGame.activeSelf && !bed.sleepingCharacter.activeSelf);
        Assert.True(Done("find_bed_and_sleep"));
    }

    [Fact]
    public void J27_diary_is_read_at_the_desk_and_used_up()
    {
        DeskController desk = (DeskController)Desk(typeof(DeskController), "diary");
        Tap(KeyCode.E);
        Assert.True(desk.deskPerson.enabled && !desk.firstPerson.enabled && desk.sitCharacter.activeSelf);
        Assert.Equal(" Hľadám .. hľadám .. no nevidím nič zvláštne..", line.text);
        Wait(100, 0.5f);
        Assert.True(desk.firstPerson.enabled && !desk.sitCharacter.activeSelf && desk.canvasGame.activeSelf);
        // The diary is used up, leaving slot 1 empty.
        Assert.Equal("", inventory.slot1name.text);
        Assert.True(Done("find_diary"));
    }

    [Fact]
    public void J28_castle_man_asks_for_three_cups_and_takes_one_per_E()
    {
        // The castle man needs find_diary, and this first talk closes find_castle.
        Talker<CastleManController>("DialogueCastleMan", "find_diary");
        Tap(KeyCode.E);
        Assert.StartsWith("Ja: Zdravím, riešim záhadu", line.text);
        Wait(60, 0.5f);
        Assert.True(Done("find_castle"));

        Inventory("golden_cup_1", "golden_cup_2", "golden_cup_3");
        // Key 1 chose golden_cup_1, and the first E takes it, moving cups 2 and 3 up one slot. The
        // second E, with no new choice, takes nothing. Each later cup needs key 1 then E, and the
        // third cup brings the thanks line.
        Tap(KeyCode.E);
        Tap(KeyCode.E);
        Assert.Equal("golden_cup_2", inventory.slot1name.text);
        Assert.Equal("golden_cup_3", inventory.slot2name.text);
        Tap(KeyCode.Alpha1);
        Tap(KeyCode.E);
        Assert.Equal("golden_cup_3", inventory.slot1name.text);
        // After the second cup is taken, the panel is closed.
        Assert.False(panel.activeSelf);
        Tap(KeyCode.Alpha1);
        Tap(KeyCode.E);
        Assert.Equal("", inventory.slot1name.text);
        Assert.Equal("Hradný muž: Takže našiel si tri zlaté čaše a za to ti ďakujem.", line.text);
        Wait(40, 0.5f);
        Assert.True(Done("find_3_golden_cups"));
    }

    [Fact]
    public void J29_fireplace_is_found_then_the_gun_opens_the_secret_place()
    {
        // The first talk needs find_3_golden_cups and only finds the fireplace; the secret place
        // stays closed.
        FireplaceController fireplace = Talker<FireplaceController>("DialogueFireplace", "find_3_golden_cups");
        fireplace.canvasGame = Make("CanvasGame");
        fireplace.canvasGoToSecretPlace = Make("CanvasSecretPlace");
        fireplace.canvasGoToSecretPlace.SetActive(false);
        Tap(KeyCode.E);
        Assert.Equal("Ja: Tak toto je asi ten krb o ktorom hovoril.", line.text);
        Wait(30, 0.5f);
        Assert.True(Done("find_castle_fireplace"));
        Assert.False(fireplace.canvasGoToSecretPlace.activeSelf);

        // The second talk needs the gun bought and chosen; it uses up the gun and swaps the game
        // canvas for the secret place canvas.
        ActivityCollection.setTaskCompleted("buy_gun_with_bullets");
        Inventory("gun_with_bullets");
        Tap(KeyCode.E);
        Assert.Equal("Ja: Takže mám pistoľ zo zlatými nábojmi. Možem tam ísť.", line.text);
        Wait(10, 0.5f);
        Assert.True(fireplace.canvasGoToSecretPlace.activeSelf && !fireplace.canvasGame.activeSelf);
        Assert.Equal("", inventory.slot1name.text);
    }

    [Fact]
    public void J30_gun_shop_names_the_price_and_sells_the_gun_only_for_2000()
    {
        // The gun shop needs find_diary and find_castle_fireplace, and the first talk hides the
        // shop's gun until it is bought.
        GunshopCharacterController shop = Talker<GunshopCharacterController>("DialogueGunshop", "find_diary find_castle_fireplace");
        shop.gunWithBullets = Item("gun_with_bullets");
        Inventory();
        Tap(KeyCode.E);
        Assert.False(shop.gunWithBullets.activeSelf);
        Assert.Equal("Ja: Dobrý deň, čo potrebujem k tomu aby sa dala u Vás kúpiť zbraň?", line.text);
        Wait(80, 0.5f);
        Assert.True(Done("find_gun_shop"));

        // With 1999, one short, E opens nothing; 2000 buys the gun, takes the whole sum and puts
        // the gun in slot 1.
        InventoryCollection.cash = 1999;
        Tap(KeyCode.E);
        Assert.False(panel.activeSelf);
        InventoryCollection.cash = 2000;
        Tap(KeyCode.E);
        Assert.Equal("Ja: Zdravím, chcel by som kúpiť tú pištol so zlatými nábojmi.", line.text);
        Wait(30, 0.5f);
        Assert.Equal(0, InventoryCollection.cash);
        Assert.Equal("gun_with_bullets", inventory.slot1name.text);
        Assert.True(Done("buy_gun_with_bullets"));
    }

    [Fact]
    public void J31_tire_shop_offers_racing_then_asks_again_in_short()
    {
        InventoryCollection.language = 2;
        TireshopCharacterController shop = Talker<TireshopCharacterController>("DialogueTireshop");
        shop.canvasGame = Make("CanvasGame");
        shop.canvasRacing = Make("CanvasRacing");
        shop.canvasRacing.SetActive(false);
        // The cursor is locked and hidden first, so the racing canvas can be seen to free it and
        // show it.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Tap(KeyCode.E);
        Assert.Equal("My: Good day, can some money be made here?", line.text);
        Wait(80, 0.5f);
        Assert.True(Done("find_tire_shop"));
        Assert.True(shop.canvasRacing.activeSelf && !shop.canvasGame.activeSelf);
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);

        // With the racing canvas closed again, a second E opens with the short question.
        shop.canvasRacing.SetActive(false);
        Tap(KeyCode.E);
        Assert.Equal("Salesman: You go racing?", line.text);
    }

    /// <summary>
    /// Only the banker gives cash, 20, and each of these talks ends within Wait(20, 0.5f).
    /// </summary>
    [Theory]
    [InlineData(typeof(BankerDialogueController), "DialogueBanker", "Bankér: Dobrý deň, ako Vám pomôžem?", 20)]
    [InlineData(typeof(BoyDialogController), "DialogueBoy", "Ja: Ahoj, ako sa darí?", 0)]
    [InlineData(typeof(PoliceDontDisturbController), "DialoguePoliceDontDisturb", "Policajt: Prosím nerušiť.", 0)]
    [InlineData(typeof(PolicemanRandomDialog), "DialoguePolicemanRandom", "Policajt: Teraz nemôžem. Skúste o stôl vedľa.", 0)]
    [InlineData(typeof(SalesmanRandomDialogueController), "DialogueSalesman", "Obsluha: Dobrý deň, prajete si niečo?", 0)]
    public void J32_small_talk_opens_with_its_first_line_and_closes(Type type, string tag, string first, int cash)
    {
        Talker(type, tag);
        Tap(KeyCode.E);
        Assert.True(panel.activeSelf);
        Assert.Equal(first, line.text);
        Wait(20, 0.5f);
        Assert.False(panel.activeSelf);
        Assert.Equal(cash, InventoryCollection.cash);
    }

    [Fact]
    public void J33_final_page_is_read_used_up_and_the_credits_load()
    {
        Desk(typeof(Desk2Controller), "diary_page");
        // As in J31, the cursor is locked first so that it can be seen freed; the credits scene is
        // loaded afterwards.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Tap(KeyCode.E);
        Assert.Equal(" Takže dopracoval som sa k daľšej stránke denníku.", line.text);
        Wait(80, 0.5f);
        Assert.Equal("", inventory.slot1name.text);
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
        Assert.Equal("Credits", LoadedScene());
    }

    [Fact]
    public void Lines_follow_in_order_each_for_length_over_speed_but_at_least_2_seconds_with_their_clips_in_the_chosen_language()
    {
        InventoryCollection.language = 2;
        // Language 2 picks voiceEn and the English text, and speed 12 sets how long each line
        // stays.
        InventoryCollection.speedDialogue = 12;
        BoyDialogController boy = Talker<BoyDialogController>("DialogueBoy");
        boy.voice = Clips(4);
        boy.voiceEn = Clips(2);
        AudioSource voice = boy.GetComponent<AudioSource>();
        Tap(KeyCode.E);
        Assert.Equal("My: Hello, we do not know from somewhere?", line.text);
        // With language 2 chosen, line i plays clip i of voiceEn.
        Assert.Same(boy.voiceEn[0], voice.lastPlayed);
        // Just under the first line's time it still shows, and 0.2 s later the boy's line replaces
        // it.
        Wait(2.8f);
        Assert.StartsWith("My:", line.text);
        Wait(0.2f);
        Assert.Equal("Boy: Good day, I doubt this.", line.text);
        Assert.Same(boy.voiceEn[1], voice.lastPlayed);
        // The second line is short enough for the 2 s floor to apply: the panel is open at 1.8 s
        // and closed at 2 s.
        Wait(1.8f);
        Assert.True(panel.activeSelf);
        Wait(0.2f);
        Assert.False(panel.activeSelf);
    }

    [Theory]
    [InlineData("DialogueBoy", 16f)]
    [InlineData("Untagged", 3f)]
    public void No_talk_unless_the_centre_ray_meets_the_tagged_person_within_hit_size(string tag, float distance)
    {
        // Either the person is too far along the ray or it lacks the tag, so E opens nothing and
        // the label stays empty.
        Talker(typeof(BoyDialogController), tag, "", distance);
        Tap(KeyCode.E);
        Assert.False(panel.activeSelf);
        Assert.Equal("", line.text);
    }

    /// <summary>
    /// Each row shows one blocking case: either the talk's own task is already done, or, with an
    /// empty list, the earlier task is still open. For example, CastleMan with no tasks lacks
    /// find_diary, while with "find_diary find_castle" it is already done.
    /// </summary>
    [Theory]
    [InlineData(typeof(DoctorDialogueControllerNew), "Doctor", "find_hospital")]
    [InlineData(typeof(PoliceDialogueController), "DialoguePoliceman", "find_police_station")]
    [InlineData(typeof(KeyserviceDialogueController), "DialogueKeyman", "find_key_service")]
    [InlineData(typeof(CastleManController), "DialogueCastleMan", "")]
    [InlineData(typeof(CastleManController), "DialogueCastleMan", "find_diary find_castle")]
    [InlineData(typeof(FireplaceController), "DialogueFireplace", "")]
    [InlineData(typeof(FireplaceController), "DialogueFireplace", "find_3_golden_cups find_castle_fireplace")]
    [InlineData(typeof(GunshopCharacterController), "DialogueGunshop", "")]
    [InlineData(typeof(GunshopCharacterController), "DialogueGunshop", "find_castle_fireplace find_gun_shop")]
    public void A_talk_whose_task_is_done_or_whose_earlier_task_is_open_does_not_start(Type type, string tag, string done)
    {
        // gunWithBullets matters only for the gun shop rows; Set skips it on the other types.
        Set(Talker(type, tag, done), "gunWithBullets", Make("Gun"));
        Tap(KeyCode.E);
        Assert.False(panel.activeSelf);
        Assert.Equal("", line.text);
    }
}
