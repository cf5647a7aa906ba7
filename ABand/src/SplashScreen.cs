namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using SpriteSheet;

    #endregion

    /// <summary>
    /// First screen: each logo of the splash sheet fades in, stays and fades out on black, the
    /// last one with the intro flames. A skips; then the front end takes over.
    /// </summary>
    class SplashScreen
    {
        #region Fields
        private const int NUM_LOGOS = 2;
        private const float FADE_TIME = 1000f;
        private const float SHOW_TIME = 2500f;
        private const float LOGO_TIME = FADE_TIME + SHOW_TIME + FADE_TIME;

        private static readonly Vector2 SCREEN_CENTRE = new Vector2( 640f, 360f );

        private readonly Game1 game;
        private SpriteBatch spriteBatch;
        private SpriteSheetObj spriteSheet;

        private int logoIndex;
        /// <summary>
        /// Milliseconds since the current logo started.
        /// </summary>
        private float logoTimer;
        private Color color = Color.White;
        private bool isDone;
        #endregion

        #region Methods
        public SplashScreen( Game1 game )
        {
            this.game = game;
        }

        public void LoadContent()
        {
            spriteBatch = new SpriteBatch( game.GraphicsDevice );
            spriteSheet = game.Content.Load<SpriteSheetObj>( Common.TEXTURES_SPLASH_DIRECTORY + "Splash" );
        }

        public void Update( GameTime gameTime )
        {
            if( isDone )
            {
                return;
            }

            IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService( typeof( IInputManagerInterface ) );
            if( inputManager.WasPressed( eInput.A ) )
            {
                EndSplash();
                return;
            }

            // The game's logo, shown last, comes with its flame sound and the intro particles.
            bool isGameLogo = logoIndex == NUM_LOGOS - 1;
            if( isGameLogo && logoTimer == 0f )
            {
                IAudioManagerService audio = (IAudioManagerService)game.Services.GetService( typeof( IAudioManagerService ) );
                audio.PlayFX( eFXSound.Flame );
            }

            logoTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if( isGameLogo && logoTimer < FADE_TIME + SHOW_TIME )
            {
                game.TriggerParticles( eParticleEffects.Intro, SCREEN_CENTRE );
            }

            // Alpha rises over FADE_TIME, holds for SHOW_TIME and falls over FADE_TIME.
            float alpha = 1f;
            if( logoTimer < FADE_TIME )
            {
                alpha = logoTimer / FADE_TIME;
            }
            else if( logoTimer > FADE_TIME + SHOW_TIME )
            {
                alpha = ( LOGO_TIME - logoTimer ) / FADE_TIME;
            }
            color.A = (byte)( MathHelper.Clamp( alpha, 0f, 1f ) * 255f );

            if( logoTimer >= LOGO_TIME )
            {
                logoTimer = 0f;
                logoIndex++;
                if( logoIndex == NUM_LOGOS )
                {
                    EndSplash();
                }
            }
        }

        public void Draw()
        {
            spriteBatch.Begin( SpriteSortMode.Deferred, BlendState.NonPremultiplied );
            spriteBatch.GraphicsDevice.Clear( Color.Black );

            if( !isDone )
            {
                Rectangle rec = spriteSheet.GetSpritePosition( logoIndex );
                Vector2 origin = new Vector2( rec.Width / 2f, rec.Height / 2f );
                spriteBatch.Draw( spriteSheet.GetSingleTexture, SCREEN_CENTRE, rec, color, 0f, origin, 1f, SpriteEffects.None, 1f );
            }

            spriteBatch.End();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// InitGame is left to the front end, which runs it once the player has pressed start.
        /// </summary>
        private void EndSplash()
        {
            isDone = true;
            IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService( typeof( IMenuManagerService ) );
            menuManager.ActivateMenu( eGameState.MenuFrontEnd, eTypeMenu.MenuFrontEnd );
        }
        #endregion
    }
}
