using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    /// <summary>
    /// Object that can be drawn temporary with color change
    /// </summary>
    internal class TempColorObj : TempDrawableObj
    {
        #region Fields
        // Maximum life of the color cycle
        private readonly float maxLive;

        // Remaining life of the color cycle
        private float currentLive;

        // Reactivate time for temporal objects
        private readonly float reactivate;

        // Initial color of the cycle
        private Color initialColor = Color.White;

        // Final color of the cycle
        private Color finalColor = Color.White;

        // Start time of the cycle (milliseconds)
        private float initTime = 0f;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the object
        /// </summary>
        /// <param name="maxLive">Maximum life of the color cycle</param>
        /// <param name="speed">Speed of the object fading</param>
        /// <param name="position">Initial position of the object (center point)</param>
        /// <param name="textureIndex">Index of the texture in the texture list</param>
        /// <param name="reactivate">Time to reactivate the object</param>
        public TempColorObj(int maxLive, float speed, Vector2 position, int textureIndex, float reactivate)
            : base(position, speed, textureIndex)
        {
            // maxLive is the divisor in DurationProgress, so it must not be 0; with 0 the progress
            // becomes NaN.
            this.maxLive = maxLive;
            this.reactivate = reactivate;
            // Draw always calls the full overload, so scale and origin need values even if
            // Initialise never sets them.
            scale = 1f;
            origin = Vector2.Zero;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialise the color states
        /// </summary>
        /// <param name="initial">Initial color</param>
        /// <param name="final">Final color</param>
        public void Initialise(Color initial, Color final)
        {
            initialColor = initial;
            finalColor = final;
        }

        /// <summary>
        /// Initialise the color states
        /// </summary>
        /// <param name="initial">Initial color</param>
        /// <param name="final">Final color</param>
        /// <param name="gameTime">Gametime with the start time</param>
        public void Initialise(Color initial, Color final, GameTime gameTime)
        {
            initialColor = initial;
            finalColor = final;
            // initTime uses total game time in milliseconds, the same unit that reactivate is
            // compared with in Update.
            initTime = (float)gameTime.TotalGameTime.TotalMilliseconds;
        }

        /// <summary>
        /// Initialise the color and scale states
        /// </summary>
        /// <param name="initial">Initial color</param>
        /// <param name="final">Final color</param>
        /// <param name="gameTime">Gametime with the start time</param>
        /// <param name="newScale">New scale for the object</param>
        /// <param name="newOrigin">New origin for the object</param>
        public void Initialise(Color initial, Color final, GameTime gameTime, float newScale, Vector2 newOrigin)
        {
            initialColor = initial;
            finalColor = final;
            initTime = (float)gameTime.TotalGameTime.TotalMilliseconds;
            origin = newOrigin;
            scale = newScale;
        }

        /// <summary>
        /// Update the state of the object
        /// </summary>
        /// <param name="gameTime">Game Time since last update</param>
        public override void Update(GameTime gameTime)
        {
            float timeMs = (float)gameTime.TotalGameTime.TotalMilliseconds;
            float elapsedS = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            // The colour, including its alpha, is fully replaced by the lerp each frame, so the
            // fading of the base class does not apply. Progress 0 gives initialColor and 1 gives
            // finalColor.
            color = Color.Lerp(initialColor, finalColor, DurationProgress());
            // currentLive goes down by fadeSpeed per second; it can drop below 0 for one frame,
            // and then it is set to exactly 0 on the next update.
            currentLive = currentLive > 0 ? currentLive - (fadeSpeed * elapsedS) : 0;

            // Restarts the cycle only after currentLive is exactly 0 and at least reactivate ms
            // have passed since initTime. Because initTime stays fixed, after the first wait every
            // later cycle restarts at once.
            if (currentLive == 0 && timeMs > initTime + reactivate)
            {
                currentLive = maxLive;
            }
        }

        /// <summary>
        /// Draw the object
        /// </summary>
        /// <param name="spriteBatch">Spritebatch to draw</param>
        /// <param name="spriteSheet">The spritesheet with the texture</param>
        public override void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            // Draws whether or not alpha is 0, unlike the base class, so the colour cycle alone
            // controls how visible the object is.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texIndex), color, 0f, origin, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Get the progression of the color cycle
        /// </summary>
        /// <returns>Progression</returns>
        private float DurationProgress()
        {
            // For example, maxLive 100 and currentLive 25 gives 0.75. A fresh cycle gives 0, and
            // currentLive at 0 gives 1.
            return ((maxLive - currentLive) / maxLive);
        }
        #endregion
    }
}
