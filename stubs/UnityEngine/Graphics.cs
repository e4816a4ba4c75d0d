// Stand-in for the Unity engine's rendering side, with no rendering: Camera (orthographic
// screen/world mapping), Canvas, Sprite, Texture2D, SpriteRenderer, LineRenderer, ParticleSystem,
// AudioSource keep the values the scripts set and read.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.enabled); } }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            // Only an unrotated orthographic camera is modelled: rotation is ignored and p.z
            // passes straight through as the world z. Unity treats p.z as a distance in front of
            // the camera along its view.
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Decodes nothing: any non-empty array gives true and width and height stay as built.
        /// Unity decodes PNG or JPG data, resizes the texture to the image and returns false for
        /// data it cannot read.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    /// <summary>A sprite is art: here a blank placeholder with a name and size.</summary>
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name }; }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public int sortingOrder;
        // The renderer's own material.
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public int positionCount;
        public float widthMultiplier = 1f;
        [SerializeField] Vector3[] positions = new Vector3[0];
        public void SetPosition(int index, Vector3 p) { if (index >= positions.Length) System.Array.Resize(ref positions, System.Math.Max(index + 1, positionCount)); positions[index] = p; }
        public Vector3 GetPosition(int index) { return index < positions.Length ? positions[index] : Vector3.zero; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public Color startColor = Color.white;
        public float startSize = 1f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Empty body: no sound plays and isPlaying stays false, unlike Unity, which plays the
        /// clip.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
    }
}
