/*
 * Runs the free-play drumming screen. Initialise sets up the stage, starts the intro cover and the
 * sounds, and enables pausing. Update then moves from the Intro state to UserTurn once the base
 * intro time has passed. In UserTurn each frame feeds drum hits to the stage, runs the metronome
 * and alternates two hint texts. Draw layers the stage, platform, drums, metronome panel and,
 * during the intro, the fading cover inside one sprite batch, then runs drum post-processing after
 * the batch ends.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    internal class GameSolo : GamePlayManager
    {
        //constant
        private const float FADE_SPEED = 60f;

        //objects
        private readonly Metronome metronome;
        private readonly Stage stage;
        private readonly TempDrawableObj metroText;
        private readonly TempDrawableObj backText;
        /// <summary>
        /// True while metroText is the hint on show, so UserTurn knows which text to start when the
        /// current one ends.
        /// </summary>
        private bool metroTextOn = true;

        public GameSolo(Game1 game, Drums drums)
            : base(game, drums)
        {
            this.metronome = new Metronome(game);
            this.stage = new Stage(game);
            // These hint texts fade at this class's own speed; the intro cover uses the base class
            // constant.
            this.metroText = new TempDrawableObj(Common.J_METRO, FADE_SPEED, 35);
            this.backText = new TempDrawableObj(Common.J_METRO_BACK, FADE_SPEED, 58);
        }

        public override void LoadContent()
        {
            spriteSheet = game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\Solo\\Solo");

            stage.LoadContent();

            base.LoadContent();

            this.metroText.Initialise(0, 0.6f, new Vector2(30, 30), Color.White);
            this.backText.Initialise(0, 0.5f, new Vector2(21, 20), Color.White);
        }

        public void Initialise(GameTime gameTime)
        {
            stage.Initialise(gameTime, 19);
            stage.SmallFocusRandom(gameTime);
            stage.BigFocusAllOn(gameTime, Color.White);

            // Sets a 5500 ms intro from the current total game time. Init also makes the cover
            // fully opaque and calls StopFXLoop before the sounds below are started.
            Init((float)gameTime.TotalGameTime.TotalMilliseconds, 5500f);

            //change audio strand
            IAudioManagerService audioManagerService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManagerService.SetPlaylistState(ePlaylistState.Stop);
            audioManagerService.PlayFX(eFXSound.StartGig);
            audioManagerService.PlayFX(eFXSound.AmbianceJam);

            //pause
            IMenuManagerService menuManagerService =
                 (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuManagerService.SetPauseAble(true);

            //stop metronone
            this.metronome.Reset();

            this.metroText.ResetObject();
            this.backText.ResetObject();
        }

        public override eInstruments Update(GameTime gameTime)
        {
            switch (state)
            {
                case eGameplayState.Intro:
                    // The state changes on the frame UpdateIntro reports the deadline; the cover
                    // keeps its alpha from that point.
                    state = UpdateIntro(gameTime) ? eGameplayState.UserTurn : eGameplayState.Intro;

                    // The stage is told when the cover alpha has dropped below 50, that is, when
                    // the scene is nearly visible.
                    stage.UpdateIntro(gameTime, (bgColor.A < 50));
                    // The drums still update during the intro, but their result is dropped and
                    // None is returned.
                    base.Update(gameTime);

                    // Repeated on every intro frame, so the user turn starts with the metronome
                    // hint fading in and metroTextOn true.
                    this.metroText.ActivateObjectFadeIn();
                    this.metroTextOn = true;

                    return eInstruments.None;

                case eGameplayState.UserTurn:
                    metronome.Update(gameTime);

                    eInstruments result = base.Update(gameTime);
                    stage.Update(gameTime, result);

                    this.metroText.UpdateFadeIn(gameTime);
                    this.backText.UpdateFadeIn(gameTime);

                    // The two hints take turns: when the metronome hint ends the back hint starts,
                    // and when that one ends the metronome hint starts again.
                    if (!metroText.IsActive() && metroTextOn)
                    {
                        this.backText.ActivateObjectFadeIn();
                        this.metroTextOn = false;
                    }

                    else if (!backText.IsActive() && !metroTextOn)
                    {
                        this.metroText.ActivateObjectFadeIn();
                        this.metroTextOn = true;
                    }

                    // The crowd cheer can only play on a frame where a drum was hit, and then only
                    // if the random check passes.
                    if (result != eInstruments.None &&
                        MoreMathHelper.GetRandomTrue(2500))
                    {
                        IAudioManagerService audioManagerService =
                            (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.CrowdGood);
                    }

                    return result;
            }

            // Any state other than Intro or UserTurn reports no instrument.
            return eInstruments.None;
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Clear runs on the device at once, while Deferred sprites are drawn only at End, so
            // the clear comes before every sprite in this batch.
            spriteBatch.GraphicsDevice.Clear(Color.White);

            stage.DrawBackground(spriteBatch, spriteSheet);
            stage.DrawLights(spriteBatch, spriteSheet);

            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                Common.J_PLATFORM_CENTRE, spriteSheet.GetSpritePosition(13), Color.White);

            base.Draw();

            // Under Deferred sorting sprites are layered in call order, so each later call covers
            // the ones before it.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_METRO_BOX,
                spriteSheet.GetSpritePosition(57), Color.White, 0f, Vector2.Zero, 1f,
                SpriteEffects.FlipHorizontally, 1f);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_METRO_SPLASH,
                spriteSheet.GetSpritePosition(55), Color.Black);

            // The label is green when the metronome is on and red when it is off; the hint sprite
            // below switches between 35 and 36 the same way.
            game.DrawString14(spriteBatch, eAlignment.Right,
                Strings.Common_Metronome, CommonText.J_METRO_STRING, 0,
                metronome.IsActive() ? Common.M_COLOR_GREEN : Common.M_COLOR_RED);

            this.metroText.Draw(spriteBatch, spriteSheet,
                metronome.IsActive() ? 35 : 36);

            this.backText.Draw(spriteBatch, spriteSheet);

            // The BPM readout and the D-pad decrement and increment hints are shown only while the
            // metronome is active.
            if (metronome.IsActive())
            {
                spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_NEXT_BOX_LEFT,
                    spriteSheet.GetSpritePosition(57), Color.White, 0, Vector2.Zero, 1f,
                    SpriteEffects.FlipHorizontally, 1f);

                spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_NEXT_BOX_RIGHT,
                    spriteSheet.GetSpritePosition(57), Color.White);

                spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_DPAD_SPLASH,
                    spriteSheet.GetSpritePosition(56), Color.Black);

                spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_DPAD,
                    spriteSheet.GetSpritePosition(54), Color.White);

                game.DrawString14(spriteBatch, eAlignment.Centre,
                    this.metronome.GetBpmFromDelay() + " bpm", CommonText.J_METRO_SPEED, 0, Common.M_COLOR_LIGHTGRAY);

                game.DrawString14(spriteBatch, eAlignment.Right,
                    Strings.J_Decrement_BPM, CommonText.J_PREVIOUS_LOOP, 0, Common.M_COLOR_LIGHTGRAY);
                game.DrawString14(spriteBatch, eAlignment.Left,
                    Strings.J_Increment_BPM, CommonText.J_NEXT_LOOP, 0, Common.M_COLOR_LIGHTGRAY);
            }

            // Drawn last so the fading cover lies over everything else during the intro.
            if (state == eGameplayState.Intro)
            {
                DrawIntro(spriteBatch, spriteSheet, 37);
            }

            spriteBatch.End();

            // Called after End so the post-processing runs outside this sprite batch.
            DrawPostProcessing();
        }
    }
}
