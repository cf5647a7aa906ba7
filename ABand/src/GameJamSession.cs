/*
 * Runs the Jam Session gameplay on top of GamePlayManager. An intro phase plays first, then a
 * free-play user turn where each drum hit reported by the base Update lights the stage and can set
 * off a crowd sound. InitJam must run after LoadContent and before Update, since it resets the
 * stage, the base timing through Init, the playlist and both fading texts. During the user turn
 * the Back input toggles the metronome, which is passed to the audio service every frame and also
 * picks the metronome sprite and label colour in Draw. Two fading texts take turns: when one stops
 * being active, the other starts.
 */
namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using SpriteSheet;

    #endregion


    #region GameJamSession Namespaces

    /// <summary>
    /// Class for the gameplay in Jam Session.
    /// </summary>
    internal class GameJamSession : GamePlayManager
    {
        #region GameJamSession Fields

        // General variables
        private const float FADE_SPEED = 60.0f;         // Speed of Metronome text
        /// <summary>
        /// Loaded in LoadContent, reset in InitJam, advanced in Update and drawn in two passes
        /// (background before the players, lights after them) in Draw.
        /// </summary>
        private readonly Stage stage;           // The Game Drawable Background

        // Temp Drawable Objects
        private readonly TempDrawableObj metroText;
        /// <summary>
        /// Alternates with metroText in the user turn; only one of the two is started at a time.
        /// </summary>
        private readonly TempDrawableObj backText;
        /// <summary>
        /// True while metroText is the text currently fading in, so Update knows which text to
        /// start once the current one is inactive.
        /// </summary>
        private bool metroTextOn = true;

        // Booleans
        private bool metro = true;      // If song plays metronome
        /// <summary>
        /// Cached from the audio service in InitJam; when false, Draw shows the previous/next loop
        /// prompts once the intro is over.
        /// </summary>
        private bool uniList = true;    // Is the song list for the loops/rhythms the only one

        #endregion


        #region GameJamSession Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="drums"></param>
        public GameJamSession(Game1 game, Drums drums)
            : base(game, drums)
        {
            // The stage is built here but gets no content until LoadContent and is not initialised
            // until InitJam.
            this.stage = new Stage(game);
            this.metroText = new TempDrawableObj(Common.J_METRO, FADE_SPEED, 54);
            // Both texts share FADE_SPEED; Draw passes 54 or 55 explicitly for metroText, while
            // backText is drawn without one.
            this.backText = new TempDrawableObj(Common.J_METRO_BACK, FADE_SPEED, 60);
        }

        /// <summary>
        /// Called when the GameComponent needs to load resources.
        /// </summary>
        public override void LoadContent()
        {
            // Every sprite index used in Draw refers to this sheet, so it must be loaded before
            // the first Draw.
            this.spriteSheet = this.game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\Jam\\Jam");
            this.stage.LoadContent();
            base.LoadContent();
            this.metroText.Initialise(0.0f, 0.6f, new Vector2(30.0f, 30.0f), Color.White);
            this.backText.Initialise(0.0f, 0.5f, new Vector2(21.0f, 20.0f), Color.White);
        }
        
        /// <summary>
        /// Inits the stagge and the playback
        /// </summary>
        /// <param name="gameTime">Game's Time</param>
        public void InitJam(GameTime gameTime)
        {
            // Resets the stage lights against the current game time so their animations start with
            // this session.
            this.stage.Initialise(gameTime, 19);
            this.stage.SmallFocusRandom(gameTime);
            this.stage.BigFocusAllOn(gameTime, Color.White);

            // Sets up the internal data for our notes
            this.Init((float)gameTime.TotalGameTime.TotalMilliseconds, Common.J_INTRO_DURATION);

            // Preparing the song
            IAudioManagerService audioManager = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
            // The playlist is stopped here so no song runs until Update leaves the intro and calls
            // PlayJamSong.
            audioManager.SetPlaylistState(ePlaylistState.Stop);
            audioManager.PlayFX(eFXSound.StartGig);
            audioManager.PlayFX(eFXSound.AmbianceJam);
            // Queried once per session; Draw reads the cached value every frame instead of asking
            // the service.
            this.uniList = audioManager.HasPlayListOneSong();

            // Allowing the menu to pause
            IMenuManagerService menu = (IMenuManagerService)this.game.Services.GetService(typeof(IMenuManagerService));
            // Pausing is turned on for the session through the menu service.
            menu.SetPauseAble(true);

            // Text for Metronome
            this.metroText.ResetObject();
            // Both texts return to their start state and the metronome is switched back on, so a
            // new session does not inherit the previous session's toggle.
            this.backText.ResetObject();
            this.metro = true;
        }

        /// <summary>
        /// Updates the gameplay
        /// </summary>
        /// <param name="gameTime">Game's Time</param>
        public override eInstruments Update(GameTime gameTime)
        {
            // The audio service is fetched every frame because both the intro and the user turn
            // use it.
            IAudioManagerService audioManager = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
            switch (this.state)
            {
                case eGameplayState.Intro:
                    // UpdateIntro returns true once the intro is done; on that frame the song
                    // starts, the state moves to UserTurn and metroText begins fading in first.
                    if (this.UpdateIntro(gameTime))
                    {
                        audioManager.PlayJamSong();
                        this.state = eGameplayState.UserTurn;
                        this.metroText.ActivateObjectFadeIn();
                        this.metroTextOn = true;
                    }
                    // The second argument is true only while the intro colour's alpha is below 50.
                    this.stage.UpdateIntro(gameTime, this.bgColor.A < 50);
                    base.Update(gameTime);
                    // The base Update still runs during the intro, but no instrument is reported
                    // to the caller.
                    return eInstruments.None;
                case eGameplayState.UserTurn:
                    IInputManagerInterface input = (IInputManagerInterface)this.game.Services.GetService(typeof(IInputManagerInterface));
                    // Each single press of Back flips the metronome; holding it does not toggle
                    // again.
                    if (input.WasPressed(eInput.Back))
                    {
                        this.metro = !this.metro;
                    }

                    // The metronome flag is sent every frame, so a toggle takes effect on the same
                    // frame it is pressed.
                    audioManager.UpdateJam(gameTime, this.metro);
                    // The base class returns the instrument hit this frame, or None; the stage
                    // reacts to it either way.
                    eInstruments instrument = base.Update(gameTime);
                    this.stage.Update(gameTime, instrument);
                    
                    // Updating the metronome text
                    this.metroText.UpdateFadeIn(gameTime);
                    this.backText.UpdateFadeIn(gameTime);
                    // Example: metroText goes inactive with metroTextOn true, so backText starts
                    // and the flag becomes false; when backText goes inactive, metroText starts
                    // again and the flag returns to true.
                    if (!this.metroText.IsActive() && this.metroTextOn)
                    {
                        this.backText.ActivateObjectFadeIn();
                        this.metroTextOn = false;
                    }
                    else if (!this.backText.IsActive() && !this.metroTextOn)
                    {
                        this.metroText.ActivateObjectFadeIn();
                        this.metroTextOn = true;
                    }
                    // Only a frame with a hit can trigger the crowd sound, and then only when the
                    // random check passes.
                    if (instrument != eInstruments.None && MoreMathHelper.GetRandomTrue(2500))
                    {
                        audioManager.PlayFX(eFXSound.CrowdGood);
                    }
                    // The hit instrument is handed back to the caller.
                    return instrument;
                default:
                    // Any other state updates nothing and reports no hit.
                    return eInstruments.None;
            }
        }

        /// <summary>
        /// Draws the jam stage background and gameplay.
        /// </summary>
        public override void Draw()
        {
            // The batch is deferred, so sprites appear in call order: background, platforms,
            // players, optional heads, lights, base gameplay, HUD, then intro or loop prompts.
            this.spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Drawing Background
            this.spriteBatch.GraphicsDevice.Clear(Color.White);
            // The stage background comes first so every later sprite draws over it.
            this.stage.DrawBackground(this.spriteBatch, this.spriteSheet);
            // Platform
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_PLATFORM_CENTRE, this.spriteSheet.GetSpritePosition(13), Color.White);
            // Both side platforms reuse the centre platform sprite at 0.4 scale.
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_PLATFORM_LEFT, this.spriteSheet.GetSpritePosition(13), Color.White, 0.0f, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_PLATFORM_RIGHT, this.spriteSheet.GetSpritePosition(13), Color.White, 0.0f, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
            // Guys
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_GUY_LEFT, this.spriteSheet.GetSpritePosition(35), Color.White);
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_GUY_RIGHT, this.spriteSheet.GetSpritePosition(36), Color.White);
            // Cow/Pig head easter egg
            IProfileService profile = (IProfileService)this.game.Services.GetService(typeof(IProfileService));
            // The two heads are drawn only when the profile reports the easter egg unlocked.
            if (profile.GetEasterEgg())
            {
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_HEAD_COW, this.spriteSheet.GetSpritePosition(71), Color.White);
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_HEAD_PIG, this.spriteSheet.GetSpritePosition(72), Color.White);
            }

            // Lights and banner
            this.stage.DrawLights(this.spriteBatch, this.spriteSheet);
            
            // Base gameplay is drawn after the stage lights and before the metronome HUD, so the
            // HUD stays on top of it.
            base.Draw();

            // Metronome button
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_METRO_BOX, this.spriteSheet.GetSpritePosition(59), Color.White, 0.0000f, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 1f);
            // Draw Metronome Splash
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_METRO_SPLASH, this.spriteSheet.GetSpritePosition(57), Color.Black);
            // The label is green while the metronome is on and red while it is off.
            this.game.DrawString14(this.spriteBatch, eAlignment.Right, Strings.Common_Metronome, CommonText.J_METRO_STRING, 0.0f,
                this.metro ? Common.M_COLOR_GREEN : Common.M_COLOR_RED);
            // metroText draws sprite 54 with the metronome on and 55 with it off.
            this.metroText.Draw(this.spriteBatch, this.spriteSheet, this.metro ? 54 : 55);
            this.backText.Draw(this.spriteBatch, this.spriteSheet);

            // Current Loop
            IAudioManagerService audioManager = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
            // The loop name sprite is 61 plus the current loop ID; for example, loop ID 2 draws
            // sprite 63.
            this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_LOOP_NAME, this.spriteSheet.GetSpritePosition(61 + audioManager.GetCurrentJamLoopID()), Color.White);

            // Drawing Intro
            if (this.state == eGameplayState.Intro)
            {
                // During the intro the intro overlay is drawn instead of the loop prompts.
                this.DrawIntro(this.spriteBatch, this.spriteSheet, 37);
            }
            else if (!this.uniList)
            {
                // The previous/next loop prompts appear only after the intro and only when the
                // playlist has more than one song.
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_NEXT_BOX_LEFT, this.spriteSheet.GetSpritePosition(59), Color.White, 0.0000f, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 1f);
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_NEXT_BOX_RIGHT, this.spriteSheet.GetSpritePosition(59), Color.White);
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_DPAD_SPLASH, this.spriteSheet.GetSpritePosition(58), Color.Black);
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.J_DPAD, this.spriteSheet.GetSpritePosition(56), Color.White);
                this.game.DrawString14(this.spriteBatch, eAlignment.Right, Strings.J_PreviousLoop, CommonText.J_PREVIOUS_LOOP, 0.0f, Common.M_COLOR_LIGHTGRAY);
                this.game.DrawString14(this.spriteBatch, eAlignment.Left, Strings.J_NextLoop, CommonText.J_NEXT_LOOP, 0.0f, Common.M_COLOR_LIGHTGRAY);
            }

            spriteBatch.End();
            // Post-processing runs after the batch is ended, on top of everything drawn above.
            this.DrawPostProcessing();
        }

        #endregion
    }

    #endregion
}
