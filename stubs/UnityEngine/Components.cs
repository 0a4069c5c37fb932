// Stand-ins for Unity's built-in components: Camera (no rendering), renderers and materials (colour
// and trail settings only), AudioSource (a clock over the clip, no sound), Animation and Animator
// (play state only), BoxCollider and Collision (used by the engine's box-overlap test).
// Written from the scripts' calls; not Unity's code.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5f;
        public Rect rect = new Rect { width = 1, height = 1 };

        /// <summary>Orthographic projection to pixels: the view is orthographicSize high either side of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3((local.x / halfWidth + 1f) / 2f * Screen.width, (local.y / halfHeight + 1f) / 2f * Screen.height, local.z);
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public float startWidth = 1f;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying { get; private set; }

        /// <summary>Plays from the current time, so a paused source resumes.</summary>
        public void Play() => isPlaying = clip != null;

        public void Pause() => isPlaying = false;

        internal void Advance(float seconds)
        {
            if (!isPlaying || !enabled)
                return;
            time += seconds;
            if (time >= clip.length)
            {
                isPlaying = false;
                time = 0f;
            }
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour { }

    /// <summary>Marks an object for the engine's overlap test; its box is the object's scale.</summary>
    public class BoxCollider : Component { }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }
}
