// Engine stand-in: renderers, materials, sound, particles and animation. They keep what is set on
// them and do nothing more.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }
        internal Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared = new Material("Default-Material"), instance;

        public Material sharedMaterial { get => shared; set { shared = value; instance = null; } }

        // As in the engine, the first read makes this renderer's own copy, named "... (Instance)".
        public Material material
        {
            get
            {
                if (instance == null) instance = new Material(shared) { name = shared.name + " (Instance)" };
                return instance;
            }
            set { instance = value; }
        }

        public Material[] materials => new[] { material };
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag, and no sound is made; in Unity isPlaying turns false once a
        /// non-looping clip ends, but here it stays true until Stop.
        /// </summary>
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip oneShot) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Always gives true, while Unity gives false when the named animation cannot be played.
        /// </summary>
        public bool Play(string animation) => true;
        public void CrossFade(string animation, float fadeLength) { }
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
