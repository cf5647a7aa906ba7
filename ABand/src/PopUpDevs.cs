/*
 * Shows a credits overlay in which four portrait sprites slide down from above the screen one
 * after another, each with its own text lines. Update drives each slide through a FloatDamper
 * whose target climbs at SPEED pixels per second up to that entry's final Y from Common. The next
 * entry starts only after the previous one passes MIDDLE_POS, and Draw uses the same test to
 * decide which entries to show. When the window state is Ending, all positions return to INIT_POS
 * so reopening replays the sequence. Back navigation resets the credits menu and returns to it.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Xna.Framework;

namespace ABand
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "MemberCanBePrivate.Local")]
    public class PopUpDevs : Menu
    {
        // Constants
        private const int COLOR_ALPHA = 40;
        /// <summary>
        /// Starting Y for every portrait, far above the visible area.
        /// </summary>
        private const float INIT_POS = -500.0f;
        /// <summary>
        /// Y an entry must pass before the next entry starts moving and before the next entry's
        /// text and sprite are drawn.
        /// </summary>
        private const float MIDDLE_POS = 100f;
        /// <summary>
        /// Rate, in pixels per second, at which each damper target moves down.
        /// </summary>
        private const float SPEED = 800.0f;

        // Attributes
        private readonly MenuCredits menuCredits;
        /// <summary>
        /// Initialised to the final positions from Common; the Y values are overwritten by the
        /// dampers while animating and reset to INIT_POS on Ending.
        /// </summary>
        private Vector2 posDev1 = Common.MC_DEV_ALEX;
        private Vector2 posDev2 = Common.MC_DEV_MIGUEL;
        private Vector2 posDev3 = Common.MC_DEV_ANDY;
        private Vector2 posDev4 = Common.MC_DEV_PABLO;
        /// <summary>
        /// One damper per entry, each starting at INIT_POS with a factor of 0.15 passed to
        /// FloatDamper.
        /// </summary>
        private readonly FloatDamper damper1;
        private readonly FloatDamper damper2;
        private readonly FloatDamper damper3;
        private readonly FloatDamper damper4;

        public PopUpDevs(Game1 game, MenuCredits menu)
            : base(game, COLOR_ALPHA)
        {
            menuCredits = menu;

            // Init dampers for animations
            damper1 = new FloatDamper(INIT_POS, 0.15f);
            damper2 = new FloatDamper(INIT_POS, 0.15f);
            damper3 = new FloatDamper(INIT_POS, 0.15f);
            damper4 = new FloatDamper(INIT_POS, 0.15f);
        }

        /// <summary>
        /// Update Animation
        /// </summary>
        public override void Update(GameTime gameTimeIn)
        {
            // Any window state other than Ending animates; Ending resets instead.
            if (windowState != eWindowState.Ending) // Animate
            {
                // Increment == Position
                float elap = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                // How far the damper target moves this frame, e.g. 800 × 0.016 s ≈ 12.8 px at 60
                // fps.
                float increment = SPEED * elap;

                // The slide sound is requested while the entry still sits exactly at INIT_POS,
                // before its damper has moved it.
                if (posDev1.Y == INIT_POS)
                {
                    var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    audioManager.PlayFX(eFXSound.Sliding);
                }
                // The target climbs by increment and is capped at the final Y; the damper then
                // moves CurrentValue toward it.
                damper1.targetValue = MoreMathHelper.ClampMax(damper1.targetValue + increment, Common.MC_DEV_ALEX.Y);
                damper1.Update(elap);
                // Within 0.2 of the final Y the position snaps to it, so the entry ends on the
                // exact value.
                posDev1.Y = damper1.CurrentValue > (Common.MC_DEV_ALEX.Y - 0.2f) ? Common.MC_DEV_ALEX.Y : damper1.CurrentValue;
                // The second entry starts only once the first is below MIDDLE_POS; the third and
                // fourth chain the same way.
                if (posDev1.Y > MIDDLE_POS)
                {
                    if (posDev2.Y == INIT_POS)
                    {
                        var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayFX(eFXSound.Sliding);
                    }
                    damper2.targetValue = MoreMathHelper.ClampMax(damper2.targetValue + increment, Common.MC_DEV_MIGUEL.Y);
                    damper2.Update(elap);
                    posDev2.Y = damper2.CurrentValue > (Common.MC_DEV_MIGUEL.Y - 0.2f) ? Common.MC_DEV_MIGUEL.Y : damper2.CurrentValue;
                }
                if (posDev2.Y > MIDDLE_POS)
                {
                    if (posDev3.Y == INIT_POS)
                    {
                        var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayFX(eFXSound.Sliding);
                    }
                    damper3.targetValue = MoreMathHelper.ClampMax(damper3.targetValue + increment, Common.MC_DEV_ANDY.Y);
                    damper3.Update(elap);
                    posDev3.Y = damper3.CurrentValue > (Common.MC_DEV_ANDY.Y - 0.2f) ? Common.MC_DEV_ANDY.Y : damper3.CurrentValue;
                }
                if (posDev3.Y > MIDDLE_POS)
                {
                    if (posDev4.Y == INIT_POS)
                    {
                        var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayFX(eFXSound.Sliding);
                    }
                    damper4.targetValue = MoreMathHelper.ClampMax(damper4.targetValue + increment, Common.MC_DEV_PABLO.Y);
                    damper4.Update(elap);
                    posDev4.Y = damper4.CurrentValue > (Common.MC_DEV_PABLO.Y - 0.2f) ? Common.MC_DEV_PABLO.Y : damper4.CurrentValue;
                }
            }
            else
            {
                // Positions and both damper values go back to INIT_POS so the next opening starts
                // from the top and the sound checks fire again.
                posDev1.Y = INIT_POS;
                posDev2.Y = INIT_POS;
                posDev3.Y = INIT_POS;
                posDev4.Y = INIT_POS;

                damper1.CurrentValue = damper1.targetValue = INIT_POS;
                damper2.CurrentValue = damper2.targetValue = INIT_POS;
                damper3.CurrentValue = damper3.targetValue = INIT_POS;
                damper4.CurrentValue = damper4.targetValue = INIT_POS;
            }
            // The base Menu update runs in both branches after the positions are set.
            base.Update(gameTimeIn);
        }

        /// <summary>
        /// Draw in screen
        /// </summary>
        public void Draw(bool isSelected)
        {
            // Nothing is drawn unless the caller marks this pop-up as selected.
            if (!isSelected)
                return;
            
            // Background sprite first, then the first entry's three text lines and portrait, which
            // are always drawn.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(2), Color.White);

            game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Programming, CommonText.MC_D_DEV1_1, 0f, Color.Black);
            game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Design, CommonText.MC_D_DEV1_2, 0f, Color.Black);
            game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Production, CommonText.MC_D_DEV1_3, 0f, Color.Black);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, posDev1, spriteSheet.GetSpritePosition(14), Color.White);

            // Each further entry appears under the same MIDDLE_POS test that starts its slide in
            // Update.
            if (posDev1.Y > MIDDLE_POS)
            {
                game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Art, CommonText.MC_D_DEV2_1, 0f, Color.Black);
                game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Design, CommonText.MC_D_DEV2_2, 0f, Color.Black);
                game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Production, CommonText.MC_D_DEV2_3, 0f, Color.Black);

                spriteBatch.Draw(spriteSheet.GetSingleTexture, posDev2, spriteSheet.GetSpritePosition(16), Color.White);
            }
            if (posDev2.Y > MIDDLE_POS)
            {
                game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Sound, CommonText.MC_D_DEV3_1, 0f, Color.Black);

                spriteBatch.Draw(spriteSheet.GetSingleTexture, posDev3, spriteSheet.GetSpritePosition(15), Color.White);
            }
            if (posDev3.Y > MIDDLE_POS)
            {
                game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MC_D_Loops, CommonText.MC_D_DEV4_1, 0f, Color.Black);

                spriteBatch.Draw(spriteSheet.GetSingleTexture, posDev4, spriteSheet.GetSpritePosition(17), Color.White);
            }
        }

        /// <summary>
        /// Get Previous Menu to assign ComposedGameMenu
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            // Resetting first makes the credits menu start from its opening position when
            // navigation returns to it.
            menuCredits.Reset(); // Set to Opening position
            return menuCredits;
        }

        /// <summary>
        /// Process Input Events Menu Credits
        /// </summary>
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTimeIn)
        {
            // The only input handled here is going back, through the inherited CheckPreviousMenu.
            return CheckPreviousMenu(inputManager);
        }
    }
}
