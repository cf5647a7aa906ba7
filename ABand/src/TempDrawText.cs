/*
 * Shows one line of text for a fixed number of Update calls, fading it in during the first half of
 * that span and out during the second.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class TempDrawText
    {
        #region Fields

        readonly Game1 game;

        readonly int maxLive;
        int currentLive;

        string text = string.Empty;
        readonly Vector2 position = Vector2.Zero;

        readonly float fadeSpeed;
        Color color = Color.White;

        #endregion

        #region Init

        public TempDrawText(Game1 game, int maxLive, Vector2 position, float fadeSpeed)
        {
            this.game = game;
            this.maxLive = maxLive;
            this.position = position;
            this.fadeSpeed = fadeSpeed;
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Life drops by one per call while alpha moves by elapsed seconds times fadeSpeed. With
        /// maxLive 60, the calls that leave life at 59 to 31 fade in and those that leave it at 30
        /// to 0 fade out. On reaching 0, alpha is set back to 255, which Draw never shows. The byte
        /// cast drops fractions, so a step below 1 leaves alpha unchanged.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            var elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            if (currentLive > 0)
            {
                currentLive--;
                if (currentLive > maxLive / 2)
                {
                    color.A = (byte)MathHelper.Clamp(color.A + (elapsed * fadeSpeed), 0, 255);
                }
                else
                {
                    color.A = (byte)MathHelper.Clamp(color.A - (elapsed * fadeSpeed), 0, 255);
                    if (currentLive <= 0)
                    {
                        currentLive = 0;
                        color.A = 255;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (currentLive > 0)
            {
                game.DrawString14(spriteBatch, eAlignment.Centre, text, position, 0, color);
            }
        }

        #endregion

        #region Methods

        public void ActivateObject(string textIn)
        {
            text = textIn;
            currentLive = maxLive;
            color.A = 0;
        }

        /// <summary>
        /// Changes the remaining life of visible text only; a value at or below maxLive / 2 moves
        /// it straight into fading out.
        /// </summary>
        public void SetLifeIfAlive(int live)
        {
            if (currentLive > 0)
            {
                currentLive = live;
            }
        }
        
        #endregion
    }
}
