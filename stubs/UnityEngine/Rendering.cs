// Stand-in for the Unity engine: renderers, materials, shaders, textures, sprites and TextMesh (state only, nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        public static void WarmupAllShaders() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        internal Material() { }

        internal Material(Material source)
        {
            nameValue = source.nameValue;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
            mainTexture = source.mainTexture;
        }

        // Nothing is drawn: the shader and the textures set by name are not kept.
        public Shader shader { set { } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get; set; }

        public float GetFloat(string propertyName) { float v; return floats.TryGetValue(propertyName, out v) ? v : 0f; }
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public Color GetColor(string propertyName) { Color v; return colors.TryGetValue(propertyName, out v) ? v : Color.white; }
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public void SetTexture(string propertyName, Texture texture) { }
        public void SetTextureOffset(string propertyName, Vector2 offset) { }
    }

    public class Renderer : Component
    {
        Material mat;
        [NonSerialized] bool ownMaterial;

        /// <summary>
        /// Setting enabled is ignored and cannot be read back here, whereas Unity keeps the value
        /// and stops drawing a disabled renderer.
        /// </summary>
        public bool enabled { set { } }

        // The first use gives the renderer its own material (a copy of the one an instantiated renderer came with).
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    mat = (object)mat != null ? new Material(mat) { name = mat.name + " (Instance)" } : new Material();
                    ownMaterial = true;
                }
                return mat;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }
}
