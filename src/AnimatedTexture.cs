/*
 * Plays a horizontal strip of equal-width frames. Load takes the texture, frame count and rate;
 * UpdateFrame moves the frame index on by elapsed seconds; DrawFrame cuts that frame out of the
 * sheet and draws it. Load must come first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Hurdle_Turtle_LP1
{
    /// <summary>
    /// A sheet of frames side by side, played at a frame rate.
    /// </summary>
    class AnimatedTexture
    {
        Texture2D sheet;
        int frameCount;
        float timePerFrame;
        int frame;
        float totalElapsed;
        Vector2 origin;
        float rotation;
        float scale;
        float depth;

        public Vector2 Position;

        public AnimatedTexture(Vector2 origin, float rotation, float scale, float depth)
        {
            this.origin = origin;
            this.rotation = rotation;
            this.scale = scale;
            this.depth = depth;
        }

        public void Load(ContentManager content, string asset, int frameCount, int framesPerSec)
        {
            sheet = content.Load<Texture2D>(asset);
            this.frameCount = frameCount;
            timePerFrame = 1f / framesPerSec;
            frame = 0;
            totalElapsed = 0;
        }

        public void UpdateFrame(float elapsed)
        {
            totalElapsed += elapsed;
            // The leftover time is kept: at 10 frames per second (0.1 s each), an update of 0.25 s
            // steps two frames and carries 0.05 s.
            while (totalElapsed >= timePerFrame)
            {
                frame = (frame + 1) % frameCount;
                totalElapsed -= timePerFrame;
            }
        }

        /// <summary>
        /// Draws the current frame. The invincible look is see-through.
        /// </summary>
        public void DrawFrame(SpriteBatch batch, Vector2 screenPos, bool invincible)
        {
            // Integer width per frame: a 256 px sheet of 4 frames gives 64, so frame 2 is read
            // from x 128.
            int frameWidth = sheet.Width / frameCount;
            Rectangle source = new Rectangle(frameWidth * frame, 0, frameWidth, sheet.Height);
            Color tint = invincible ? Color.White * 0.5f : Color.White;
            batch.Draw(sheet, screenPos, source, tint, rotation, origin, scale, SpriteEffects.None, depth);
        }
    }
}
