// Plays the engine's part for the main menu: builds the objects the Menu scene holds, runs frames,
// prints what the screen shows and presses the buttons a player would press.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the Menu scene's objects by hand, hooks the Menu and MenuLanguageController components to
// them, and drives everything through Engine.Frame and direct calls to the menu's button methods.
// Each 0.02-second frame lets Awake, Start and Update run before the labels are printed. Results
// are read back from shared state: the label texts, whether the loading canvas is active, and the
// scene name the sceneLoaded handler records.
string loaded = null;
// Stays null until SceneManager reports a finished load, and that is what ends the wait loop after
// New game.
SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;

Text NewText(string name) => new GameObject(name).AddComponent<Text>();

GameObject menuObject = new GameObject("Menu");
AudioSource music = menuObject.AddComponent<AudioSource>();
MenuLanguageController labels = menuObject.AddComponent<MenuLanguageController>();
labels.gameName = NewText("GameName");
labels.newGame = NewText("NewGame");
labels.loadGame = NewText("LoadGame");
labels.loadAutosave = NewText("LoadAutosave");
labels.controls = NewText("Controls");
labels.changeLanguage = NewText("ChangeLanguage");
labels.options = NewText("Options");
labels.credits = NewText("Credits");
labels.exitGame = NewText("ExitGame");

GameObject canvasMenu = new GameObject("CanvasMenu");
canvasMenu.AddComponent<Canvas>();
GameObject canvasLoading = new GameObject("CanvasLoading");
canvasLoading.AddComponent<SaveGameSystem>();
GameObject loadingPanel = new GameObject("LoadingPanel");
loadingPanel.AddComponent<RectTransform>();
loadingPanel.transform.parent = canvasLoading.transform;
Text loadingText = NewText("LoadingText");
loadingText.transform.parent = canvasLoading.transform;
// Starts inactive; the script later treats it becoming active as the sign that a save was found
// and loading began.
canvasLoading.SetActive(false);

Menu menu = menuObject.AddComponent<Menu>();
menu.musicScene = music;
menu.canvasMenu = canvasMenu;
menu.canvasLoading = canvasLoading;
menu.sceneLoadingText = loadingText;
menu.loadingPanel = loadingPanel;
music.Play();

void Show(string heading)
{
    Console.WriteLine(heading);
    foreach (Text t in new[] { labels.gameName, labels.newGame, labels.loadGame, labels.loadAutosave, labels.controls,
                               labels.changeLanguage, labels.options, labels.credits, labels.exitGame })
        Console.WriteLine("  " + t.text);
}

Engine.Frame(0.02f);
Show("Main menu:");

menu.ChangeLanguage();
Engine.Frame(0.02f);
Show("After Change language:");

menu.LoadSaveGame();
Engine.Frame(0.02f);
Console.WriteLine(canvasLoading.activeSelf
    ? "Load game: a save was found in " + Application.persistentDataPath + ", loading it."
    : "Load game: no save in " + Application.persistentDataPath + ", nothing happens.");

if (!canvasLoading.activeSelf)
{
    menu.NewGame();
    // Waits at most 100 frames, which is two simulated seconds at 0.02 each; if no load finishes,
    // loaded stays null and the quotes print empty.
    for (int frame = 0; loaded == null && frame < 100; frame++) Engine.Frame(0.02f);
    Console.WriteLine("New game: loaded scene \"" + loaded + "\"");
}
