/*
 * Animates a pair of mirrored sprites (sprite 7) that slide left from X 1280 to a stop point, bob
 * vertically in opposite directions and fade out once stopped. Add queues indices, and
 * CheckIfReset sends the sprites back to the start only when the index it is given is at the head
 * of that queue and the slide has finished.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    class Fire
    {
        private const float SPEED = 6000f;

        private const float FADE_SPEED = 40f;

        private Vector2 firePosition = new Vector2(1280f, 310f);
        private Vector2 firePosition2 = new Vector2(1280f, 300f);
        private Color color = Color.White;

        private static readonly Vector2 LIMITS_1 = new Vector2(290f, 310f);
        private static readonly Vector2 LIMITS_2 = new Vector2(270f, 300f);

        readonly List<int> firstElements;

        public Fire()
        {
            this.firstElements = new List<int>();
        }

        public void Update(bool go, GameTime gameTime, float speed)
        {
            float timeStep = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            // Phase within a 6000-unit cycle of total game time, which drives the vertical bob.
            float aux = (float)gameTime.TotalGameTime.TotalMilliseconds % SPEED;

            this.firePosition.X = go ? MoreMathHelper.ClampMin(this.firePosition.X - timeStep * speed, Common.S_C_MOVE_0.X) : 1280f;


            float tempY = this.firePosition.Y;
            this.firePosition.Y = (float)MoreMathHelper.SinTransition(aux, SPEED, LIMITS_1.X, LIMITS_1.Y);
            // The second sprite moves by the negative of the first sprite's Y change, clamped to
            // 270..300; for example, if the first goes from 300 to 302, the second drops by 2.
            this.firePosition2.Y = MathHelper.Clamp(this.firePosition2.Y + (tempY - this.firePosition.Y), LIMITS_2.X, LIMITS_2.Y);

            this.firePosition2.X = this.firePosition.X;
            // Fades only at the stop point; the byte cast truncates, so at 60 fps a 0.64 step
            // still removes a full unit of alpha per frame.
            this.color.A = this.firePosition2.X == Common.S_C_MOVE_0.X ? (byte)MoreMathHelper.ClampMin(this.color.A - timeStep * FADE_SPEED, 0f) : this.color.A;
        }

        public void CheckIfReset(int index)
        {
            if (this.firstElements.Count > 0 && this.firstElements[0] == index && this.firePosition.X == Common.S_C_MOVE_0.X)
            {
                this.firePosition.X = 1280f;
                this.firstElements.RemoveAt(0);
                this.color.A = (byte)255;
            }
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, this.firePosition2, spriteSheet.GetSpritePosition(7), this.color, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, this.firePosition, spriteSheet.GetSpritePosition(7), this.color);
        }

        public void Add(int index)
        {
            firstElements.Add(index);
        }

        public void Clear()
        {
            firstElements.Clear();
            firePosition.X = 1280f;
            firePosition2.X = 1280f;
            color.A = (byte)255;
        }
    }
}
