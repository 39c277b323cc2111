// J3 to J8: options, credits, screen labels, the book intro, the cemetery monologue and skipping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test sets static game state such as InventoryCollection.language or speedDialogue before
/// Build and the first Engine.Frame, so that state is in place when the controller first runs.
/// </summary>
public class ScreensTests : Game
{
    // Adds the component with an AudioSource beside it, and an object of its own for each
    // GameObject or component field, as the scene would link them.
    static Component Build(Type type, GameObject o = null)
    {
        // With no object passed, a new one named after the type is made. Passing one lets two
        // components share a GameObject, as BuildSkipIntro does.
        o ??= Make(type.Name);
        // The AudioSource is added only when missing, so a second Build on the same object reuses
        // the first one's source.
        if (o.GetComponent<AudioSource>() == null) o.AddComponent<AudioSource>();
        Component c = o.AddComponent(type);
        // GetFields with no flags returns only public fields, inherited ones included, so private
        // fields are never filled here.
        foreach (FieldInfo f in type.GetFields())
            if (f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))
            {
                // Every part gets a TextMesh, which Shown reads, and a RectTransform. A field
                // typed as a component receives that component added to the part; a GameObject
                // field receives the part itself.
                GameObject part = Make(f.Name);
                part.AddComponent<TextMesh>();
                part.AddComponent<RectTransform>();
                f.SetValue(c, f.FieldType == typeof(GameObject) ? part : part.AddComponent(f.FieldType));
            }
        return c;
    }

    static T Build<T>(GameObject o = null) where T : Component => (T)Build(typeof(T), o);

    /// <summary>
    /// Reduces a field to one label. A Text gives its text. A GameObject gives "hidden" when
    /// inactive, "shown" when active with an empty TextMesh, and otherwise the TextMesh text. Any
    /// other field type fails the cast.
    /// </summary>
    static string Shown(object field)
    {
        if (field is Text text) return text.text;
        GameObject o = (GameObject)field;
        string mesh = o.GetComponent<TextMesh>().text;
        return !o.activeSelf ? "hidden" : mesh == "" ? "shown" : mesh;
    }

    // Runs half-second frames until a scene is loaded; gives each new subtitle in turn.
    static List<string> Subtitles(Text text)
    {
        List<string> shown = new List<string>();
        // The cap of 1000 half-second frames, 500 simulated seconds, ends the loop even if no
        // scene is ever loaded.
        for (int i = 0; i < 1000 && LoadedScene() == ""; i++)
        {
            Engine.Frame(0.5f);
            // A subtitle is recorded only when non-empty and different from the last recorded one.
            // A line held over many frames therefore counts once, blank gaps are skipped, and two
            // identical lines in a row would count as one.
            if (text.text != "" && text.text != shown.LastOrDefault()) shown.Add(text.text);
        }
        return shown;
    }

    [Fact]
    public void J3_options_list_modes_and_levels_select_the_current_ones_and_save_the_chosen()
    {
        // Level 3 is set before the controller exists, so its starting dropdown value can be
        // checked against it.
        QualitySettings.SetQualityLevel(3, true);
        ResolutionQualityController options = Build<ResolutionQualityController>();
        Engine.Frame(0.1f);
        Assert.Equal(new[] { "1280x720x60Hz", "1600x900x60Hz", "1920x1080x60Hz" }, options.resolution.options.Select(o => o.text));
        // Index 2 is 1920x1080, the last listed mode.
        Assert.Equal(2, options.resolution.value);
        Assert.Equal(QualitySettings.names, options.quality.options.Select(o => o.text));
        Assert.Equal(3, options.quality.value);

        // Index 1 picks 1600x900 and index 0 the first quality name. The asserts after
        // SaveSettings check that both were applied.
        options.resolution.value = 1;
        options.quality.value = 0;
        options.SaveSettings();
        Assert.Equal((1600, 900), (Screen.width, Screen.height));
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        options.GoToMenu();
        // Two frames pass before the check, so the load requested by GoToMenu has been carried
        // out.
        Frames(2);
        Assert.Equal("Menu", LoadedScene());
    }

    [Theory]
    [InlineData(1, "Navždy v mojich šľapajach 3", "Príbeh, grafika a program", "Späť do menu")]
    [InlineData(2, "Forever in my footsteps 3", "Story, graphics and programming", "Back to menu")]
    public void J4_credits_follow_the_language_and_F_shows_and_hides_the_author(int language, string name, string first, string back)
    {
        // The data rows use 1 for the Slovak texts and 2 for the English ones.
        InventoryCollection.language = language;
        CreditsLanguageController credits = Build<CreditsLanguageController>();
        Engine.Frame(0.1f);
        Assert.Equal(name, credits.gameName.text);
        Assert.StartsWith(first, credits.creditsText.text);
        // The version text appears in both languages.
        Assert.Contains("1.2.4", credits.creditsText.text);
        Assert.Equal(back, credits.backButton.text);
        Assert.False(credits.autorImage.activeSelf);

        // Three states are checked (off, on after one F, off after a second F), so F toggles the
        // image rather than only setting it.
        Tap(KeyCode.F);
        Assert.True(credits.autorImage.activeSelf);
        Tap(KeyCode.F);
        Assert.False(credits.autorImage.activeSelf);
    }

    [Theory]
    [InlineData(typeof(ControlsLanguageController), 1, "Späť do menu|hidden|shown")]
    [InlineData(typeof(ControlsLanguageController), 2, "Back to menu|shown|hidden")]
    [InlineData(typeof(OptionsLanguageController), 1, "Navždy v mojich šľapajach 3|Rozlíšenie|Kvalita grafiky|Uložiť nastavenie|Späť")]
    [InlineData(typeof(OptionsLanguageController), 2, "Forever in my footsteps 3|Resolution|Graphic quality|Save settings|Back")]
    [InlineData(typeof(BookLanguageController), 1, "hidden|hidden|shown|shown")]
    [InlineData(typeof(BookLanguageController), 2, "shown|shown|hidden|hidden")]
    [InlineData(typeof(RacingLanguageController), 1, "Ísť pretekať|Preč|Hru preskočíš stlačním F9")]
    [InlineData(typeof(RacingLanguageController), 2, "Go racing|Get out|For skip this game press F9")]
    [InlineData(typeof(HiddingPlaceLanguageController), 1, "Skús znovu|Preč|Zomrel si!|Skús znovu|Hru preskočíš stlačním F9")]
    [InlineData(typeof(HiddingPlaceLanguageController), 2, "Try again|Exit|You died!|Try again|For skip this game press F9")]
    [InlineData(typeof(MapLanguageController), 1, "Cintorín|Nemocnica|Polícia|Klúčová služba|Dom|Hrad|Predajňa zbraní|Predajňa pneumatík")]
    [InlineData(typeof(MapLanguageController), 2, "Cemetery|Hospital|Police|Key Service|Home|Castle|Gun shop|Tire Shop")]
    [InlineData(typeof(GameLanguageController), 1, "Navždy v mojich šľapajach 3|Stlač M pre zväčšenie mapy|Nová hra|Uložiť hru|Nahrať hru|Nahrať autosave|Koniec hry|Choď do skrýše|Preč|Ísť závodiť|Preč")]
    [InlineData(typeof(GameLanguageController), 2, "Forever in my footsteps 3|Press M to enlarge map|New game|Save game|Load game|Load autosave|Exit game|Go to hidding place|Exit|Go racing|Exit")]
    public void J5_screen_labels_follow_the_language(Type controller, int language, string labels)
    {
        InventoryCollection.language = language;
        Component c = Build(controller);
        Engine.Frame(0.1f);
        // DeclaredOnly leaves out inherited public fields. The labels are joined with "|" in the
        // order GetFields returns them. For example, ControlsLanguageController in language 1
        // gives its back label, then one hidden object and one shown object.
        Assert.Equal(labels, string.Join("|", controller.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(f => Shown(f.GetValue(c)))));
    }

    [Theory]
    [InlineData(1, "Stlač M pre zväčšenie mapy", "Stlač M pre zrušenie mapy")]
    [InlineData(2, "Press M to enlarge map", "Press M to cancel map")]
    public void J5_M_switches_the_map_hint_and_back(int language, string enlarge, string cancel)
    {
        InventoryCollection.language = language;
        Text hint = Build<GameLanguageController>().enlargeMap;
        Engine.Frame(0.1f);
        // Three taps show that M keeps alternating the hint and does not stick after the first
        // switch.
        Tap(KeyCode.M);
        Assert.Equal(cancel, hint.text);
        Tap(KeyCode.M);
        Assert.Equal(enlarge, hint.text);
        Tap(KeyCode.M);
        Assert.Equal(cancel, hint.text);
    }

    [Fact]
    public void J6_book_hides_the_panel_for_the_lead_in_shows_the_lines_in_turn_then_loads_the_cemetery()
    {
        BookReadingController book = Build<BookReadingController>();
        // Half a second in, the panel is still hidden; this is the lead-in before the first line.
        Engine.Frame(0.5f);
        Assert.False(book.dialoguePanel.activeSelf);

        List<string> lines = Subtitles(book.showDialogue);
        Assert.Equal(19, lines.Count);
        Assert.Equal(" Začalo sa to keď som ako malý chlapec som našiel denník.", lines[0]);
        Assert.Equal(" No neštastou náhodou som zakopol ďaľší hrob a narazil si hlavu.", lines[18]);
        // The clock must read exactly 114 seconds, made up of the first half-second frame, 113
        // seconds of lines, and the half-second frame in which the load is seen. Any change to
        // line timing or the lead-in changes this total.
        Assert.Equal(0.5f + 113f + 0.5f, Time.time);
        Assert.False(book.dialoguePanel.activeSelf);
        Assert.Equal("Cemetery", LoadedScene());
    }

    [Theory]
    [InlineData(10, 5f)]
    [InlineData(40, 2f)]
    public void J6_a_line_waits_its_length_over_the_speed_and_at_least_two_seconds(int speed, float seconds)
    {
        // Per the test name, speed 10 keeps a line for 5 seconds, while at 40 the two-second floor
        // applies.
        InventoryCollection.speedDialogue = speed;
        BookReadingController book = Build<BookReadingController>();
        Engine.Frame(0.5f);
        // Two seconds past the first frame, the panel is up with the first line.
        Wait(2f, 0.5f);
        Assert.True(book.dialoguePanel.activeSelf);
        string first = book.showDialogue.text;
        // Waiting half a second less than the expected time keeps the line. One more half-second
        // frame replaces it, which pins the duration to within one frame.
        Wait(seconds - 0.5f, 0.5f);
        Assert.Equal(first, book.showDialogue.text);
        Engine.Frame(0.5f);
        Assert.NotEqual(first, book.showDialogue.text);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void J6_with_clips_given_clip_i_plays_with_line_i_in_the_chosen_language(int language)
    {
        InventoryCollection.language = language;
        BookReadingController book = Build<BookReadingController>();
        // Both arrays hold 20 clips, so the test shows the language, not a missing array, picks
        // which one is played.
        book.voice = Clips(20);
        book.voiceEn = Clips(20);
        AudioClip[] chosen = language == 1 ? book.voice : book.voiceEn;
        AudioSource voice = book.GetComponent<AudioSource>();
        Engine.Frame(0.5f);
        // The first clip is already playing after the first half-second frame, and the second clip
        // follows two seconds later.
        Assert.Same(chosen[0], voice.lastPlayed);
        Wait(2f, 0.5f);
        Assert.Same(chosen[1], voice.lastPlayed);
    }

    SkipIntro BuildSkipIntro(GameObject o = null)
    {
        SkipIntro skip = Build<SkipIntro>(o);
        // The loading canvas starts inactive, so the tests can see SkipIntro switch it on.
        skip.canvasLoading.SetActive(false);
        return skip;
    }

    [Fact]
    public void J7_cemetery_monologue_shows_its_16_lines_then_loads_first_with_the_loading_text()
    {
        CemeteryDialogieController monologue = Build<CemeteryDialogieController>();
        // SkipIntro goes on the monologue's own object and shares its AudioSource.
        SkipIntro skip = BuildSkipIntro(monologue.gameObject);

        List<string> lines = Subtitles(monologue.showDialogue);
        Assert.Equal(16, lines.Count);
        Assert.Equal(" Aktuálne sa preberám na citoríne. No absolútne neviem kde som.", lines[0]);
        Assert.Equal(" No nebudem strácať čas navyše. Spustím sa do toho.", lines[15]);
        Assert.True(skip.canvasLoading.activeSelf);
        // Once loading completes, the loading text reads 100 %.
        Assert.Equal("Loading: 100 % ..", skip.sceneLoadingText.text);
        Assert.Equal("first", LoadedScene());
    }

    [Fact]
    public void J7_escape_stops_the_monologue_before_first_is_loaded()
    {
        CemeteryDialogieController monologue = Build<CemeteryDialogieController>();
        BuildSkipIntro(monologue.gameObject);
        // Thirteen half-second frames land on a line in the middle of the monologue.
        Frames(13, 0.5f);
        Assert.Equal(" Vedľa mňa kaluž krvi.", monologue.showDialogue.text);

        // Escape is pressed and held, not tapped. Over the next three one-second frames, the
        // subtitle stays on the same line while first is loaded.
        Input.Press(KeyCode.Escape);
        Frames(3, 1f);
        Assert.Equal(" Vedľa mňa kaluž krvi.", monologue.showDialogue.text);
        Assert.Equal("first", LoadedScene());
    }

    [Fact]
    public void J8_escape_skips_the_intro_hides_the_animation_and_loads_first()
    {
        SkipIntro skip = BuildSkipIntro();
        Engine.Frame(0.1f);
        Tap(KeyCode.Escape);
        Assert.False(skip.canvasAnimation.activeSelf);
        Assert.True(skip.canvasLoading.activeSelf);
        // Right after the tap, the animation canvas is off and the loading canvas is on, but no
        // scene has loaded yet. The load shows up on the next frame.
        Assert.Equal("", LoadedScene());

        Engine.Frame(0.1f);
        Assert.Equal("Loading: 100 % ..", skip.sceneLoadingText.text);
        Assert.Equal("first", LoadedScene());
    }

    [Fact]
    public void J8_escape_pressed_twice_loads_the_next_scene_once()
    {
        Build<EscapeSceneController>().nextSceneLoading = "Menu";
        Engine.Frame(0.1f);
        int loads = 0;
        // Counts every scene load from here on. The finally block removes the handler even if a
        // step throws, so later tests are not counted.
        Action<Scene, LoadSceneMode> count = (scene, mode) => loads++;
        SceneManager.sceneLoaded += count;
        try
        {
            // Escape goes down, is held for a frame, released, and pressed again. These are two
            // separate key-downs, yet only one load may follow.
            Input.Press(KeyCode.Escape);
            Engine.Frame(0.1f);
            Input.Release(KeyCode.Escape);
            Input.Press(KeyCode.Escape);
            Frames(3);
        }
        finally { SceneManager.sceneLoaded -= count; }
        Assert.Equal(1, loads);
        Assert.Equal("Menu", LoadedScene());
    }
}
