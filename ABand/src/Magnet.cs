/*
 * Draws a sprite whose top layer flickers. Init picks a random flicker cycle length and Update
 * derives the top layer's alpha from the game clock on that cycle. Update also stops the music
 * playlist every time it runs. Draw puts an opaque base frame under the flickering frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class Magnet
    {
        private readonly Vector2 position;
        private readonly int texIndex;

        private Color color = Color.White;
        /// <summary>
        /// Bounds of the flicker cycle in milliseconds, so each magnet repeats every 1.2 to 4
        /// seconds.
        /// </summary>
        private const float MIN_PERIOD = 1200.0f;
        private const float MAX_PERIOD = 4000.0f;
        private float period;

        public Magnet(Vector2 pos, int index)
        {
            position = pos;
            texIndex = index;
        }

        /// <summary>
        /// Sets magnet color as well as a randomize time for the flicker effect.
        /// </summary>
        public void Init()
        {
            // Update overwrites this random alpha from the clock, so it only holds until the first
            // update.
            color.A = (byte) MoreMathHelper.GetRandomInteger(255);
            period = MoreMathHelper.GetRandomFloat(MIN_PERIOD, MAX_PERIOD);
        }

        public void Update(Game1 game, GameTime gameTime)
        {
            // Update flicker
            float currentTime = (float)gameTime.TotalGameTime.TotalMilliseconds % period;
            // The clock is folded into one cycle first. For example, with a period of 2000 and a
            // total time of 4500 ms, the transition is fed 500.
            color.A = (byte) MoreMathHelper.SinTransition(currentTime, period, 0, 255);

            // Stop music
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.SetPlaylistState(ePlaylistState.Stop);
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texIndex), Color.White);
            // Sprite frames come in pairs: texIndex is the base and texIndex + 1 is the overlay.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texIndex + 1), color);
        }
    }
}
