// Stand-in for the Unity engine's built-in components and assets that the scripts touch:
// materials, textures, sprites, renderers, colliders, audio, cloth, rigidbody and the animator.
// No rendering, physics or sound is done; each keeps only the state the scripts read and set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
        public Material sharedMaterial;
        private Material instance;

        /// <summary>
        /// On first read the renderer gets its own copy of the shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (instance == null)
                    instance = new Material(sharedMaterial);
                return instance;
            }
        }
    }

    /// <summary>
    /// The physics engine is not rebuilt: the host sets the bounds that the cloth has moved to.
    /// </summary>
    public class SkinnedMeshRenderer : Renderer
    {
        public Bounds localBounds;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class Cloth : Component
    {
        public bool enabled = true;
        public CapsuleCollider[] capsuleColliders;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// Host side: the state it starts in, and transitions that a bool parameter's value takes from
    /// one state to another.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state;
        private List<(string from, string parameter, bool value, string to)> transitions = new List<(string, string, bool, string)>();

        public void AddTransition(string from, string parameter, bool value, string to)
        {
            transitions.Add((from, parameter, value, to));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state);
        }

        public void SetBool(string name, bool value)
        {
            foreach (var t in transitions)
                if (t.from == state && t.parameter == name && t.value == value)
                {
                    state = t.to;
                    return;
                }
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }
}
