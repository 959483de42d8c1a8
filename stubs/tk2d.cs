// Stand-in for the 2D Toolkit plug-in (tk2d): sprites named by their sprite name, a frame animator,
// a button that sends its message to a target object, and a text mesh. Art is a blank placeholder.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();
    public void SetSprite(string spriteName) => CurrentSprite = new tk2dSpriteDefinition { name = spriteName };
}

/// <summary>Plays its clip's frames once at fps, setting the object's tk2dSprite.</summary>
[RequireComponent(typeof(tk2dSprite))]
public class tk2dSpriteAnimator : MonoBehaviour
{
    public string[] clip = new string[0];
    public float fps = 4;
    bool playing;
    float clipTime;

    public void Play()
    {
        clipTime = 0;
        playing = true;
        Show();
    }

    public void Pause() => playing = false;
    public void Resume() => playing = true;

    void Update()
    {
        if (!playing) return;
        clipTime += Time.deltaTime;
        Show();
    }

    void Show()
    {
        int frame = (int)(clipTime * fps);
        if (frame >= clip.Length - 1) { frame = clip.Length - 1; playing = false; }
        GetComponent<tk2dSprite>().SetSprite(clip[frame]);
    }
}

/// <summary>A click on the button while it is enabled sends messageName to targetObject on release.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    void OnMouseUp() => targetObject.SendMessage(messageName);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
