// Stand-in for 2D Toolkit (tk2d): sprites with scale and colour, text meshes, the sprite animator
// (a clip plays on the engine's frames and, when its time has run, calls AnimationCompleted) and
// the pixel camera. Art is a blank placeholder: a clip is only a name, a frame count and a rate.
// Written from the game's calls; not 2D Toolkit's code.
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
    public Vector3 scale = Vector3.one;
    public Color color { get; set; } = Color.white;
}

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = string.Empty;
}

[RequireComponent(typeof(Camera))]
public class tk2dCamera : MonoBehaviour
{
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode
    {
        Loop,
        Once
    }

    public string name;
    public int frameCount = 1;
    public float fps = 30.0f;
    public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>
    /// The animator's library; a name it lacks plays as a blank one-frame clip.
    /// </summary>
    public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
    public tk2dSpriteAnimationClip DefaultClip;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    public tk2dSpriteAnimationClip CurrentClip;
    public bool Playing;
    float clip_time;

    public void Play()
    {
        Play(DefaultClip ?? new tk2dSpriteAnimationClip { name = "default" });
    }

    public void Play(string clip_name)
    {
        Play(clips.Find(c => c.name == clip_name) ?? new tk2dSpriteAnimationClip { name = clip_name });
    }

    void Play(tk2dSpriteAnimationClip clip)
    {
        CurrentClip = clip;
        clip_time = 0.0f;
        Playing = true;
    }

    void Update()
    {
        if (!Playing)
        {
            return;
        }
        clip_time += Time.deltaTime;
        if (CurrentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && clip_time >= CurrentClip.frameCount / CurrentClip.fps)
        {
            Playing = false;
            if (AnimationCompleted != null)
            {
                AnimationCompleted(this, CurrentClip);
            }
        }
    }
}
