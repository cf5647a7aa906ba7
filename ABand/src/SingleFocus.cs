/*
 * Drives one swinging spotlight that turns on at random. While active, it swings between
 * -limitAngle and +limitAngle. It stays fully opaque until a random per-instance duration has
 * passed, then fades out and goes idle. Initialise must run first, because it sets the fade speed,
 * swing period and duration that Update relies on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// Class that controls and updates de lights of the stage in "State Selector"
    /// </summary>
    public class SingleFocus
    {
        private const byte MAX_OPACITY = byte.MaxValue;
        private const float MIN_DURATION = 3000f;
        private const float MAX_DURATION = 8000f;

        private Vector2 position = Vector2.Zero;
        private Vector2 origen = Vector2.Zero;
        private float scale = 1f;
        private Color color = Color.White;

        /// <summary>
        /// Alpha lost per second, from 1 to 1.5.
        /// </summary>
        private float fadeSpeed = 0f;
        /// <summary>
        /// Swing period in milliseconds, from 7000 to 9000.
        /// </summary>
        private float rotSpeed = 0f;
        private float rotation = 0f;
        private float limitAngle = 0f;
        private double endTime = 0d;
        private float duration = 0f;
        private bool isActive = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public SingleFocus()
        { }

        /// <summary>
        /// Drawn once per call: each call gives a new random fade speed, swing period and duration.
        /// </summary>
        public void Initialise(Vector2 positionIn, Vector2 origenIn, float scaleIn, float angle)
        {
            this.position = positionIn;
            this.origen = origenIn;
            this.scale = scaleIn;
            this.limitAngle = angle;
            this.color = Color.White;
            this.fadeSpeed = MoreMathHelper.GetRandomFloat(1f, 1.5f);
            this.rotSpeed = MoreMathHelper.GetRandomFloat(7000f, 9000f);
            this.duration = MoreMathHelper.GetRandomFloat(MIN_DURATION, MAX_DURATION);
        }

        public void Update(GameTime gameTime)
        {
            if (this.isActive)
            {
                float elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                // Phase within one swing period, mapped to an angle between -limitAngle and
                // +limitAngle.
                float rotationTime = (float)gameTime.TotalGameTime.TotalMilliseconds % this.rotSpeed;
                this.rotation = (float)MoreMathHelper.SinTransition(rotationTime, this.rotSpeed, -this.limitAngle, this.limitAngle);
                if (gameTime.TotalGameTime.TotalMilliseconds > this.endTime)
                {
                    // At about 1/60 s per frame the subtraction is roughly 0.025, and the byte
                    // cast truncates it. So alpha drops by one per frame, and a full fade takes
                    // about 255 frames.
                    this.color.A = (byte)MathHelper.Clamp(this.color.A - this.fadeSpeed * elapsedTime, 0f, 255f);
                    // The light goes idle once alpha reaches zero.
                    this.isActive = (this.color.A != 0);
                }
            }
            else if (MoreMathHelper.GetRandomTrue(100))
            {
                this.isActive = true;
                this.color.A = MAX_OPACITY;
                this.endTime = gameTime.TotalGameTime.TotalMilliseconds + this.duration;
            }
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, int textureIndex)
        {
            if(this.isActive)
            {
                // Rotated about origen and scaled, but only while active.
                spriteBatch.Draw(spriteSheet.GetSingleTexture, this.position, spriteSheet.GetSpritePosition(textureIndex), this.color, this.rotation, this.origen, this.scale, SpriteEffects.None, 0f);
            }
        }
    }
}
