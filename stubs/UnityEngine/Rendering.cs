// Stand-in for Unity's rendering components, written from what the game's scripts call. They
// hold state only; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Rect textureRect;

        /// <summary>A sprite covering the whole texture.</summary>
        public static Sprite Create(string name, Texture2D texture)
        {
            var whole = new Rect(0, 0, texture.width, texture.height);
            return new Sprite { name = name, texture = texture, rect = whole, textureRect = whole };
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // This stub returns a new shader for any non-empty name; Unity returns null for a
            // shader it cannot find.
            return string.IsNullOrEmpty(name) ? null : new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader.name;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string CurrentState { get; private set; }

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
        /// <summary>
        /// This stub only records the state name; Unity's Animator also enters that state and runs
        /// its animation.
        /// </summary>
        public void Play(string stateName) => CurrentState = stateName;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T { name = typeof(T).Name };
        }
    }
}
