// J34: the older dialogues, timed by invokes: at the doctor, inside a trigger, or anywhere.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Places a camera, a player, a tagged person and a talker with a trigger box, then presses E and
/// waits simulated seconds. The tests check when each older dialogue type shows its lines, closes
/// its panel, turns on the blood image and lets E start the talk again. The talkers get their UI
/// through reflection by field name, so one setup serves types that declare different fields.
/// </summary>
public class OlderDialogueTests : Game
{
    Text line;
    GameObject panel;
    Image blood;

    // The main camera looking at a person with this tag 2 units away, and the player inside the talker's trigger or not.
    void Talker(Type type, string tag, bool inside = true)
    {
        MainCamera(Vector3.zero);
        // The talker's trigger box sits at the origin, so x = 5 puts the player outside it.
        Box(Make("Player"), inside ? Vector3.zero : new Vector3(5, 0, 0));
        Box(Make("Person", tag), new Vector3(0, 0, 2));
        GameObject o = Make(type.Name);
        Box(o, Vector3.zero, true);
        o.AddComponent<AudioSource>();
        Component talker = o.AddComponent(type);
        // The ?. skips any field a type does not declare; showDialogue and dialogueText get the
        // same Text, so each test reads the line from one place whichever field the type uses.
        foreach ((string field, object value) in new (string, object)[] {
            ("showDialogue", line = Label("Line")), ("dialogueText", line), ("dialoguePanel", panel = Make("Panel")),
            ("blood", blood = Add<Image>("Blood")), ("shoot", Clips(4)) })
            type.GetField(field)?.SetValue(talker, value);
        Engine.Frame(0.1f);
    }

    [Theory]
    [InlineData(typeof(DoctorDialogueController), "Doktor: Dobrý deň, ako Vám pomôžem?", "Ja: Ďakujem.")]
    [InlineData(typeof(DialogueCollection), "Doktor: Dobrý deň, ako Vám pomôžem?", "Ja: Ďakujem.")]
    [InlineData(typeof(DialogueCollection2), "Doktor2: Dobrý deň, ako Vám pomôžem?2", "Ja2: Ďakujem.2")]
    [InlineData(typeof(DialogueCollectionVoice), "Doktor: Dobrý deň, ako Vám pomôžem?", "Ja: Ďakujem.")]
    [InlineData(typeof(DialogueAction), "Doktor: Dobrý deň, ako Vám pomôžem?", "Ja: Ďakujem.")]
    [InlineData(typeof(DialogueAction2), "Doktor2: Dobrý deň, ako Vám pomôžem?2", "Ja2: Ďakujem.2")]
    public void J34_E_shows_four_lines_five_seconds_apart_then_the_panel_closes_and_E_starts_again(Type type, string first, string last)
    {
        Talker(type, "Doctor");
        Tap(KeyCode.E);
        Assert.True(panel.activeSelf);
        Assert.StartsWith(first, line.text);
        // Lines come at 0, 5, 10 and 15 s, so 15.2 s is just past the fourth line, and 5 s more
        // reaches 20.2 s, after the panel has closed.
        Wait(15.2f);
        Assert.StartsWith(last, line.text);
        Assert.True(panel.activeSelf);
        Wait(5f);
        Assert.False(panel.activeSelf);
        // Every type in this theory except DoctorDialogueController turns the blood image on at
        // the end of the talk.
        Assert.Equal(type != typeof(DoctorDialogueController), blood.gameObject.activeSelf);
        Tap(KeyCode.E);
        Assert.StartsWith(first, line.text);
    }

    [Theory]
    [InlineData(typeof(DoctorDlialogue), "Ja: Krvácam")]
    [InlineData(typeof(DoctorDialogueController), "Doktor: Dobrý deň")]
    [InlineData(typeof(DialogueCollectionVoice), "Doktor: Dobrý deň")]
    [InlineData(typeof(DialogueAction), "Doktor: Dobrý deň")]
    public void J34_E_again_during_the_talk_does_not_hurry_the_lines(Type type, string shown)
    {
        Talker(type, "Doctor");
        Tap(KeyCode.E);
        // The second E comes 1 s into the talk. At 4 s DoctorDlialogue's fixed timeline shows its
        // 3 s line and the others still show their first line, so the press neither restarted nor
        // hurried them.
        Wait(1f);
        Tap(KeyCode.E);
        Wait(3f);
        Assert.StartsWith(shown, line.text);
    }

    [Fact]
    public void J34_voiced_talk_is_in_English_when_English_is_chosen()
    {
        // Language 2 picks the English lines of the voiced talk.
        InventoryCollection.language = 2;
        Talker(typeof(DialogueCollectionVoice), "Doctor");
        Tap(KeyCode.E);
        Assert.Equal("Doctor: Good day, how i can help you?", line.text);
    }

    [Theory]
    [InlineData(typeof(DoctorDlialogue), "Doctor", "Doctor: Dobrý deň, ako Vám pomôžem?", "Ja: Krvácam vedeli by ste ma osterit?", "Doktor: Samozrejme, dúfam už budete v poriadku.")]
    [InlineData(typeof(Dialogue), "Blondina", "Blondina: Ahoj, ako sa máš?", "Ja: Ale dobre a ty?", "Blondina: Ja tiež dobre.")]
    public void J34_fixed_timeline_shows_lines_at_0_3_and_5_seconds_and_hides_the_Panel_after_9_then_E_starts_again(Type type, string tag, string at0, string at3, string at5)
    {
        Talker(type, tag);
        Tap(KeyCode.E);
        Assert.True(panel.activeSelf);
        Assert.Equal(at0, line.text);
        Wait(3f);
        Assert.Equal(at3, line.text);
        Wait(2f);
        Assert.Equal(at5, line.text);
        // 3 + 2 + 3.8 = 8.8 s still has the panel open; the next 0.2 s reaches 9 s, where it
        // closes and the line is emptied.
        Wait(3.8f);
        Assert.True(panel.activeSelf);
        Wait(0.2f);
        Assert.False(panel.activeSelf);
        Assert.Equal("", line.text);
        // Only Dialogue turns the blood image on here; DoctorDlialogue leaves it off.
        Assert.Equal(type == typeof(Dialogue), blood.gameObject.activeSelf);
        Tap(KeyCode.E);
        Assert.Equal(at0, line.text);
    }

    [Theory]
    [InlineData(typeof(DialogueCollection))]
    [InlineData(typeof(DialogueCollection2))]
    [InlineData(typeof(DialogueCollectionVoice))]
    public void J34_E_outside_the_trigger_starts_no_collection_talk(Type type)
    {
        // The player stands at x = 5, outside the talker's trigger, so E must leave the panel
        // hidden and the line empty.
        Talker(type, "Doctor", false);
        Tap(KeyCode.E);
        Assert.False(panel.activeSelf);
        Assert.Equal("", line.text);
    }
}
