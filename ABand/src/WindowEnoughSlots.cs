/*
 * Shows a fixed three-line notice over the shared message window and closes it on A or B. The
 * caller keeps drawing it and calling ProcessInput while windowActive stays true. Both buttons
 * clear the flag and play the same enter sound, so there is no separate cancel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using SpriteSheet;

namespace ABand
{
    public class WindowEnoughSlots : WindowMessage
    {
        public WindowEnoughSlots(Game1 game)
            : base(game, (int)eenSSprite.WindowEnoughSlots, (int)eenSSprite.WindowBlank, Common.MSN_POPUP_TRIAL)
        {
        }

        /// <summary>
        /// Draws the base frame first so the three text lines land on top; needs LoadContent to
        /// have set the sprite batch.
        /// </summary>
        public override void Draw(SpriteSheetObj spriteSheet)
        {
            base.Draw(spriteSheet);

            game.DrawString16(spriteBatch, eAlignment.Left, Strings.MRS_R_EnoughSlots1, CommonText.MRS_ENOUGH_SLOTS1,
                0, Common.M_COLOR_GRAY);
            game.DrawString16(spriteBatch, eAlignment.Left, Strings.MRS_R_EnoughSlots2, CommonText.MRS_ENOUGH_SLOTS2,
                0, Common.M_COLOR_GRAY);
            game.DrawString16(spriteBatch, eAlignment.Left, Strings.MRS_R_EnoughSlots3, CommonText.MRS_ENOUGH_SLOTS3,
                0, Common.M_COLOR_GRAY);
        }

        public void ProcessInput(ref bool windowActive)
        {
            IInputManagerInterface input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            if (input.WasPressed(eInput.A) || input.WasPressed(eInput.B))
            {
                windowActive = false;
                audio.PlayMenuEnter();
            }
        }
    }
}
