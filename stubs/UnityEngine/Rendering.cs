// Stand-in for the Unity engine, written from the game's calls: what shows on screen. Nothing is drawn;
// Play prints the texts, the sprites' names and the images shown.
namespace UnityEngine
{
    /// <summary>A blank placeholder for art: only its name.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class TrailRenderer : Component { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }
}
