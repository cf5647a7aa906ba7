/*
 * Fades a sprite or a line of text in and out by changing only the alpha of its color. The alpha
 * follows a sine-shaped transition between fadeMin and fadeMax, driven by total game time. Update
 * sets the alpha each frame and Draw or DrawText then render with it. Reset and InitRandom set the
 * alpha directly, but only until the next Update overwrites it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ABand;

namespace ABand
{
    class BlinkObj
    {
        #region Members

        private readonly int texIndex;
        private readonly float fadeSpeed;
        private readonly float fadeMin;
        private readonly Vector2 position = Vector2.Zero;
        private readonly string stringText = "";
        private readonly eAlignment alignment = eAlignment.Centre;

        private Color color = Color.White;
        /// <summary>
        /// The initial value of 255 is replaced by every constructor, since each one assigns
        /// fadeMax.
        /// </summary>
        private readonly float fadeMax = 255f;

        /// <summary>
        /// Length of one fade cycle, measured in seconds multiplied by fadeSpeed; Update wraps its
        /// phase into the range 0 to 666.
        /// </summary>
        private const float SIZE_PERIOD = 666;
        #endregion

        #region Constructors

        public BlinkObj(Vector2 positionIn, float fadeSpeedIn, float fadeMaxIn, float fadeMinIn, int textureIndex)
        {
            position = positionIn;
            fadeSpeed = fadeSpeedIn;
            fadeMax = fadeMaxIn;
            fadeMin = fadeMinIn;
            texIndex = textureIndex;
        }

        public BlinkObj(Vector2 positionIn, float fadeSpeedIn, int textureIndex)
        {
            position = positionIn;
            fadeSpeed = fadeSpeedIn;
            fadeMax = 255;
            fadeMin = 0f;
            texIndex = textureIndex;
        }

        public BlinkObj(Vector2 positionIn, float fadeSpeedIn, int textureIndex, Color colorIn)
        {
            position = positionIn;
            fadeSpeed = fadeSpeedIn;
            fadeMax = 255;
            fadeMin = 0f;
            texIndex = textureIndex;
            color = colorIn;
        }

        /// <summary>
        /// In this text-only variant texIndex stays 0 and color stays white, so Draw would use
        /// sprite index 0.
        /// </summary>
        public BlinkObj(Vector2 positionIn, float fadeSpeedIn, float fadeMaxIn, float fadeMinIn, string text, eAlignment align)
        {
            position = positionIn;
            fadeSpeed = fadeSpeedIn;
            fadeMax = fadeMaxIn;
            fadeMin = fadeMinIn;
            stringText = text;
            alignment = align;
        }

        #endregion  

        #region Methods

        public void InitRandom( )
        {
            // Starts the alpha at a random value between fadeMin and half of fadeMax, truncated to
            // a byte.
            color.A = (byte)(MoreMathHelper.GetRandomFloat( fadeMin, fadeMax/2));
        }

        #endregion

        #region Update
        public void Update(GameTime gameTime )
        {
            float time = (float)gameTime.TotalGameTime.TotalMilliseconds / 1000;
            
            // The phase depends only on total time, so objects with the same speed pulse in step.
            // For example, fadeSpeed 70 at 10 seconds gives 700 % 666 = 34.
            float sin = time * fadeSpeed % SIZE_PERIOD;

            color.A = (byte)(MoreMathHelper.SinTransition(sin, SIZE_PERIOD, fadeMin, fadeMax));
        }

        #endregion

        #region Draw
        public void Draw ( SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texIndex), color);
        }

        public void DrawText(Game1 game, SpriteBatch spriteBatch)
        {
            game.DrawString20(spriteBatch, alignment, stringText, position, 0, color);
        }

        /// <summary>
        /// Renders the given text instead of stringText, using the same position, alignment and
        /// current alpha.
        /// </summary>
        public void DrawText(Game1 game, string text, SpriteBatch spriteBatch)
        {
            game.DrawString20(spriteBatch, alignment, text, position, 0, color);
        }

        #endregion

        #region reset
        
        public void Reset ( )
        {
            // An alpha of 0 lasts only until the next Update recomputes it from game time.
            color.A = (byte)0;
        }

        #endregion
    }
}
