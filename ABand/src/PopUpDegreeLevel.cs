/*
 * Shows one page of a three-page challenge picker, where each page is one difficulty level holding
 * three challenges numbered slot + 3*level. The constructor stacks three logo buttons, and
 * DrawLogos asks the profile service for each challenge's state to pick between a locked look and
 * an unlocked logo with its number badge. ProcessInput moves the highlight up and down with
 * wrap-around. It asks the owning PopUpDegree to switch pages on Left/Right. On A over an unlocked
 * challenge it stores the degree ID and raises the caller's startDegree flag. It always hands
 * control back to the owning pop-up.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using ContentBeat;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    public class PopUpDegreeLevel : Menu
    {
        /// <summary>
        /// Owner of this page: it gets every page change, is reset when a challenge starts, and is
        /// what ProcessInput and GetPreviousMenu return.
        /// </summary>
        private readonly PopUpDegree popUpDegree;
        /// <summary>
        /// One button per slot, indexed like selectedItem (0 to 2).
        /// </summary>
        private readonly List<ButtonObj> logoList = new List<ButtonObj>();
        private readonly string[] degreeList = new string[3];
        /// <summary>
        /// Page index 0 to 2; it picks the difficulty label and the "n/3" counter, and offsets
        /// challenge indices by 3*level.
        /// </summary>
        private readonly int level;

        public PopUpDegreeLevel(Game1 game, PopUpDegree popUp, string[] degreeNames, int level):base(game, 45)
        {
            popUpDegree = popUp;
            degreeList = degreeNames;
            this.level = level;
            // Vector2 is a struct, so stepping vect down by MS_LOGO_SEP.Y leaves the shared Common
            // value unchanged.
            var vect = Common.MS_C_LOGOS;
            for (var i = 0; i < 3; i++)
            {
                logoList.Add(new ButtonObj(this.game, vect, Common.MS_C_LOGOS_ORIG, 16, 1f));
                vect.Y += Common.MS_LOGO_SEP.Y;
            }
            // The buttons must exist before the initial slot can be highlighted.
            logoList[selectedItem].SetButtonState(eButtonState.Selected);
        }

        public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
        {
            var menuManager = (IMenuManagerService) game.Services.GetService(typeof (IMenuManagerService));
            AddMenuItem(null);
            AddMenuItem(menuManager.GetMenu(eTypeMenu.StartDegree));
            base.LoadContent(spriteBatchIn, spriteSheetIn);
        }

        public override void Update(GameTime gameTime)
        {
            // Only the highlighted button is updated each frame.
            logoList[selectedItem].Update(gameTime, false);
            base.Update(gameTime);
        }

        public override void Draw()
        {
            DrawLogos();
            // A level outside 0 to 2 draws no difficulty label, but still draws the page counter.
            switch (level)
            {
                case 0:
                    game.DrawString20(spriteBatch, eAlignment.Right, Strings.Common_Easy, CommonText.MS_C_DIFFICULTY, 0, Common.M_COLOR_GRAY);
                    break;
                case 1:
                    game.DrawString20(spriteBatch, eAlignment.Right, Strings.Common_Medium, CommonText.MS_C_DIFFICULTY, 0, Common.M_COLOR_GRAY);
                    break;
                case 2:
                    game.DrawString20(spriteBatch, eAlignment.Right, Strings.Common_Pro, CommonText.MS_C_DIFFICULTY, 0, Common.M_COLOR_GRAY);
                    break;
            }
            // Example: level 1 shows "2/3".
            game.DrawString20(spriteBatch, eAlignment.Left, (level + 1) + "/3", CommonText.MS_C_NUMBER_PAGE, 0, Common.M_COLOR_GRAY);
        }

        private void DrawLogos()
        {
            var profile = (IProfileService) game.Services.GetService(typeof (IProfileService));
            for (var i = 0; i < 3; i++)
            {
                // Example: level 2, slot 1 reads challenge 7; state 0 counts as locked here and in
                // ProcessInput.
                var state = profile.GetChallengeState(i + 3*level);
                if (selectedItem == i)
                {
                    // The text box is placed relative to the button, and the text relative to the
                    // box, so they follow the button's layout.
                    var logoBand = logoList[i].GetButtonPosition();
                    logoBand += Common.MS_C_BOX_SEP;
                    var text = logoBand;
                    text += Common.MS_C_TEXT_SEP;
                    if (state != 0)
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, logoBand, spriteSheet.GetSpritePosition(57), Color.White);
                        game.DrawString14(spriteBatch, eAlignment.Left, degreeList[i], text, 0, Common.M_COLOR_ORANGE);
                    }
                    else
                    {
                        // The lock is placed from the column origin plus the slot's row offset,
                        // 120 to the right; the label is raised 15 above the box text spot.
                        var verTemp = Common.MS_C_LOGOS;
                        verTemp.Y += Common.MS_LOGO_SEP.Y*(selectedItem%3);
                        verTemp.X += 120;
                        text.Y -= 15;
                        logoList[i].Draw(spriteBatch, spriteSheet, 42, verTemp, Common.MS_C_LOCK_ORIG);
                        game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Locked, text, 0, Color.Black);
                    }
                }
                // Runs for every slot, selected or not, so an unlocked slot gets its logo and
                // number even while its name box is shown.
                if (state > 0)
                {
                    logoList[i].Draw(spriteBatch, spriteSheet, 14 + state);
                    var verTemp = logoList[i].GetButtonPosition();
                    verTemp += Common.MS_NUM_SEP;
                    // Example: level 1, slot 2, state 2 gives 24 + 1 + 6 + 4 = 35.
                    var pos = 24 + (state - 1) + level * 6 + i * 2;
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, verTemp, spriteSheet.GetSpritePosition(pos), selectedItem == i ? Color.White : Common.M_COLOR_BLACK_BUTTO);
                }
                else
                    if (selectedItem != i)
                    {
                        logoList[i].Draw(spriteBatch, spriteSheet, 17);
                    }
            }
        }

        public override Menu GetPreviousMenu()
        {
            // Backing out returns the owner to the first page and wakes it, then defers to the
            // owner's own previous menu.
            popUpDegree.SetDegreeState(PopUpDegree.eDegreeState.beginner);
            popUpDegree.WakeUp();
            return popUpDegree.GetPreviousMenu();
        }

        public override void Reset()
        {
            // The old highlight is cleared first; otherwise two buttons would stay highlighted
            // after selectedItem jumps to 0.
            logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
            selectedItem = 0;
            logoList[selectedItem].SetButtonState(eButtonState.Selected);
        }

        public Menu ProcessInput(IInputManagerInterface inputManager,ref bool startDegree)
        {
            // Right does nothing on the last page; level is readonly, so the page is switched by
            // the owner through SetDegreeState.
            if (inputManager.WasPressed(eInput.Right) && level < 2)
            {
                switch (level)
                {
                    case 0:
                        popUpDegree.SetDegreeState(PopUpDegree.eDegreeState.intermediate);
                        Reset();
                        break;
                    case 1:
                        popUpDegree.SetDegreeState(PopUpDegree.eDegreeState.advanced);
                        Reset();
                        break;
                }
                var audio = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audio.PlayMenuMove();
            }
            if (inputManager.WasPressed(eInput.Left) && level > 0)
            {
                switch (level)
                {
                    case 1:
                        popUpDegree.SetDegreeState(PopUpDegree.eDegreeState.beginner);
                        Reset();
                        break;
                    case 2:
                        popUpDegree.SetDegreeState(PopUpDegree.eDegreeState.intermediate);
                        Reset();
                        break;
                }
                var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audio.PlayMenuMove();
            }
            if (inputManager.WasPressed(eInput.Up))
            {
                logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
                // Wraps around: Up from slot 0 goes to slot 2.
                selectedItem = selectedItem == 0 ? 2 : selectedItem - 1;
                logoList[selectedItem].SetButtonState(eButtonState.Selected);
                var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audio.PlayMenuMoveList();
            }
            if (inputManager.WasPressed(eInput.Down))
            {
                logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
                // Wraps around: Down from slot 2 goes to slot 0.
                selectedItem = selectedItem == 2 ? 0 : selectedItem + 1;
                logoList[selectedItem].SetButtonState(eButtonState.Selected);
                var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audio.PlayMenuMoveList();
            }
            if (inputManager.WasPressed(eInput.A))
            {
                var profile = (IProfileService) game.Services.GetService(typeof (IProfileService));
                // Same index formula as DrawLogos, so only challenges drawn as unlocked can be
                // started.
                var state = profile.GetChallengeState(selectedItem + level * 3);
                if (state != 0)
                {
                    var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    audio.PlayMenuEnter();
                    // The ID must be taken before Reset sets selectedItem to 0; the deselect below
                    // then acts on slot 0.
                    game.SetDegreeID(selectedItem + level*3);
                    Reset();
                    popUpDegree.Reset();
                    logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
                    startDegree = true;
                }
            }
            // Returned in every case; the caller tells a start from a plain frame by reading
            // startDegree.
            return popUpDegree;
        }
    }
}
