/*
 * Scrolls one sprite upward as two copies stacked TEX_HEIGHT apart, so the strip looks endless.
 * SetSpeed restarts both copies at the top and sets the rate, Update moves both by the elapsed
 * time and wraps them, and Draw renders both at the shared X.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    class ArcadeMetronome
    {
        /// <summary>
        /// Spacing between the two copies; wrapping relies on it matching the drawn sprite height
        /// for a seamless loop.
        /// </summary>
        private const float TEX_HEIGHT = 703.332f;
        private Vector2 position = Vector2.Zero;
        private float positionY_0 = 0;
        private float positionY_1 = 0;
        private float speed;
        private readonly Color color = new Color(255, 255, 255, 230);

        public ArcadeMetronome()
        {
            positionY_0 = 0;
            positionY_1 = TEX_HEIGHT;
            position.X = 206;
        }

        public void Update(GameTime gameTime)
        {
            // speed is in pixels per second: 16 ms at speed 300 moves 4.8 px.
            float movedPos = speed * (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            positionY_0 -= movedPos;
            // Once a copy is fully above the top it jumps down two heights, below the other copy:
            // -704 becomes 702.664.
            if (positionY_0 <= -TEX_HEIGHT) positionY_0 += 2 * TEX_HEIGHT;
            positionY_1 -= movedPos;
            if (positionY_1 <= -TEX_HEIGHT) positionY_1 += 2 * TEX_HEIGHT;
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int textureIndex)
        {
            position.Y = positionY_0;
            spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(textureIndex), color);

            position.Y = positionY_1;
            spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(textureIndex), color);
        }

        /// <summary>
        /// Restarts both copies in their stacked layout whenever the speed changes.
        /// </summary>
        public void SetSpeed(float speedIn)
        {
            positionY_0 = 0;
            positionY_1 = TEX_HEIGHT;
            speed = speedIn;
        }
    }
}
