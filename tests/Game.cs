// The tests' shared base: a fresh engine, the game's statics back at their first values, a save
// folder of the test's own, and the few steps that every test takes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    static readonly List<(FieldInfo field, object value)> statics = new List<(FieldInfo, object)>();
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    static Game()
    {
        foreach (Type type in typeof(Menu).Assembly.GetTypes())
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && !type.IsGenericTypeDefinition && !f.Name.Contains("<")) statics.Add((f, f.GetValue(null)));
    }

    protected Game()
    {
        Engine.Reset();
        foreach ((FieldInfo f, object value) in statics)
            f.SetValue(null, value is IList ? Activator.CreateInstance(f.FieldType) : value);
        Application.persistentDataPath = saveFolder;
    }

    public void Dispose()
    {
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    // Runs frames of deltaTime until that much game time has passed.
    protected static void Wait(float seconds, float deltaTime = 0.1f)
    {
        for (float t = 0f; t < seconds - 1e-4f; t += deltaTime) Engine.Frame(deltaTime);
    }

    // Holds the key for one frame, then lets go of it over another.
    protected static void Tap(KeyCode key, float deltaTime = 0.1f)
    {
        Input.Press(key);
        Engine.Frame(deltaTime);
        Input.Release(key);
        Engine.Frame(deltaTime);
    }

    protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    protected static T Add<T>(string name = null) where T : Component => Make(name ?? typeof(T).Name).AddComponent<T>();

    protected static Text Label(string name = "Text") => Add<Text>(name);

    // A box collider at position, of size 1 unless given.
    protected static BoxCollider Box(GameObject o, Vector3 position, bool trigger = false, float size = 1f)
    {
        o.transform.position = position;
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        box.size = new Vector3(size, size, size);
        return box;
    }

    // The main camera at position, looking along +z.
    protected static Camera MainCamera(Vector3 position)
    {
        Camera camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = position;
        return camera;
    }

    // The task panel as the game scene holds it, with its save notice and the loading canvas's SaveGameSystem.
    protected static ActivityCollection TaskPanel()
    {
        ActivityCollection tasks = Add<ActivityCollection>();
        tasks.saveGameImage = Make("SaveImage");
        tasks.taskName = Label(); tasks.taskText = Label(); tasks.saveGameText = Label();
        tasks.canvasLoading = Add<SaveGameSystem>("CanvasLoading").gameObject;
        return tasks;
    }

    protected static AudioClip[] Clips(int count)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = AudioClip.Create("clip" + i);
        return clips;
    }

    protected static string LoadedScene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
