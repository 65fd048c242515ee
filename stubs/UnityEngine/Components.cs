// Stand-in for Unity's built-in components, assets and UI. Plain holders of the values the
// scripts set and read: no physics, rendering, audio or layout happens here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        /// <summary>Adds the force to the velocity; Engine.Step moves the body by its velocity.</summary>
        public void AddForce(Vector3 force) { velocity += force; }
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }

    public class Renderer : Behaviour
    {
        public Bounds bounds;
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public float time;
        public bool isPlaying { get; private set; }
        public void Play(bool withChildren = true) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear(bool withChildren = true) { }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;
        public bool Play(string animation) { lastPlayed = animation; return true; }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        /// <summary>Straight lines between the keys, flat beyond them.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            return keys[keys.Length - 1].value;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class TextAsset : Object
    {
        public string text;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue = 1f;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.Events
{
    /// <summary>Present so that the scripts' "using UnityEngine.Events" resolves; nothing calls it.</summary>
    public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
    /// <summary>Present so that the scripts' "using UnityEngine.EventSystems" resolves; nothing calls it.</summary>
    public class EventSystem : MonoBehaviour { }
}
