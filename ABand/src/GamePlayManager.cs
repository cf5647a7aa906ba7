/*
 * Base for gameplay screens. It holds the drum kit, a full-screen intro cover whose alpha fades
 * out and back in, and pause-time bookkeeping. A subclass calls Init to start the intro, then
 * calls UpdateIntro each frame until it returns true, and forwards drum input through Update. The
 * draw methods pass the drum kit the sprite sheet that the subclass loads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    internal class GamePlayManager
    {
        //constant
        private const float FADE_SPEED = 150f;

        //objects
        protected readonly Game1 game;
        protected readonly Drums drums;
        protected SpriteBatch spriteBatch;
        protected SpriteSheetObj spriteSheet;
        protected eGameplayState state;
        protected double introStart;
        protected double pauseTime;
        protected double pauseOffset;
        /// <summary>
        /// This color's alpha is the cover's opacity, shared by UpdateIntro, UpdateOut and
        /// DrawIntro.
        /// </summary>
        protected Color bgColor = Common.M_COLOR_BACKGROUND;
        private readonly Rectangle recBg = new Rectangle(0, 0, 1280, 720);

        protected GamePlayManager(Game1 game, Drums drums)
        {
            this.game = game;
            this.drums = drums;
        }

        public virtual void LoadContent()
        {
            spriteBatch = new SpriteBatch(game.GraphicsDevice);
        }

        protected void Init(float time, float duration)
        {
            // Absolute time in milliseconds at which the intro ends; Init(10000, 5500) ends it
            // once total game time passes 15500.
            introStart = time + duration;
            state = eGameplayState.Intro;
            bgColor.A = 255;

            //change audio strand
            IAudioManagerService audioManagerService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManagerService.StopFXLoop();
        }

        public virtual eInstruments Update(GameTime gameTime)
        {
            return drums.UpdateWithDrumFeedBack(gameTime);
        }

        protected bool UpdateIntro(GameTime gameTime)
        {
            // At 150 alpha per second a 16.67 ms frame subtracts 2.5, and the byte cast truncates,
            // so 255 becomes 252, then 249, three per frame.
            bgColor.A = (byte)(MoreMathHelper.ClampMin(bgColor.A -
                (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000d) * FADE_SPEED, 0));

            return gameTime.TotalGameTime.TotalMilliseconds > introStart;
        }

        protected bool UpdateOut(GameTime gameTime)
        {
            bgColor.A = (byte)(MoreMathHelper.ClampMax(bgColor.A +
                (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000d) * FADE_SPEED, 255));

            // The fade is done once the cover is fully opaque again; each 2.5 rise truncates to
            // about 2 per frame.
            return bgColor.A == 255;
        }

        public virtual void Draw()
        {
            drums.Draw(spriteSheet, spriteBatch);
        }

        protected void Draw(eDrumkitType drum, Color color, int textOffset)
        {
            drums.Draw(spriteSheet, spriteBatch, drum, color, textOffset);
        }

        protected void DrawIntro(SpriteBatch spriteBatchIn, SpriteSheetObj spriteSheetIn, int textIndex)
        {
            // Stretches the chosen sprite over the 1280x720 rectangle, tinted by bgColor so it
            // follows the fade.
            spriteBatchIn.Draw(spriteSheetIn.GetSingleTexture, recBg, spriteSheetIn.GetSpritePosition(textIndex), bgColor);
        }

		protected void DrawPostProcessing()
		{
			drums.DrawPostprocessing();
		}

        public void SetTimePause(GameTime gameTime)
        {
            pauseTime = gameTime.TotalGameTime.TotalMilliseconds;
        }

        public void SetPauseOffset(GameTime gameTime)
        {
            // Adds up over several pauses: pausing at 10000 ms and resuming at 13000 ms adds 3000.
            // SetTimePause must run first for each pause.
            pauseOffset += gameTime.TotalGameTime.TotalMilliseconds - pauseTime;
        }
    }
}
