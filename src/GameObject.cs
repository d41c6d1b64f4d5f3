using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hurdle_Turtle_LP1
{
    /// <summary>
    /// A sprite placed on screen: a screen, overlay, obstacle or shell. It is drawn with
    /// center as its origin, so position is where its centre stands.
    /// </summary>
    class GameObject
    {
        public Texture2D sprite;
        public Vector2 position;
        public float rotation;
        public Vector2 center;
        public bool alive;

        public GameObject(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            position = Vector2.Zero;
            rotation = 0.0f;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
            alive = false;
        }
    }
}
