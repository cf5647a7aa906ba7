/*
 * Shows a two-way drum kit choice, GH on the left and RB on the right, and stores the pick in the
 * player profile. selectedItem picks the button: ProcessInput changes it together with both button
 * states, Update tells each button whether it is the selected one and fades in a figure sprite,
 * and Draw renders the screen. Confirming with A sets the kit, requests a profile save, starts the
 * playlist and returns the menu linked to the chosen item.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class MenuDrumSelect : Menu
    {
        private const float FADE_SPEED   = 100;

        private readonly ButtonObj ghButton;
        private readonly ButtonObj rbButton;

        private Color manColor = Color.White;

        public MenuDrumSelect(Game1 game) : base(game, 6)
        {
            ghButton = new ButtonObj(game, Common.MDS_DRUMS_GH, Common.MDS_DRUMS_GH_OR, 0, 1);
            ghButton.SetButtonState(eButtonState.Selected);
            rbButton = new ButtonObj(game, Common.MDS_DRUMS_RB, Common.MDS_DRUMS_RB_OR, 1, 1);
            rbButton.SetButtonState(eButtonState.NotSelected);

            // The figure starts fully transparent and is faded in by Update.
            manColor.A = 0;
        }

        /// <summary>
        /// Two items are added, one per button, so itemList[selectedItem] exists for both 0 and 1;
        /// both link to the main menu.
        /// </summary>
        public void LoadContent(SpriteBatch newSpriteBatch)
        {
            IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            AddMenuItem(menuManager.GetMenu(eTypeMenu.MenuMain));
            AddMenuItem(menuManager.GetMenu(eTypeMenu.MenuMain));

            LoadContent(newSpriteBatch, "Content\\Textures\\HDReady\\Menu\\DrumSelection\\DrumSelection");
        }

        public override void Update(GameTime gameTime)
        {
            ghButton.Update(gameTime, (selectedItem == 0));
            rbButton.Update(gameTime, (selectedItem == 1));

            float t = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            // At 60 fps each frame adds 100 × 0.0167 ≈ 1.67, which the byte cast keeps as 1, so
            // the figure takes about 255 frames (about 4.25 s) to become opaque.
            manColor.A = (byte)MoreMathHelper.ClampMax(manColor.A + (t * FADE_SPEED), 255);
        }

        public override void Draw()
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero,
                            spriteSheet.GetSpritePosition(5), Color.White);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MDS_TITLE,
                             spriteSheet.GetSpritePosition(2), Color.White);

            game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MDS_Choose, CommonText.MDS_TITLE, 0, Common.M_COLOR_LIGHTGRAY);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MDS_MAN,
                             spriteSheet.GetSpritePosition(4), manColor);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MDS_VS_SPLASH,
                             spriteSheet.GetSpritePosition(3), Color.White);

            game.DrawString20(spriteBatch, eAlignment.Centre, "VS", Common.MDS_VS, 0, Color.Black);

            ghButton.Draw(spriteBatch, spriteSheet);
            rbButton.Draw(spriteBatch, spriteSheet);

            buttonHelper.DrawAButton(spriteBatch, spriteSheet);
        }

        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            // The choice only moves toward the other button, with no wrap-around. If Right and
            // Left are both pressed on one frame from item 0, the second check moves the choice
            // straight back.
            if (inputManager.WasPressed(eInput.Right) && selectedItem == 0)
            {
                selectedItem = 1;
                ghButton.SetButtonState(eButtonState.NotSelected);
                rbButton.SetButtonState(eButtonState.Selected);

                audioService.PlayMenuMove();
            }
            if (inputManager.WasPressed(eInput.Left) && selectedItem == 1)
            {
                selectedItem = 0;
                ghButton.SetButtonState(eButtonState.Selected);
                rbButton.SetButtonState(eButtonState.NotSelected);

                audioService.PlayMenuMove();
            }

            if (inputManager.WasPressed(eInput.A))
            {
                audioService.PlayMenuEnter();
                audioService.SetPlaylistState(ePlaylistState.Play);

                IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
                profileService.SetDrumKit((selectedItem == 0) ? eDrumkitType.GH : eDrumkitType.RB);

                // do a full save, just to be safe
                game.SetLoadSaveMode(eSaveLoadMode.SaveProfile);

                windowState = eWindowState.Ending;

                // Ending the window and returning the linked menu hands control on; returning this
                // keeps the screen active.
                return itemList[selectedItem].itemLink;
            }

            return this;
        }
    }
}
