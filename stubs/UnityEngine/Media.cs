// Stand-in for the Unity engine's rendering, animation and audio classes: plain holders (renderers
// with per-renderer material copies, textures, sprites, fonts, meshes, Camera), an Animator that
// keeps its parameters, and an AudioSource that keeps its clip and play state and reports every
// clip it plays to StandIn.Host.Sounds. Animation events are the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Texture, Sprite, Font and Mesh here hold no data, unlike Unity's, which carry sizes, pixels
    /// or vertices.
    /// </summary>
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Font : Object { }
    public class Mesh : Object { }

    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { }
        public Material(Material source) { name = source.name; properties = new Dictionary<string, object>(source.properties); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => properties.TryGetValue(name, out object c) ? (Color)c : Color.white;
        public Texture mainTexture { get => properties.TryGetValue("_MainTex", out object t) ? (Texture)t : null; set => SetTexture("_MainTex", value); }
        public void SetColor(string name, Color value) => properties[name] = value;
        public void SetTexture(string name, Texture value) => properties[name] = value;
    }

    /// <summary>material and materials are this renderer's own copies of its shared materials.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public bool isVisible = true;
        Material[] shared = new Material[0], own;
        public Material sharedMaterial { get => shared.FirstOrDefault(); set { shared = new[] { value }; own = null; } }
        public Material[] materials
        {
            get => (Material[])(own ??= shared.Select(m => m == null ? null : new Material(m)).ToArray()).Clone();
            set { shared = (Material[])value.Clone(); own = shared; }
        }
        public Material material { get => materials.FirstOrDefault(); set => materials = new[] { value }; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        /// <summary>A pinhole projection through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f), aspect = (float)Screen.width / Screen.height;
            var dir = new Vector3((pos.x / Screen.width * 2f - 1f) * tan * aspect, (pos.y / Screen.height * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * dir);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        /// <summary>Also reads a trigger: true once set, until reset.</summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        string state;
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// Layer and normalizedTime are ignored and no state actually runs; Unity jumps that layer
        /// to the state at that time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause; Unity clears it once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; Host.Sounds.Add(clip); }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot) => Host.Sounds.Add(oneShot);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Any name is accepted and true returned, where Unity returns false for a parameter the
        /// mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
    }
}
