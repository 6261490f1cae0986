// Stand-in for the Unity engine, not the engine itself: materials, sprites, renderers and UI
// texts hold names and strings only; nothing is drawn.
namespace UnityEngine
{
    public class Material
    {
        public string name;

        public Material(string name) => this.name = name;
    }

    public class Sprite
    {
        public string name;

        public Sprite(string name) => this.name = name;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;

        public Material sharedMaterial
        {
            get => material;
            set => material = value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }

    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
        public UnityEngine.Color color;
    }
}
