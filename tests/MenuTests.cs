// J1 and J2: the main menu's labels, language switch and navigation.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Builds a main menu with a music source and nine label slots, then drives it through its public
/// methods. The tests check the labels in both languages, the scene each button loads, quitting,
/// and the music position that Menu keeps in a static field from one scene to the next. Each test
/// rebuilds the menu, and the buttons are called by name through reflection.
/// </summary>
public class MenuTests : Game
{
    Menu menu;
    MenuLanguageController labels;
    AudioSource music;

    /// <summary>
    /// MenuLanguageController gets all nine labels and Menu gets its music and canvas, then one 0.1
    /// s frame lets both components start before a test calls them.
    /// </summary>
    void BuildMenu()
    {
        GameObject o = Make("Menu");
        music = o.AddComponent<AudioSource>();
        labels = o.AddComponent<MenuLanguageController>();
        labels.gameName = Label(); labels.newGame = Label(); labels.loadGame = Label();
        labels.loadAutosave = Label(); labels.controls = Label(); labels.changeLanguage = Label();
        labels.options = Label(); labels.credits = Label(); labels.exitGame = Label();
        menu = o.AddComponent<Menu>();
        menu.musicScene = music;
        menu.canvasMenu = Add<Canvas>("CanvasMenu").gameObject;
        Engine.Frame(0.1f);
    }

    [Fact]
    public void J1_labels_start_in_slovak_and_change_language_switches_both_ways()
    {
        BuildMenu();
        Assert.Equal("Nová hra", labels.newGame.text);
        Assert.Equal("English", labels.changeLanguage.text);

        // Language 2 is English, and the switch button names the language it would switch to, so
        // it reads Slovensky while English is shown.
        menu.ChangeLanguage();
        Assert.Equal(2, InventoryCollection.language);
        Assert.Equal("New game", labels.newGame.text);
        Assert.Equal("Slovensky", labels.changeLanguage.text);
        Assert.Equal("Exit game", labels.exitGame.text);

        menu.ChangeLanguage();
        Assert.Equal("Nová hra", labels.newGame.text);
        Assert.Equal("Koniec hry", labels.exitGame.text);
    }

    [Fact]
    public void J2_new_game_resets_tasks_and_cash_and_loads_the_book()
    {
        TaskPanel();
        BuildMenu();
        // A closed task and 120 cash give NewGame state to reset; both must be back to open and 0
        // once the book scene has loaded.
        ActivityCollection.setTaskCompleted("find_cemetery_key");
        InventoryCollection.cash = 120;

        menu.NewGame();
        Frames(3);
        Assert.Equal("Book", LoadedScene());
        Assert.Equal(0, InventoryCollection.cash);
        Assert.False(ActivityCollection.checkIsTaskComleted("find_cemetery_key"));
    }

    [Theory]
    [InlineData("Credits", "Credits")]
    [InlineData("GoToOptions", "Options")]
    [InlineData("GoToControls", "Controls")]
    [InlineData("GoToMenu", "Menu")]
    [InlineData("intro_1_book", "BookReading")]
    [InlineData("intro_2_reading_book", "Cemetery")]
    public void J2_menu_buttons_load_their_scenes(string button, string scene)
    {
        BuildMenu();
        // Calls the handler named in the data with no arguments, the way a UI button would.
        typeof(Menu).GetMethod(button).Invoke(menu, null);
        Frames(3);
        Assert.Equal(scene, LoadedScene());
    }

    [Fact]
    public void J2_exit_game_quits_the_application()
    {
        BuildMenu();
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // The handler is removed in finally, so a throwing ExitGame leaves no listener on the
        // static quitting event for later tests.
        Application.quitting += onQuit;
        try { menu.ExitGame(); } finally { Application.quitting -= onQuit; }
        Assert.True(quit);
    }

    [Fact]
    public void J2_music_position_carries_over_to_the_next_menu_scene()
    {
        BuildMenu();
        music.Play();
        Frames(10);
        // Ten frames of play must carry the static musicTime past 0.8 s, so Menu copies the
        // source's position while the music plays.
        Assert.True(Menu.musicTime > 0.8f);

        menu.GoToOptions();
        Frames(3);
        float played = Menu.musicTime;
        // The rebuilt menu plays the part of the next menu scene, and its source must start at the
        // stored time, compared to 3 decimal places.
        BuildMenu();
        Assert.Equal(played, music.time, 3);
    }
}
