/*
 * Holds one screen tile's position and colour and animates it for the modes Screen drives. In
 * arcade mode a tile starts Inactive, and SetActive makes it Active with alpha 0. SetBlink starts
 * a fade that bounces alpha between 255 and 0 until it has reached 0 ten times, then the tile ends
 * Active. In random mode the colour steps through a fixed cycle (blue, green, yellow-green,
 * yellow, orange, orange-red, red, purple, back to blue), while canvas mode blends straight toward
 * a given colour. Draw tints the shared tile sprite with the current colour.
 */
namespace ABand
{
    #region Using Directives

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    #endregion

    /// <summary>
    /// Big tile
    /// </summary>
    public class Tile
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pos">Screen position</param>
        public Tile(Vector2 pos)
        {
            this.position = pos;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the Tile for Arcade mode.
        /// </summary>
        public void InitArcade()
        {
            // Restores the arcade starting state; sign true means alpha rises on the next blink
            // step.
            this.currentColor = Color.White;
            this.sign = true;
            this.speed = TILE_SPEED;
            this.blinkTimes = 0;
            this.state = eState.Inactive;
        }

        /// <summary>
        /// Initializes the Tile for Random mode.
        /// </summary>
        /// <param name="init">Initial color</param>
        /// <param name="value">Interpolate value</param>
        public void InitRandomColor(Color init, float value)
        {
            // The destination is derived from init through the fixed colour cycle. value is the
            // starting phase, which is how Screen's patterns offset tiles from one another.
            this.speed = TILE_SPEED2;
            this.initColor = init;
            this.destColor = this.GetDestColor();
            this.interpValue = value;
        }

        /// <summary>
        /// Updates the object in Arcade mode.
        /// </summary>
        /// <param name="gameTime">Game time</param>
        public void UpdateArcade(GameTime gameTime)
        {
            // Seconds since the last frame; alpha moves by speed / 2, which is 250 per second.
            // Example at 60 frames per second: about 4.17 per frame, and the byte cast truncates,
            // so 255 drops to 250.
            float secs = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0);

            switch (this.state)
            {
                // Only Blink animates; Active and Inactive tiles keep their colour.
                case eState.Blink:
                    if (this.sign == true)
                    {
                        this.currentColor.A = (byte)MoreMathHelper.ClampMax(
                            this.currentColor.A + secs * this.speed / 2.0f,
                            MAX_ALPHA);

                        // Turns downward once the clamp holds alpha at exactly 255.
                        this.sign = this.currentColor.A != MAX_ALPHA;
                    }
                    else
                    {
                        this.currentColor.A = (byte)MoreMathHelper.ClampMin(
                            this.currentColor.A - secs * this.speed / 2.0f,
                            MIN_ALPHA);

                        // Each fall to 0 counts one blink. After the tenth, the tile stops as
                        // Active at alpha 0, the same alpha SetActive gives.
                        if (this.currentColor.A == MIN_ALPHA)
                        {
                            this.sign = true;
                            this.blinkTimes++;

                            this.state = (this.blinkTimes == MAX_BLINKS) ? 
                                eState.Active : 
                                eState.Blink;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Updates the object in Random mode.
        /// </summary>
        /// <param name="gameTime">Game time</param>
        public void UpdateRandomColor(GameTime gameTime)
        {
            // The colour is taken from the phase before it advances, so each frame shows the
            // previous frame's phase.
            this.currentColor = Color.Lerp(this.initColor, this.destColor, this.interpValue);

            if (this.interpValue < 1.0f)
            {
                // The phase rises by 0.6 per second, so one colour step lasts about 1.7 seconds.
                this.interpValue += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * this.speed;
            }
            else
            {
                // At the end of a step, the target becomes the new start and the next colour in
                // the cycle becomes the target.
                this.interpValue = 0.0f;
                this.initColor = this.destColor;
                this.destColor = this.GetDestColor();
            }
        }

        /// <summary>
        /// Updates the object in Canvas mode.
        /// </summary>
        /// <param name="color">Color</param>
        /// <param name="interp">Interpolate value</param>
        public void UpdateCanvasColor(Color color, float interp)
        {
            // An interp of 1 replaces the colour outright, while smaller values keep part of the
            // previous colour, so repeated splashes layer on each other.
            this.currentColor = Color.Lerp(this.currentColor, color, interp);
        }

        /// <summary>
        /// Draws the object.
        /// </summary>
        /// <param name="spriteBatch">Sprite batch</param>
        /// <param name="spriteSheet">Sprite sheet</param>
        public void Draw(
            SpriteBatch spriteBatch, 
            SpriteSheet.SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, 
                this.position, 
                spriteSheet.GetSpritePosition((int)SpriteIndex.ScreenTile),
                this.currentColor);
        }

        /// <summary>
        /// Activates tile.
        /// </summary>
        /// <returns>Activation result</returns>
        public bool SetActive()
        {
            // Succeeds only for an Inactive tile; Screen relies on a false return to retry with
            // another tile.
            if (this.state == eState.Inactive)
            {
                this.state = eState.Active;
                this.currentColor.A = ALPHA_ACTIVE;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets tile to blink mode.
        /// </summary>
        public void SetBlink()
        {
            // Starts at full alpha heading down, so the first blink is a fade out.
            this.state = eState.Blink;
            this.currentColor.A = MAX_ALPHA;
            this.sign = false;
        }

        #region Private Methods

        /// <summary>
        /// Gets the next color of the tile given the current color.
        /// </summary>
        /// <returns>Next color</returns>
        private Color GetDestColor()
        {
            // Colours outside the cycle, such as white, lead to white, which then stays white.
            if (this.initColor == Color.Blue)
            {
                return Color.Green;
            }

            if (this.initColor == Color.Green)
            {
                return Color.YellowGreen;
            }

            if (this.initColor == Color.YellowGreen)
            {
                return Color.Yellow;
            }

            if (this.initColor == Color.Yellow)
            {
                return Color.Orange;
            }

            if (this.initColor == Color.Orange)
            {
                return Color.OrangeRed;
            }

            if (this.initColor == Color.OrangeRed)
            {
                return Color.Red;
            }

            if (this.initColor == Color.Red)
            {
                return Color.Purple;
            }

            if (this.initColor == Color.Purple)
            {
                return Color.Blue;
            }

            return Color.White;
        }

        #endregion

        #endregion

        #region Fields

        private const int MAX_BLINKS = 10;
        /// <summary>
        /// TILE_SPEED is alpha units per second for blinking and is halved when applied;
        /// TILE_SPEED2 is phase per second in random mode.
        /// </summary>
        private const float TILE_SPEED = 500.0f;
        private const float TILE_SPEED2 = 0.6f;
        private const byte MAX_ALPHA = 255;
        private const byte MIN_ALPHA = 0;
        private const byte ALPHA_ACTIVE = 0;

        private enum eState
        {
            Active = 0,
            Inactive = 1,
            Blink = 2
        }

        private eState state = eState.Inactive;

        private Color initColor = Color.White;
        private Color currentColor = Color.White;
        private Color destColor = Color.White;

        private float speed;
        private readonly Vector2 position;
        /// <summary>
        /// True while the blink alpha is rising and false while it is falling.
        /// </summary>
        private bool sign = true;
        private float interpValue;

        private int blinkTimes;

        #endregion
    }
}
