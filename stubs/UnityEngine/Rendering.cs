// Stand-in for Unity's engine (UnityEngine): materials, shaders, textures, sprites, renderers, Canvas and GUI; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // Unlike Unity, whose Shader.Find returns null for an unknown name, this stub makes a
            // shader for any name and caches it, so every name resolves to the same object.
            if (!found.TryGetValue(name, out var s)) found[name] = s = new Shader { name = name };
            return s;
        }
    }

    public partial class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;

        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public Color GetColor(string name) => colors.TryGetValue(name, out var v) ? v : Color.white;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var v) ? v : null;
    }

    public partial class Texture : Object { }
    public partial class Texture2D : Texture { }
    public partial class Sprite : Object { }

    public partial class Renderer : Component
    {
        Material shared, own;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public bool enabled = true;

        public Material sharedMaterial
        {
            get => shared ??= new Material();
            set => shared = value;
        }

        // The first read gives this renderer its own copy, which then also becomes its shared material.
        public Material material
        {
            get
            {
                if (own is null || !ReferenceEquals(own, shared))
                {
                    own = new Material(sharedMaterial);
                    own.name = sharedMaterial.name + " (Instance)";
                    shared = own;
                }
                return own;
            }
            set => shared = value;
        }
    }

    public partial class MeshRenderer : Renderer { }
    public partial class Canvas : Behaviour { }

    public static partial class GUI
    {
        public static Color color = Color.white;
        public static int depth;
        /// <summary>
        /// Empty in this stub, so nothing is drawn; Unity draws the texture when this is called
        /// from OnGUI.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }
}
