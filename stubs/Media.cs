// Stand-in for Unity's audio, animation and rendering components (namespace UnityEngine). Nothing
// is drawn or heard: a sound that would be heard prints one line on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
    }
    public class AudioListener : Behaviour { }
    public class Light : Behaviour { }
    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float farClipPlane = 1000;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        void Heard(AudioClip sound, float scale) { if (enabled && !mute) Console.WriteLine($"sound {name}: {sound?.name} x{scale * volume:0.##}"); }
        public void Play()
        {
            // Here isPlaying stays true until Stop, while Unity's clears when the clip ends. Only
            // enabled is checked, not whether the object is active.
            isPlaying = enabled;
            Heard(clip, 1);
        }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip sound, float volumeScale = 1) => Heard(sound, volumeScale);
    }
}
