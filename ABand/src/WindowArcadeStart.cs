/*
 * Shows the arcade start pop-up: a two-entry menu (gig at index 0, rehearsal at index 1) over the
 * shared message window, with the player's score for a chosen medal below it. The caller draws it
 * and calls ProcessInput, which moves the highlight and closes the window through the ref flags. A
 * true return means a choice was confirmed, and gigSelected says which one.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using SpriteSheet;

#endregion

namespace ABand
{
    public class WindowArcadeStart : WindowMessage
    {
        /// <summary>
        /// Highlighted entry, 0 or 1; reset to 0 whenever the window closes, so it reopens on the
        /// gig entry.
        /// </summary>
        int selectedItem;

        public WindowArcadeStart(Game1 game)
            : base(game, (int)eenSSprite.RankingHighscores, (int)eenSSprite.RankingHighscoresBlank, Common.MSN_POPUP_TRIAL)
        {
            this.game = game;
        }
        /// <summary>
        /// An overload beside the base Draw, not an override, so calling Draw(spriteSheet) alone
        /// draws only the frame without menu or score. medalSelected is passed straight to
        /// GetScore.
        /// </summary>
        public void Draw(SpriteSheetObj spriteSheet, int medalSelected)
        {
            base.Draw(spriteSheet);

            game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_A_Gig, CommonText.MST_A_GIG,
                0, (selectedItem == 0) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);

            game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_A_Rehearsal, CommonText.MST_A_REHEARSAL,
                0, (selectedItem == 1) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);

            // highscores
            IProfileService profService = (IProfileService)game.Services.GetService(typeof(IProfileService));

            game.DrawString14(spriteBatch, eAlignment.Centre, 
                Strings.A_Highscore + ":  " + profService.GetScore(medalSelected), CommonText.MST_A_HIGHSCORE, 
                0, Common.M_COLOR_GRAY);
        }

        public bool ProcessInput(ref bool windowActive, ref bool gigSelected)
        {
            IInputManagerInterface input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            // No wrap-around: Down moves only from 0 and Up only from 1, so extra presses play no
            // sound.
            if (input.WasPressed(eInput.Down) && selectedItem == 0)
            {
                selectedItem = 1;
                audio.PlayMenuMoveList();
            }
            if (input.WasPressed(eInput.Up) && selectedItem == 1)
            {
                selectedItem = 0;
                audio.PlayMenuMoveList();
            }

            // Confirm is checked before cancel, so if A and B arrive in the same frame, A wins and
            // the method returns true.
            if (input.WasPressed(eInput.A))
            {
                windowActive = false;
                gigSelected = (selectedItem == 0);
                selectedItem = 0;
                return true;
            }

            if (input.WasPressed(eInput.B))
            {
                selectedItem = 0;
                windowActive = false;
                audio.PlayMenuRemove();
            }
            return false;
        }
    }
}
