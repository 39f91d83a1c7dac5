// Stand-in for Unity's audio, particles, animation, cameras and rendering: state only, nothing is heard or drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public bool isStopped => !isPlaying;
        public float gravityModifier;
        public int maxParticles;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationState
    {
        public float speed = 1;
        internal bool playing;
    }

    /// <summary>Play() plays the default clip, named "".</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.TryGetValue(clip, out var state)) states[clip] = state = new AnimationState();
                return state;
            }
        }

        public bool isPlaying => states.Values.Any(s => s.playing);
        public bool IsPlaying(string clip) => states.TryGetValue(clip, out var state) && state.playing;
        public void Play() { Play(""); }
        public void Play(string clip) { this[clip].playing = true; }
        public void Stop(string clip) { this[clip].playing = false; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active object tagged "MainCamera" that has a Camera.</summary>
        public static Camera main => SceneManager.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public Vector2 GetTextureOffset(string property) => offsets.GetValueOrDefault(property);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer
    {
        public Material material;
    }
}
