/*
 * Animates a pair of mirrored swinging spotlights. They can flash a brighter layer, hold it at
 * full opacity for a set time and then fade it out. SetOn or SetOnWithParticles starts a flash,
 * and Update or UpdateParticle, run each frame, advances the shared sway and the fade. Draw always
 * renders the focus sprites, and renders the flash sprites on top only while a flash is active.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    public class FocusBig
    {
        public void Initialise(Vector2 position1, Vector2 position2, float angle, Color colorF)
        {
            posLight1 = position1;
            posLight2 = position2;
            limitAngle = angle;
            color = Color.White;
            colorFocus = colorF;
            // Each instance picks its own fade rate in [0.4, 0.8) alpha per millisecond; at 0.6, a
            // full 255 alpha fades out in about 425 ms.
            fadeSpeed = MoreMathHelper.GetRandomFloat(0.4f, 0.8f);
        }

        public void SetOn(GameTime gameTime)
        {
            isActive = true;
            // Alpha goes back to full on every switch-on, so a flash caught mid-fade restarts
            // instead of continuing from its current opacity.
            color.A = MAX_OPACITY;
            endTime = gameTime.TotalGameTime.TotalMilliseconds + DURATION;
        }

        public void SetOn(GameTime gameTime, float duration, Color colorIn)
        {
            isActive = true;
            color = colorIn;
            color.A = MAX_OPACITY;
            endTime = gameTime.TotalGameTime.TotalMilliseconds + duration;
        }

        public void SetOnWithParticles(GameTime gameTime, float duration)
        {
            // GetRandomTrue(3000) holds for 2999 of 10000 draws, so about three flashes in ten arm
            // the sparkle timer; the rest keep whatever count is left.
            if (MoreMathHelper.GetRandomTrue(3000))
            {
                particleTimer = TIMER;
            }
            isActive = true;
            color.A = MAX_OPACITY;
            endTime = gameTime.TotalGameTime.TotalMilliseconds + duration;
        }

        public void Update(GameTime gameTime)
        {
            // With bounds -limitAngle and limitAngle, SinTransition reduces to
            // limitAngle*sin(2πt/7000): the angle is 0 at t = 0 and reaches the full limit at t =
            // 1750.
            var t = (float) gameTime.TotalGameTime.TotalMilliseconds%ROT_PERIOD;
            rotation = (float) MoreMathHelper.SinTransition(t, ROT_PERIOD, -limitAngle, limitAngle);

            if (isActive && gameTime.TotalGameTime.TotalMilliseconds > endTime)
            {
                // The fade starts only after endTime and is clamped at zero before the byte cast;
                // one 16.7 ms frame at fadeSpeed 0.6 takes alpha from 255 to 245.
                color.A = (byte) MoreMathHelper.ClampMin(color.A - (float) gameTime.ElapsedGameTime.TotalMilliseconds*
                                                         fadeSpeed, 0);

                if (color.A == 0)
                {
                    // Alpha is refilled so the colour is ready for the next flash, and any
                    // remaining sparkle count is dropped.
                    isActive = false;
                    color.A = MAX_OPACITY;
                    particleTimer = 0;
                }
            }
        }

        /// <summary>
        /// Gives the same sway and fade as Update, plus sparkles; calling both in one frame would
        /// advance the fade twice.
        /// </summary>
        public void UpdateParticle(GameTime gameTime, Game1 game, bool generate)
        {
            var t = (float) gameTime.TotalGameTime.TotalMilliseconds%ROT_PERIOD;
            rotation = (float) MoreMathHelper.SinTransition(t, ROT_PERIOD, -limitAngle, limitAngle);

            // While the timer is armed, each call fires one LightSparkles burst at the second
            // light, so 80 calls with generate set use up a full timer.
            if (generate && particleTimer > 0)
            {
                game.TriggerParticles(eParticleEffects.LightSparkles, posLight2);
                particleTimer--;
            }

            if (isActive && gameTime.TotalGameTime.TotalMilliseconds > endTime)
            {
                color.A = (byte) MoreMathHelper.ClampMin(color.A - (float) gameTime.ElapsedGameTime.TotalMilliseconds*
                                                         fadeSpeed, 0);

                if (color.A == 0)
                {
                    isActive = false;
                    color.A = MAX_OPACITY;
                    particleTimer = 0;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, int textFocus, int textLight)
        {
            //  Draw Focus light
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                posLight1,
                spriteSheet.GetSpritePosition(textFocus),
                colorFocus,
                rotation,
                Common.ST_FOCUS_B_LIGHT_ORIG,
                1,
                SpriteEffects.None,
                0);

            // The negated angle makes the second light swing as the mirror image of the first.
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                posLight2,
                spriteSheet.GetSpritePosition(textFocus),
                colorFocus,
                -rotation,
                Common.ST_FOCUS_B_LIGHT_ORIG,
                1,
                SpriteEffects.None,
                0);

            if (isActive == false)
            {
                return;
            }

            //  Draw exploding light
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                posLight1,
                spriteSheet.GetSpritePosition(textLight),
                color,
                rotation,
                Common.ST_FOCUS_B_LIGHT_ORIG,
                1,
                SpriteEffects.None,
                0);

            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                posLight2,
                spriteSheet.GetSpritePosition(textLight),
                color,
                -rotation,
                Common.ST_FOCUS_B_LIGHT_ORIG,
                1,
                SpriteEffects.None,
                0);
        }

        public void Reset()
        {
            // endTime is assigned 0 first, and its float cast then feeds every other field in the
            // chain.
            fadeSpeed = posLight1.X = posLight1.Y = posLight2.X = posLight2.Y = rotation =
                limitAngle = (float) (endTime = 0.0);
            particleTimer = 0;
            color = Color.White;
            isActive = false;
        }

        private const byte MAX_OPACITY = 0xFF;
        private const float DURATION = 500f;
        private const float ROT_PERIOD = 7000f;
        private const int TIMER = 80;

        private Color color = Color.White;
        private Color colorFocus = Color.White;

        private float fadeSpeed = 0f;

        private Vector2 posLight1;
        private Vector2 posLight2;
        private float rotation;
        private float limitAngle;
        private double endTime;
        private int particleTimer;
        private bool isActive;
    }
}
