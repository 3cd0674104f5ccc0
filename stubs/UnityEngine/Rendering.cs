// A stand-in for part of the Unity engine, not the engine: shaders found by name in the .shader files
// shipped beside the game, materials that keep what is set on them, and blank textures. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);
    }

    public class Shader : Object
    {
        Shader()
        {
        }

        // Null for a shader left out of the build, as in Unity.
        public static Shader Find(string name)
        {
            foreach (string file in Directory.EnumerateFiles(AppContext.BaseDirectory, "*.shader", SearchOption.AllDirectories))
            {
                Match line = Regex.Match(File.ReadAllText(file), "^\\s*Shader\\s+\"([^\"]*)\"", RegexOptions.Multiline);
                if (line.Success && line.Groups[1].Value == name)
                    return new Shader { name = name };
            }
            return null;
        }
    }

    public class Material : Object
    {
        internal readonly HashSet<string> keywords = new HashSet<string>();
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal Material()
        {
        }

        public Material(Shader shader)
        {
            if (shader == null)
                throw new ArgumentNullException(nameof(shader));
            name = shader.name;
        }

        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void SetTexture(string name, Texture value) => properties[name] = value;
        public void SetInt(string name, int value) => properties[name] = value;
        public void SetFloat(string name, float value) => properties[name] = value;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored and no pixels are kept, unlike Unity, which makes a texture
        /// of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public enum CustomRenderTextureInitializationSource { TextureAndColor }
    public enum CustomRenderTextureUpdateMode { OnLoad, Realtime }

    public class CustomRenderTexture : Texture
    {
        public Material material;
        public Color initializationColor;
        public CustomRenderTextureInitializationSource initializationSource;
        public CustomRenderTextureUpdateMode initializationMode;
        public CustomRenderTextureUpdateMode updateMode;

        public CustomRenderTexture(int width, int height)
        {
        }

        /// <summary>
        /// Does nothing, unlike Unity, where Update asks for the texture to be rendered again with
        /// its material.
        /// </summary>
        public void Update()
        {
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }
}
