/*
 * Holds the stage scenery: a screen, an audience, and small and big focus lights, and passes each
 * game mode's init, update and draw calls on to them. Arcade, arcade rehearsal, normal play and
 * intro each use their own update method, and the two initialisers differ only in how the screen
 * starts. Each init or update stores the latest GameTime, which the draw methods hand to the
 * audience. Every draw method paints in a fixed order, so later sprites cover earlier ones and
 * reordering changes what is visible.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;
using ContentBeat;

namespace ABand
{
    public class Stage
    {
        private readonly Game1 game; 
        private readonly Screen screen;
        private readonly Audience audience = new Audience();
        private readonly FocusSmallCollection smallFocus = new FocusSmallCollection();
        private readonly FocusBigCollection bigFocus;
        /// <summary>
        /// Null until an Initialise or Update call stores one; DrawArcade and DrawBackground pass
        /// it to audience.Draw.
        /// </summary>
        private GameTime gameTime;

        public Stage(Game1 gameIn)
        {
            game = gameIn;
            screen = new Screen(gameIn);
            bigFocus = new FocusBigCollection(gameIn);
        }

        public void LoadContent()
        {
            screen.LoadContent();    
        }

        /// <summary>
        /// Same as Initialise except the screen starts in arcade layout rather than random colour.
        /// </summary>
        public void InitialiseArcade(GameTime gameTimeIn, int audienceIndex)
        {
            gameTime = gameTimeIn;
            screen.InitArcade();
            audience.Initialize(audienceIndex);
            smallFocus.Reset();
            bigFocus.InitFocus();
        }

        public void Initialise(GameTime gameTimeIn, int audienceIndex)
        {
            gameTime = gameTimeIn;
            screen.InitRandom();
            audience.Initialize(audienceIndex);
            smallFocus.Reset();
            bigFocus.InitFocus();
        }
        
        /// <summary>
        /// Arcade update moves the screen and both focus sets; the audience is not updated here.
        /// </summary>
        public void UpdateArcade(GameTime gameTimeIn)
        {
            gameTime = gameTimeIn;
            screen.UpdateArcade(gameTime);
            smallFocus.Update(gameTime);
            bigFocus.Update(gameTime);
        }

        /// <summary>
        /// Rehearsal leaves the screen untouched and only animates the focus lights.
        /// </summary>
        public void UpdateArcadeRehearsal(GameTime gameTimeIn)
        {
            gameTime = gameTimeIn;
            smallFocus.Update(gameTime);
            bigFocus.Update(gameTime);
        }
        
        /// <summary>
        /// After the normal update, a played instrument points the big focus at it in the same
        /// frame; None leaves the lights as they are.
        /// </summary>
        public void Update(GameTime gameTimeIn, eInstruments instrument)
        {
            gameTime = gameTimeIn;
            screen.UpdateRandomColor(gameTime, instrument);
            smallFocus.Update(gameTime);
            bigFocus.Update(gameTime);

            if (instrument != eInstruments.None)
                BigFocusOn(gameTime, instrument);
        }

        /// <summary>
        /// Intro uses the big focus's particle update, and particles are generated only when
        /// generateParticles is true.
        /// </summary>
        public void UpdateIntro(GameTime gameTimeIn, bool generateParticles)
        {
            gameTime = gameTimeIn;
            screen.UpdateRandomColor(gameTime, eInstruments.None);
            smallFocus.Update(gameTime);
            bigFocus.UpdateParticle(gameTime, generateParticles);
        }

        public void SmallFocusRandom(GameTime gameTimeIn)
        {
            smallFocus.ActivateRandomFocus(gameTimeIn);
        }

        public void SmallFocusOn(GameTime gameTimeIn)
        {
            smallFocus.FocusOn(gameTimeIn);
        }

        public void SmallFocusOff()
        {
            smallFocus.FocusOff();
        }

        /// <summary>
        /// Public overload for a BeatElement; the private one below is fed the instrument from
        /// Update.
        /// </summary>
        public void BigFocusOn(GameTime gameTimeIn, BeatElement beat)
        {
            bigFocus.FocusOn(gameTimeIn, beat);
        }

        private void BigFocusOn(GameTime gameTimeIn, eInstruments instrument)
        {
            bigFocus.FocusOn(gameTimeIn, instrument);
        }

        public void BigFocusWhiteOn()
        {
            bigFocus.FocusWhiteOn();
        }

        /// <summary>
        /// Plays the lights-on sound on every call, then lights all big focuses in the given
        /// colour.
        /// </summary>
        public void BigFocusAllOn(GameTime gameTimeIn, Color color)
        {
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.PlayFX(eFXSound.LightsOn);
            bigFocus.AllFocusOn(gameTimeIn, color);
        }

        /// <summary>
        /// Draws layer 1 of the big focus on its own, apart from the other draw passes.
        /// </summary>
        public void DrawFocus(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            bigFocus.Draw(spriteBatch, spriteSheet, 1);
        }

        /// <summary>
        /// ActivateArcadeTile reports through ref whether all tiles are now lit, which triggers a
        /// white all-lights flash; the result is the screen's own return value.
        /// </summary>
        public bool ActivateTile(GameTime gameTimeIn)
        {
            bool allLit = false;
            bool hasTile = screen.ActivateArcadeTile(ref allLit);

            if (allLit)
                BigFocusAllOn(gameTimeIn, Color.White);

            return hasTile;
        }

        /// <summary>
        /// Back to front: the arcade screen for bandIndex, the full-screen sprite 10, screen light,
        /// audience, gridlines, small focus layer 0, then speakers on top.
        /// </summary>
        public void DrawArcade(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int bandIndex)
        {
            screen.DrawArcade(spriteBatch, bandIndex);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(10),
                Color.White);

            screen.DrawLight(spriteBatch, false);

            audience.Draw(spriteBatch, spriteSheet, gameTime);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_GRIDLINES_LEFT, spriteSheet.GetSpritePosition(16),
                Color.White);

            // The right side reuses the left sprite flipped horizontally, with no rotation, origin
            // zero, scale 1 and depth 0.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_GRIDLINES_RIGHT, spriteSheet.GetSpritePosition(16),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            smallFocus.Draw(spriteBatch, spriteSheet, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_LEFT_0, spriteSheet.GetSpritePosition(13),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_LEFT_1, spriteSheet.GetSpritePosition(12),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_RIGHT_0, spriteSheet.GetSpritePosition(13),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_RIGHT_1, spriteSheet.GetSpritePosition(12),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_LEFT, spriteSheet.GetSpritePosition(14),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_1, spriteSheet.GetSpritePosition(14),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_2, spriteSheet.GetSpritePosition(14),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
        }

        /// <summary>
        /// Same layering as DrawArcade but with no audience and with DrawLight passed true.
        /// </summary>
        public void DrawArcadeRehearsal(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            screen.DrawArcadeRehearsal(spriteBatch);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(10),
                Color.White);

            screen.DrawLight(spriteBatch, true);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_GRIDLINES_LEFT, spriteSheet.GetSpritePosition(16),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_GRIDLINES_RIGHT, spriteSheet.GetSpritePosition(16),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            smallFocus.Draw(spriteBatch, spriteSheet, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_LEFT_0, spriteSheet.GetSpritePosition(13),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_LEFT_1, spriteSheet.GetSpritePosition(12),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_RIGHT_0, spriteSheet.GetSpritePosition(13),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_RIGHT_1, spriteSheet.GetSpritePosition(12),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_LEFT, spriteSheet.GetSpritePosition(14),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_1, spriteSheet.GetSpritePosition(14),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_2, spriteSheet.GetSpritePosition(14),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
        }

        /// <summary>
        /// Normal-play backdrop: the random-colour screen, full-screen sprite 12, audience,
        /// gridlines from sprite 18, and full-screen sprite 11 over all of it.
        /// </summary>
        public void DrawBackground(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            screen.DrawRandomColor(spriteBatch);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(12),
                Color.White);

            audience.Draw(spriteBatch, spriteSheet, gameTime);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_GRIDLINES_LEFT, spriteSheet.GetSpritePosition(18),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_GRIDLINES_RIGHT, spriteSheet.GetSpritePosition(18),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(11),
                Color.White);
        }

        /// <summary>
        /// Front pass meant to follow DrawBackground: small focus layer 2, speakers using sprites
        /// 15, 14 and 16, and big focus layer 3 drawn last, above everything else.
        /// </summary>
        public void DrawLights(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            smallFocus.Draw(spriteBatch, spriteSheet, 2);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_LEFT_0, spriteSheet.GetSpritePosition(15),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_LEFT_1, spriteSheet.GetSpritePosition(14),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_RIGHT_0, spriteSheet.GetSpritePosition(15),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);
            
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_RIGHT_1, spriteSheet.GetSpritePosition(14),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_LEFT, spriteSheet.GetSpritePosition(16),
                Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_1, spriteSheet.GetSpritePosition(16),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.J_SPEAKER_TOP_2, spriteSheet.GetSpritePosition(16),
                Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0);

            bigFocus.Draw(spriteBatch, spriteSheet, 3);
        }
    }
}
