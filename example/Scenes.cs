using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The build list (the engine's build settings) and each scene laid in its plainest form: the
/// objects that its scripts find or hold, named as the code names them, with the components and
/// inspector values that the code reads. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
    public static readonly (string name, Action lay)[] BuildList =
    {
        ("MainMenu", MainMenu), ("Scene1", () => Loading<Scene1>()), ("Spawning", Empty), ("Scene7", () => Loading<Scene7>()),
        ("Scene2", Empty), ("Scene3", Empty), ("Scene4", Empty), ("Scene5", Empty), ("Scene6", Empty),
    };

    static void Empty() { }

    static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, float alpha = 1)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y);
        go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        return go;
    }

    static T Add<T>(string name, float x = 0, float y = 0) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y);
        return go.AddComponent<T>();
    }

    static void Sounds(params string[] names)
    {
        foreach (var name in names) Add<AudioSource>(name);
    }

    static tk2dButton Button(string name, float x, float y, Component target, string message)
    {
        var button = Sprite(name, x, y).AddComponent<tk2dButton>();
        button.targetObject = target.gameObject;
        button.messageName = message;
        return button;
    }

    /// <summary>An idle pulse that the scene holds paused under an id, for the scripts to play and pause.</summary>
    static void Pulse(GameObject go, string id) =>
        go.transform.DOScale(go.transform.localScale * 1.1f, 0.5f).SetEase(Ease.InOutSine).SetId(id).SetLoops(-1, LoopType.Yoyo).Pause();

    static void MainMenu()
    {
        Add<AudioSource>("s_bg").gameObject.AddComponent<BgSoundScript>();
        var menu = Add<MainMenu>("MainMenu");
        Sprite("Title", 0, 8);
        Button("Play_Button", 0, -8, menu, "play_btn").gameObject.AddComponent<ScaleBtnEffect>();
        Button("Rate_Button", 2.5f, -4.5f, menu, "rate_btn");
        Sounds("Button_Sound");
    }

    static void Loading<T>() where T : MonoBehaviour
    {
        Add<T>(typeof(T).Name);
        Sprite("Loading_Text", 0, -3.46f);
        Sprite("Bar2", 0, -4.5f).transform.localScale = new Vector3(1, 0, 1);
        Sprite("Choc", 0, 0, null, 0);
        Sprite("Melt", 0, 1, null, 0);
        Sprite("DepthMask");
    }
}
