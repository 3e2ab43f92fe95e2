// Stand-in for 2D Toolkit (tk2d): a sprite that shows one name out of the collection its scene
// gives it, an animator that plays the scene's clip once over that sprite, and the button.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : Behaviour
{
    /// <summary>The sprite names of this sprite's collection, set by the scene.</summary>
    public string[] collection = new string[0];
    string current;

    public tk2dSpriteDefinition CurrentSprite
    {
        get { return new tk2dSpriteDefinition { name = current ?? (collection.Length > 0 ? collection[0] : null) }; }
    }

    public void SetSprite(string name)
    {
        if (Array.IndexOf(collection, name) < 0) Player.Error("tk2dSprite " + this.name + ": no sprite named " + name + " in its collection");
        else current = name;
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>The scene's clip: sprite names shown in turn at fps frames a second, once.</summary>
    public string[] clip = new string[0];
    public float fps = 10;
    bool playing;
    float time;

    public void Play()
    {
        if (playing) return;
        playing = true;
        time = 0;
        GetComponent<tk2dSprite>().SetSprite(clip[0]);
    }

    // Nothing in the game pauses a clip, so there is nothing to resume.
    public void Resume() { }

    void Update()
    {
        if (!playing) return;
        time += Time.deltaTime;
        int frame = (int)(time * fps);
        if (frame >= clip.Length - 1)
        {
            frame = clip.Length - 1;
            playing = false;
        }
        GetComponent<tk2dSprite>().SetSprite(clip[frame]);
    }
}

/// <summary>A tap on the button is the host's SendMessage of the button's message.</summary>
public class tk2dButton : Behaviour { }
