using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The build list (the engine's build settings) and each scene laid in its plainest form: the
/// objects that its scripts find or hold, named as the code names them, with the components and
/// inspector values that the code reads. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The position in this array is the build index that Host.Start and Application.LoadLevel use;
    /// for example, 2 is the mini game. Scene1 and Scene7 share one loading layout but get
    /// different scripts.
    /// </summary>
    public static readonly (string name, Action lay)[] BuildList =
    {
        ("MainMenu", MainMenu), ("Scene1", () => Loading<Scene1>()), ("Spawning", MiniGame), ("Scene7", () => Loading<Scene7>()),
        ("Scene2", Mixing), ("Scene3", Pouring), ("Scene4", Baking), ("Scene5", Decorating), ("Scene6", Eating),
    };

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. A null parent
    /// gives a root object, and z stays 0.
    /// </summary>
    static GameObject Place(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// A sprite starts white, with alpha 0 for pieces the scripts fade in later.
    /// </summary>
    static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, float alpha = 1)
    {
        var go = Place(name, x, y, parent);
        go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        return go;
    }

    /// <summary>
    /// Only the component is returned; callers reach the object through .gameObject.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component => Place(name, x, y, parent).AddComponent<T>();

    /// <summary>
    /// Each sound is its own AudioSource object at the origin, named so the scripts can look it up.
    /// </summary>
    static void Sounds(params string[] names)
    {
        foreach (var name in names) Add<AudioSource>(name);
    }

    static tk2dButton Button(string name, float x, float y, Component target, string message) => Button(Sprite(name, x, y), target, message);

    /// <summary>
    /// Only the target component's gameObject is used; the button sends messageName to that object.
    /// </summary>
    static tk2dButton Button(GameObject go, Component target, string message)
    {
        var button = go.AddComponent<tk2dButton>();
        button.targetObject = target.gameObject;
        button.messageName = message;
        return button;
    }

    /// <summary>An idle pulse that the scene holds paused under an id, for the scripts to play and pause.</summary>
    static void Pulse(GameObject go, string id) =>
        go.transform.DOScale(go.transform.localScale * 1.1f, 0.5f).SetEase(Ease.InOutSine).SetId(id).SetLoops(-1, LoopType.Yoyo).Pause();

    /// <summary>
    /// The menu script sits on its own "MainMenu" object, and both menu buttons send their messages
    /// there.
    /// </summary>
    static void MainMenu()
    {
        Add<AudioSource>("s_bg").gameObject.AddComponent<BgSoundScript>();
        var menu = Add<MainMenu>("MainMenu");
        var title = Sprite("Title", 0, 8);
        var rotation = title.AddComponent<Rotstion>();
        (rotation.rotationvalue, rotation.time) = (5, 1);
        var frames = title.AddComponent<BlinkAnimation>();
        // Fourteen placeholder frames named title0 to title13, switched every 0.1 seconds.
        frames.animArray = Enumerable.Range(0, 14).Select(i => new Sprite { name = "title" + i }).ToArray();
        frames.time = 0.1f;
        // The title is its own button, sending statCardAnimation to its BlinkAnimation.
        Button(title, frames, "statCardAnimation");
        Button("Play_Button", 0, -8, menu, "play_btn").gameObject.AddComponent<ScaleBtnEffect>();
        var jump = Button("Rate_Button", 2.5f, -8, menu, "rate_btn").gameObject.AddComponent<Jump>();
        (jump.jumpx, jump.jumpy, jump.jumppower, jump.No_ofJumps, jump.Delay) = (2.5f, -4.5f, 1, 1, 1);
        Sounds("Button_Sound");
    }

    /// <summary>
    /// The level script is placed on an object named after its type, e.g. "Scene1".
    /// </summary>
    static void Loading<T>() where T : MonoBehaviour
    {
        Add<T>(typeof(T).Name);
        Sprite("Loading_Text", 0, -3.46f);
        // A y scale of 0 makes the bar start empty.
        Sprite("Bar2", 0, -4.5f).transform.localScale = new Vector3(1, 0, 1);
        // Choc and Melt start at alpha 0.
        Sprite("Choc", 0, 0, null, 0);
        var shake = Sprite("Melt", 0, 1, null, 0).AddComponent<shake>();
        (shake.time, shake.strengt, shake.vibrato, shake.randomness) = (1, 0.2f, 10, 90);
        Sprite("DepthMask");
    }

    /// <summary>Each pourer waits off screen; its indicator marks where it is dropped to pour.</summary>
    static void Mixing()
    {
        // e is a placeholder sprite carrying only the name egg_broken.
        var level = Add<Scene2>("Scene2");
        level.e = new Sprite { name = "egg_broken" };
        level.part = Add<ParticleSystem>("part").gameObject;
        Sprite("Bowl", 0, -8);
        // Each tuple gives a pourer's name and the position of its drop zone.
        var pourers = new[] { ("Flour", 0.97f, -0.03f), ("Sugar", -0.54f, -0.57f), ("Chocolate", 0.36f, -0.29f), ("Milk", -0.84f, 0.01f), ("Egg", -0.1f, -0.21f) };
        foreach (var (name, x, y) in pourers)
        {
            // Every pourer starts at x -8, to the left of the view.
            Sprite(name, -8, 1);
            // The pulse id is the lower-cased name: "Flour" gives "flour_scale".
            Indicator(name + "_Indication", x, y, name.ToLowerInvariant() + "_scale");
            // The egg gets no particle, sound or zero-scale bowl sprite; its bowl sprite is laid
            // afterwards at alpha 0.
            if (name == "Egg") continue;
            Add<ParticleSystem>(name + "_Particle");
            Sounds(name + "_Sound");
            // Zero scale hides the ingredient in the bowl until it is grown.
            Sprite(name + "_in_Bowl", 0, -1.5f).transform.localScale = Vector3.zero;
        }
        Sprite("Egg_in_Bowl", 0, -1.5f, null, 0);
        var blender = Sprite("Blender", -8, 1.036f);
        // The blender's own pulse is "blender_scale", and its drop zone's pulse is "blender".
        // These are separate ids, so each can be played on its own.
        Pulse(blender, "blender_scale");
        Sprite("blender02", 0, 0.5f, blender);
        Pulse(Sprite("Blender_Indication", 0.2f, -0.5f, null, 0), "blender");
        Sprite("B_Indication", 0.2f, 0.3f, null, 0).AddComponent<DownArrowEffect>();
        // Four mixer frames at 1 fps, so the clip takes four seconds; the sprite starts
        // transparent.
        var mixture = Add<tk2dSpriteAnimator>("Mixture", 0, -1.5f);
        mixture.clip = new[] { "egg_sugar_mixer01", "egg_sugar_mixer02", "egg_sugar_mixer03", "egg_sugar_mixer04" };
        mixture.fps = 1;
        mixture.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        Add<ParticleSystem>("Fragments");
        Sounds("Egg_Break_Sound", "Blender_Sound", "Pick_Sound", "Leave_Sound", "Winning_Sound", "Winning_Sound1", "Button_Sound");
        Button("Next_Button", 8, 3.68f, level, "next_btn");
    }

    /// <summary>A draggable item's drop zone: half shown once it may be dragged, swinging, with the item's idle pulse.</summary>
    static GameObject Indicator(string name, float x, float y, string pulse)
    {
        // The zone starts at alpha 0, with its ButtonEffect disabled until a script turns it on.
        var hint = Sprite(name, x, y, null, 0);
        hint.AddComponent<ButtonEffect>().enabled = false;
        Pulse(hint, pulse);
        return hint;
    }

    static void Pouring()
    {
        // The mold starts below the view at y -8, with an empty Mixture2 child that has zero
        // scale. The bowl waits at x 8 with its mixture as a child.
        var level = Add<Scene3>("Scene3");
        level.part = Add<ParticleSystem>("part").gameObject;
        var mold = Sprite("Mold", -1.76f, -8);
        Sprite("Mixture2", 0, 0.2f, mold).transform.localScale = Vector3.zero;
        Sprite("Mold_Front", 0, 0, mold);
        Sprite("Mixture", 0, 0.2f, Sprite("Bowl", 8, -1.65f));
        Indicator("Bowl_Indication", 0.03f, -0.31f, "bowl_scale");
        Sprite("Bowl_Front1", 0.03f, -0.31f, null, 0);
        Sprite("Mixture_1", 0.03f, -0.11f, null, 0);
        Add<ParticleSystem>("Mixture_Particle");
        Add<ParticleSystem>("Fragments");
        Sounds("Pouring_Sound", "Pick_Sound", "Leave_Sound", "Winning_Sound", "Button_Sound");
        Button("Next_Button", 8, 3.74f, level, "next_btn");
    }

    /// <summary>The mold waits in the oven behind the door; its drop zone is back inside.</summary>
    static void Baking()
    {
        // Oven_Door is a button that sends oven_door to the level script.
        var level = Add<Scene4>("Scene4");
        level.part = Add<ParticleSystem>("part").gameObject;
        level.cake = new Sprite { name = "cake" };
        level.smoke = Add<ParticleSystem>("Smoke").gameObject;
        Button("Oven_Door", -0.42f, -0.94f, level, "oven_door");
        Sprite("Indication", 0.6f, -0.94f).AddComponent<ArrowEffect>();
        var mold = Sprite("Mold", -0.42f, -0.94f);
        // In this scene the mold already holds Mixture2, and the Cake child sits at alpha 0 above
        // it.
        Sprite("Mixture2", 0, 0.2f, mold);
        Sprite("Cake", 0, 0.2f, mold, 0);
        Indicator("Mold_Indication", -0.42f, -0.94f, "mold_scale");
        Sprite("Mixture2_1", -0.42f, -0.74f, null, 0);
        Sprite("Mold_Front1", -0.42f, -0.94f, null, 0);
        var timer = Add<tk2dSpriteAnimator>("Timer", 8, 2.75f);
        // Fourteen timer frames at 1 fps give a fourteen-second clip.
        timer.clip = Enumerable.Range(0, 14).Select(i => "timer" + i).ToArray();
        timer.fps = 1;
        Add<ParticleSystem>("Fragments");
        Sounds("Oven_Sound", "Timer_Sound", "Oven_Done_Sound", "Winning_Sound", "Pick_Sound", "Leave_Sound", "Button_Sound");
        Button("Next_Button", 8, 3.82f, level, "next_btn");
    }

    /// <summary>Each box holds a few cards; a card's name is the sprite it picks.</summary>
    static void Decorating()
    {
        var level = Add<Scene5>("Scene5");
        level.part = Add<ParticleSystem>("part").gameObject;
        level.part2 = Add<ParticleSystem>("part2").gameObject;
        level.buttons = Add<UnityEngine.UI.ScrollRect>("Buttons");
        // Each icon button sends its own name lower-cased ("Melt_Icon" sends "melt_icon"). The
        // cards are placed at x -1, 0 and 1 inside a box at y -4, and each card sends the box's
        // message. The box is deactivated after it is built.
        GameObject Box(string box, string icon, float x, string message, params string[] cards)
        {
            Button(icon, x, -5.5f, level, icon.ToLowerInvariant());
            var go = Sprite(box, 0, -4);
            for (int i = 0; i < cards.Length; i++)
            {
                var card = Sprite(cards[i], i - 1, 0, go);
                card.AddComponent<GetName>();
                Button(card, level, message);
            }
            go.SetActive(false);
            return go;
        }
        level.melt_box = Box("melt_box", "Melt_Icon", -2, "melt_btn", "Melt1", "Melt4", "Melt9");
        level.bg_box = Box("bg_box", "BG_Icon", -1, "bg_btn", "BG1", "BG2", "BG3");
        level.topping_box = Box("topping_box", "Topping_Icon", 0, "top_btn", "Topping1", "Topping2", "Topping3");
        level.fruit_box = Box("fruit_box", "Fruit_Icon", 1, "fruit_btn", "Fruit1", "Fruit2", "Fruit3");
        level.chocolate_box = Box("chocolate_box", "Chocolate_Icon", 2, "choc_btn", "Choc1", "Choc2", "Choc3");
        // The template for placed pieces: its rotate and scale stay disabled until a script
        // enables them. Engine.Prefab takes it out of the scene, so only copies appear.
        var piece = new GameObject("pref_obj");
        piece.AddComponent<tk2dSprite>();
        piece.AddComponent<Drag1>();
        piece.AddComponent<Lean.Touch.LeanRotate>().enabled = false;
        piece.AddComponent<Lean.Touch.LeanScale>().enabled = false;
        level.pref_obj = Engine.Prefab(piece);
        var cake = Sprite("Cake", 0, -0.5f);
        Add<tk2dSprite>("Melt_Chocolate_on_Cake", 0, 0, cake).color = new Color(1, 1, 1, 0);
        Place("Topping_Container", 0, 0, cake);
        Add<tk2dSprite>("BG");
        Sprite("ROTATE", 0, 2).GetComponent<SpriteRenderer>().enabled = false;
        // Melt_Icon can be found here because Box made it already and only the boxes, not the
        // icons, were deactivated.
        var blinking = GameObject.Find("Melt_Icon");
        blinking.AddComponent<tk2dSprite>();
        blinking.AddComponent<BlinkEffect>();
        // The collider on "1" gives Engine.Press something to hit, so a host pinch can start on
        // it.
        var zoom = Sprite("1", 0, 3.5f);
        zoom.AddComponent<BoxCollider>();
        zoom.AddComponent<PinchZoom>();
        Add<UnityEngine.UI.Text>("text", 0, 4.5f);
        Sounds("Panel_Button_Sound", "Box_Button_Sound", "Winning_Sound", "Winning_Sound1", "Button_Sound");
        Button("Next_Button", 8, 1.7f, level, "next_btn");
    }

    /// <summary>The cake is the one carried over from decorating.</summary>
    static void Eating()
    {
        var level = Add<Scene6>("Scene6");
        Add<tk2dSprite>("BG");
        Button("Eat_Again", 8, 2.7f, level, "eat_again_btn");
        Button("Home_Button", -8, 2.92f, level, "home_btn");
        Button("Replay_Button", -8, 1.57f, level, "replay_btn");
        Sounds("Button_Sound");
    }

    /// <summary>
    /// The Collider2D gets its size before T is added.
    /// </summary>
    static T Box2D<T>(string name, float x, float y, float width, float height, GameObject parent = null) where T : Component
    {
        var go = Place(name, x, y, parent);
        go.AddComponent<Collider2D>().size = new Vector2(width, height);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Obstacles rise past the character; each carries a cone to catch on its right and a losing
    /// collider2 on its left.
    /// </summary>
    static void MiniGame()
    {
        // collider1 is a 20-unit-wide strip across the top at y 6.5.
        var level = Add<Spawning>("Spawning");
        Box2D<destroyOnCollection>("collider1", 0, 6.5f, 20, 1);
        // Each obstacle is tagged "obstacle", with its cone 1.2 to the right and collider2 1.2 to
        // the left. Engine.Prefab takes the whole tree out of the scene. obstacle3 reuses the cone
        // name cone1.
        GameObject Obstacle(string name, string cone)
        {
            var root = Box2D<Collider2D>(name, 0, 0, 1, 0.4f).gameObject;
            root.tag = "obstacle";
            Box2D<destroyOnCollection>(cone, 1.2f, 0.3f, 0.6f, 0.6f, root);
            Box2D<destroyOnCollection>("collider2", -1.2f, 0, 1, 0.4f, root);
            return Engine.Prefab(root);
        }
        level.obstacle1 = Obstacle("obstacle1", "cone1");
        level.obstacle2 = Obstacle("obstacle2", "cone2");
        level.obstacle3 = Obstacle("obstacle3", "cone1");
        level.spawnValues = new Vector3(2, -7, 0);
        level.scoreTxt = Add<tk2dTextMesh>("scoreTxt", 2, 5.5f);
        Sprite("bg");
        // The player's box is tagged "doll" and sits at y -1.
        Box2D<Rigidbody2D>("character", 0, -1, 0.8f, 0.8f).gameObject.tag = "doll";
        // The jump pads get BoxColliders so that clicks can land on them.
        var left = Sprite("leftJump", -2.5f, -5).AddComponent<moveLeft>();
        (left.leftMax, left.speed, left.jump) = (-2, 2, 0.5f);
        left.gameObject.AddComponent<BoxCollider>();
        var right = Sprite("rightJump", 2.5f, -5).AddComponent<MoveRight>();
        (right.rightMax, right.speed, right.jump) = (2, 2, 0.5f);
        right.gameObject.AddComponent<BoxCollider>();
        Sounds("clickSound", "pointSound", "loseSound", "tadaSound", "welldone");
        var menu = Sprite("menu");
        // Next_Button sits at y -1.5 below the other three buttons, which sit at y 0; all four
        // send their messages to the Spawning script.
        foreach (var (name, x, message) in new[] { ("replayBtn", -1.5f, "replayFunction"), ("homeBtn", 0f, "homeFunction"), ("rateBtn", 1.5f, "rateFunction"), ("Next_Button", 0f, "next_btn") })
        {
            var button = Button(Sprite(name, x, name == "Next_Button" ? -1.5f : 0, menu), level, message);
            // While the size stays zero, Engine.Press finds nothing to hit on these buttons.
            button.GetComponent<BoxCollider>().size = Vector3.zero;
        }
    }
}
