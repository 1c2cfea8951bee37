// Stand-in for UnityEngine's rendering and physics components and assets (engine not available here): only the members src/ calls. Nothing is drawn.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the object tagged MainCamera (a placeholder when the scene has none).</summary>
        public static Camera main
        {
            get
            {
                var go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public RenderMode renderMode { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Renderer : Component
    {
        Material materialValue;

        /// <summary>The renderer's own material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (materialValue == null) materialValue = new Material();
                return materialValue;
            }
            set { materialValue = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        internal Material()
        {
        }

        public Texture mainTexture { get; set; }

        /// <summary>Shader properties have no effect here.</summary>
        public void SetFloat(string name, float value)
        {
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Texture2D() : this(128, 128)
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>A texture with the size a PNG's header gives (other data: a blank 128x128 one).</summary>
        internal static Texture2D FromBytes(byte[] data)
        {
            if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P')
            {
                return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
            }
            return new Texture2D(128, 128);
        }

        static int BigEndian(byte[] d, int i)
        {
            return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
        }
    }

    public class Sprite : Object
    {
        internal Sprite()
        {
        }
    }

    /// <summary>Particles are not simulated; Play and Stop do nothing visible.</summary>
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
