// Stand-in for the Unity engine: audio, animation, physics, rendering and navigation components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { public AudioClip() { } public AudioClip(string name) => this.name = name; }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        public int playCount { get; set; }
        /// <summary>
        /// Play and PlayOneShot only count calls in playCount, which Unity lacks; no sound plays,
        /// and PlayOneShot ignores its clip.
        /// </summary>
        public void Play() { playCount++; }
        public void PlayOneShot(AudioClip c) { playCount++; }
    }

    public class Animator : Behaviour { public string state { get; set; } public void Play(string stateName) => state = stateName; }

    public class Rigidbody : Component { public bool isKinematic, freezeRotation; }
    public class Collider : Behaviour { }
    public class SphereCollider : Collider { }

    public class Collision
    {
        public Collision(Collider other) { collider = other; gameObject = other ? other.gameObject : null; }
        public Collider collider { get; }
        public GameObject gameObject { get; }
    }

    public class ParticleSystem : Component { }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        internal Renderer owner;
        public Material(Material source)
        {
            if (!source) return;
            name = source.name + " (Instance)"; color = source.color; mainTexture = source.mainTexture;
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }
        public void SetTextureOffset(string prop, Vector2 offset) => offsets[prop] = offset;
        public Vector2 GetTextureOffset(string prop) => offsets.TryGetValue(prop, out var v) ? v : default(Vector2);
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public Material material
        {
            get
            {
                if (!sharedMaterial || sharedMaterial.owner != this)
                    sharedMaterial = new Material(sharedMaterial) { owner = this };
                return sharedMaterial;
            }
            set => sharedMaterial = value;
        }
    }
    public class MeshRenderer : Renderer { }

    public class Canvas : Behaviour { }
    public class CanvasGroup : Component { public float alpha = 1f; public bool blocksRaycasts = true; }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? dest;
        public float speed = 3.5f;
        public Vector3 destination { get => dest ?? transform.position; set => dest = value; }
        /// <summary>
        /// Moves straight at speed toward the destination, with no navmesh path, acceleration or
        /// stopping distance as Unity's agent has.
        /// </summary>
        void Update()
        {
            if (dest.HasValue) transform.position = Vector3.MoveTowards(transform.position, dest.Value, speed * Time.deltaTime);
        }
    }
}
