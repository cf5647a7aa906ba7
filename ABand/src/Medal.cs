/*
 * Animates one medal icon in a list and draws it over a frame sprite. The medal grows in from a
 * small scale, then either pulses while selected or idles with random sparkle playback. Update
 * advances the size and state each tick and caches the GameTime that Draw later hands to the
 * sparkle animation, so Update should run before Draw. SetMedalState and ResetMedal move the medal
 * between states and restore its scale, colour and draw anchor. The medal type shown is read from
 * the profile service at draw time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class Medal
    {
        #region Constants
        /// <summary>
        /// Pulse period in milliseconds while selected; the size swings between MIN_SIZE and
        /// MAX_SIZE once per period.
        /// </summary>
        private const float SIZE_PERIOD = 900.0f;
        /// <summary>
        /// Growth rate in scale units per second during Starting: going from INIT_SIZE 0.2 to 1
        /// takes 0.8 / 1.4, about 0.57 s.
        /// </summary>
        private const float SIZE_SPEED = 1.4f;
        private const float INIT_SIZE = 0.2f;
        private const float MIN_SIZE = 0.8f;
        private const float MAX_SIZE = 1.3f;
        #endregion

        #region Fields
        private readonly Game1 game;

        private eMedalState state = eMedalState.Starting;

        // Medal draw attributes
        private Vector2 position = Vector2.Zero;               // Vector2 position
        private Color color = Color.White;                     // Color medal
        private float size = INIT_SIZE;                        // Size origina 1, 0.2 Starting, max 1.3
        private Vector2 drawOrigin = Vector2.Zero;             // Origin Medal to Draw
        private Vector2 drawPos = Vector2.Zero;                // Position Medal to Draw

        private readonly AnimHelper goldMedal;
        /// <summary>
        /// Set by Update and read by Draw for the sparkle playback; it stays null until the first
        /// Update.
        /// </summary>
        private GameTime gameTime;
        #endregion

        #region Contructor

        public Medal(Game1 game, Vector2 position)
        {
            this.game = game;
            this.position = position;
            
            drawOrigin = Common.MST_A_MEDALS_ORIG;
            // drawPos is the position offset by the origin, so at scale 1 the sprite sits at
            // position and scaling happens around drawOrigin.
            drawPos.X = this.position.X + Common.MST_A_MEDALS_ORIG.X;
            drawPos.Y = this.position.Y + Common.MST_A_MEDALS_ORIG.Y;
            goldMedal = new AnimHelper(51, 4);
        }
        #endregion

        public void Update(GameTime gameTimeIn)
        {
            gameTime = gameTimeIn;

            switch (state)
            {
                case eMedalState.Selected:
                    // Start pulse animation when is selected
                    float myTime = (float)gameTime.TotalGameTime.TotalMilliseconds % SIZE_PERIOD;
                    // Total game time modulo the period gives the phase, e.g. 2,000 ms becomes 200
                    // ms into the 900 ms cycle.
                    size = (float)MoreMathHelper.SinTransition(myTime, SIZE_PERIOD, MIN_SIZE, MAX_SIZE);
                    break;
                case eMedalState.Starting: // Calculate increment. Size must be 1 after init
                    float elap = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    // ClampMax caps the result at exactly 1f, which is what lets the equality test
                    // below fire; at 60 fps each frame adds about 0.023.
                    size = MoreMathHelper.ClampMax(size + (elap * SIZE_SPEED), 1f);
                    if (size == 1f)
                    {
                        // Once fully grown the medal drops to NotSelected, which also forces size
                        // to 1, and the sparkle animation is placed at the medal position.
                        SetMedalState(eMedalState.NotSelected);
                        goldMedal.InitPosition(position, 8);
                    }
                    break;
                // NotSelected and Disable: occasionally starts the sparkle animation, with the
                // chance decided by GetRandomTrue(40).
                default:
                    if (MoreMathHelper.GetRandomTrue(40))
                    {
                        goldMedal.Activate(gameTimeIn);
                    }
                    break;
            }
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, bool songLocked, int medalIndex, int offset)
        {
            // Each list step moves the drawing up by MST_A_LIST_SEP per offset; the frame and the
            // medal share this shift.
            var framePosition = new Vector2(position.X, position.Y - (Common.MST_A_LIST_SEP * offset));
            spriteBatch.Draw(spriteSheet.GetSingleTexture, framePosition, spriteSheet.GetSpritePosition(19), Color.White);
            
            var finalPosition = new Vector2(drawPos.X, drawPos.Y - (Common.MST_A_LIST_SEP * offset));
            // The earned medal value is read from the profile on every draw, so profile changes
            // show up on the next frame.
            var reward = ((IProfileService)game.Services.GetService(typeof(IProfileService))).GetMedal(medalIndex);

            // A locked song always shows sprite 55 in white; otherwise the sprite index is 15 plus
            // the medal value, the state colour applies, and the sprite is scaled by size around
            // drawOrigin.
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                             finalPosition,
                             spriteSheet.GetSpritePosition(songLocked ? 55 : 15 + reward),
                             songLocked ? Color.White : color,
                             0f, drawOrigin, size, SpriteEffects.None, 1f);

            // Sparkles play only for a selected medal whose value is 3, and they are positioned on
            // the frame rather than on the medal anchor.
            if (state == eMedalState.Selected && reward == 3)
            {
                goldMedal.SetPosition(framePosition);
                goldMedal.DrawActivePlayback(spriteBatch, spriteSheet, gameTime);
            }
        }

        /// <summary>
        /// Change the state of the Medal
        /// </summary>
        public void SetMedalState(eMedalState newState)
        {
            state = newState;
            // Any state change snaps the scale to 1, ending a pulse or a grow-in.
            size = 1f;

            switch (state)
            {
                case eMedalState.Selected:
                    // Selected restores the anchor from the medal position; NotSelected and
                    // Disable only change the tint, and other states keep the current colour.
                    drawOrigin = Common.MST_A_MEDALS_ORIG;
                    drawPos.X = position.X + Common.MST_A_MEDALS_ORIG.X;
                    drawPos.Y = position.Y + Common.MST_A_MEDALS_ORIG.Y;
                    break;
                case eMedalState.NotSelected:
                    color = Color.White;
                    break;
                case eMedalState.Disable:
                    color = Common.M_COLOR_BLACK_BUTTO;
                    break;
            }
        }

        /// <summary>
        /// Reset the Medal Scale
        /// </summary>
        public void ResetMedal()
        {
            // Returns the medal to Starting at INIT_SIZE so the next Update replays the grow-in.
            size = INIT_SIZE;
            color = Color.White;
            state = eMedalState.Starting;
            drawOrigin = Common.MST_A_MEDALS_ORIG;
            drawPos.X = position.X + Common.MST_A_MEDALS_ORIG.X;
            drawPos.Y = position.Y + Common.MST_A_MEDALS_ORIG.Y;
        }
    }
}
