// Stand-in for the Unity engine (not the engine's own code): renderers, materials, textures, sprites,
// text, particles and 2D colliders. Nothing is drawn: each keeps what is set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal Material m_Material;

        // The renderer's own material
        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    // With no material set, an empty one is made, whereas Unity copies the
                    // renderer's shared material.
                    m_Material = new Material();
                }
                return m_Material;
            }
            set { m_Material = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    // Keeps what is set on it by name
    public class Material : Object
    {
        internal Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        internal Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        internal Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        internal Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        internal Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();

        internal Material Copy()
        {
            Material copy = new Material();
            copy.name = name;
            copy.m_Floats = new Dictionary<string, float>(m_Floats);
            copy.m_Colors = new Dictionary<string, Color>(m_Colors);
            copy.m_Textures = new Dictionary<string, Texture>(m_Textures);
            copy.m_Offsets = new Dictionary<string, Vector2>(m_Offsets);
            copy.m_Scales = new Dictionary<string, Vector2>(m_Scales);
            return copy;
        }

        public void SetFloat(string propertyName, float value)
        {
            m_Floats[propertyName] = value;
        }

        public void SetColor(string propertyName, Color color)
        {
            m_Colors[propertyName] = color;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            m_Textures[propertyName] = texture;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            m_Offsets[propertyName] = offset;
        }

        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            m_Scales[propertyName] = scale;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }

        public void SetPixels(Color[] colors)
        {
            // A longer array throws and a shorter one fills only the first pixels, while Unity
            // rejects any array whose length is not width times height.
            colors.CopyTo(m_Pixels, 0);
        }

        // Uploading and compressing are the renderer's work: there is none here
        public void Apply()
        {
        }

        public void Compress(bool highQuality)
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // pivot and pixelsPerUnit are not kept, unlike Unity, which uses them to place and
            // size the sprite.
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            return sprite;
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1;
        public float startSpeed { get; set; } = 5;

        // Emitting is the renderer's work: there is none here
        public void Play()
        {
        }
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        // A box of size (scaled) centred on the object
        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 centre = transform.position;
            Vector3 scale = transform.localScale;
            float halfWidth = Mathf.Abs(size.x * scale.x) / 2;
            float halfHeight = Mathf.Abs(size.y * scale.y) / 2;
            // Rotation is left out, unlike Unity, where the box turns with the object.
            return Mathf.Abs(point.x - centre.x) <= halfWidth && Mathf.Abs(point.y - centre.y) <= halfHeight;
        }
    }
}
