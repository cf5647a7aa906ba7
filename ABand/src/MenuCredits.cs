/*
 * Runs the credits screen, with three buttons (bands, thanks, developers) that each open a
 * matching popup. selectedItem indexes both the buttons and itemList, and LoadContent fills
 * itemList with the popups in the same order, so 0, 1 and 2 map to bands, thanks and developers.
 * ProcessInput moves the selection; on A it flags one popup active and returns that popup's link.
 * While any flag is set, input is not read here, and Update and Draw give the active popup its
 * turn. Reset clears the flags and fades the buttons back in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// Credits Menu
    /// </summary>
    public class MenuCredits : Menu
    {
        public MenuCredits(Game1 game)
        : base(game, 40)
        {
            popUpBands = new PopUpBands(game, this);
            popUpThanks = new PopUpThanks(game, this);
            popUpDevs = new PopUpDevs(game, this);
            bandsButton = new ButtonObj(this.game, Common.MC_BUTTON_BANDS, Common.MC_BUTTON_BANDS_INK, CommonText.MC_BANDS,
                Common.MC_BUTTON_BANDS_OR, 4, 5,
                Strings.MC_Bands);
            thanksButton = new ButtonObj(this.game, Common.MC_BUTTON_THANKS, Common.MC_BUTTON_THANKS_INK,
                CommonText.MC_THANKS, Common.MC_BUTTON_THANKS_O, 8, 9,
                Strings.MC_Thanks);
            devsButton = new ButtonObj(this.game, Common.MC_BUTTON_DEVS, Common.MC_BUTTON_DEVS_INK,
                CommonText.MC_DEVELOPERS, Common.MC_BUTTON_DEVS_OR, 6, 7,
                Strings.MC_Developers);
            // Bands starts selected to match selectedItem 0, and the other two are set explicitly
            // so only one button shows as selected.
            bandsButton.SetButtonState(eButtonState.Selected);
            thanksButton.SetButtonState(eButtonState.NotSelected);
            devsButton.SetButtonState(eButtonState.NotSelected);
        }

        /// <summary>
        /// The AddMenuItem order fixes the itemList indices used by ProcessInput. The popups are
        /// loaded after the base LoadContent call and receive the menu's spriteBatch and
        /// spriteSheet fields, not the argument.
        /// </summary>
        public void LoadContent(SpriteBatch newSpriteBatch)
        {
            AddMenuItem(popUpBands);
            AddMenuItem(popUpThanks);
            AddMenuItem(popUpDevs);
            LoadContent(newSpriteBatch, "Content\\Textures\\HDReady\\Menu\\Credits\\Credits");
            popUpBands.LoadContent(spriteBatch, spriteSheet);
            popUpThanks.LoadContent(spriteBatch, spriteSheet);
            popUpDevs.LoadContent(spriteBatch, spriteSheet);
        }

        //  Main Credits State
        public override void Update(GameTime gameTime)
        {
            // The Starting branch sets presence, fades the music playlist out, starts the credits
            // ambiance and records the game state; no popup is updated on that frame.
            if (windowState == eWindowState.Starting)
            {
                Game1.SetRichPresence((GamerPresenceMode) 52);
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audioManager.SetPlaylistState(ePlaylistState.FadeOut);
                audioManager.PlayFX(eFXSound.AmbianceCredits);
                game.gameState = eGameState.MenuCredits;
            }
            else if (isBandsActive)
            {
                // ProcessInput sets the three flags exclusively, so at most one popup is updated
                // per frame.
                popUpBands.Update(gameTime);
            }
            else if (isThanksActive)
            {
                popUpThanks.Update(gameTime);
            }
            else if (isDevsActive)
            {
                popUpDevs.Update(gameTime);
            }
            // Buttons keep updating while a popup is open, so the FadeOut state set on confirm can
            // play out.
            bandsButton.Update(gameTime, selectedItem == 0);
            thanksButton.Update(gameTime, selectedItem == 1);
            devsButton.Update(gameTime, selectedItem == 2);
            // GetRandomTrue(2) is true only when the draw is 9999, which is 1 in 10000 per frame;
            // footsteps and siren are rolled independently.
            if (MoreMathHelper.GetRandomTrue(2))
            {
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audioManager.PlayFX(eFXSound.Footsteps);
            }
            if (MoreMathHelper.GetRandomTrue(2))
            {
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audioManager.PlayFX(eFXSound.PoliceSiren);
            }
            base.Update(gameTime);
        }

        public override void Draw()
        {
            //  Draw Background.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(0), Color.White);

            // All three popups draw every frame, and each is told whether it is the active one.
            popUpBands.Draw(isBandsActive);
            popUpThanks.Draw(isThanksActive);
            popUpDevs.Draw(isDevsActive);

            bandsButton.DrawInk(spriteBatch, spriteSheet, -0.2f);
            thanksButton.DrawInk(spriteBatch, spriteSheet, -0.15f);
            devsButton.DrawInk(spriteBatch, spriteSheet, 0.15f);
            // The Bands and Developers popups show only the B prompt, while the Thanks popup and
            // the bare menu show both A and B.
            if (isBandsActive || isDevsActive)
            {
                buttonHelper.DrawBButton(spriteBatch, spriteSheet);
            }
            else
            {
                buttonHelper.DrawABButton(spriteBatch, spriteSheet);
            }
        }

        //  Return the Menu Principal
        public override Menu GetPreviousMenu()
        {
            var menuManager = (IMenuManagerService) game.Services.GetService(typeof (IMenuManagerService));
            return menuManager.GetMenu(eTypeMenu.MenuMain);
        }

        //  Check input from player
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            // Input is read only while no popup is open; otherwise the method returns null without
            // checking any button.
            if (!isBandsActive && !isThanksActive && !isDevsActive)
            {
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                bool moved = false;

                // The bound is itemList.Count - 1, which is 2 once three popups are added. From 0
                // the selection moves to Thanks, and from 1 to Developers.
                if (inputManager.WasPressed(eInput.Right) && selectedItem < itemList.Count - 1)
                {
                    if (selectedItem == 0)
                    {
                        bandsButton.SetButtonState(eButtonState.NotSelected);
                        thanksButton.SetButtonState(eButtonState.Selected);
                    }
                    else
                    {
                        thanksButton.SetButtonState(eButtonState.NotSelected);
                        devsButton.SetButtonState(eButtonState.Selected);
                    }
                    selectedItem++;
                    moved = true;
                }
                // Left and Right are both checked in one call. With selectedItem 0 and both
                // pressed, Right moves to 1 and Left then returns to 0, with the button states
                // following each step.
                if (inputManager.WasPressed(eInput.Left) && selectedItem > 0)
                {
                    // From 2 the selection returns to Thanks; any other value reaching this point
                    // is 1, which returns to Bands.
                    if (selectedItem == 2)
                    {
                        thanksButton.SetButtonState(eButtonState.Selected);
                        devsButton.SetButtonState(eButtonState.NotSelected);
                    }
                    else
                    {
                        bandsButton.SetButtonState(eButtonState.Selected);
                        thanksButton.SetButtonState(eButtonState.NotSelected);
                    }
                    selectedItem--;
                    moved = true;
                }
                // Confirming sets exactly one active flag, fades every button out and returns the
                // chosen popup's link from itemList. The move sound is skipped because the method
                // returns first.
                if (inputManager.WasPressed(eInput.A))
                {
                    if (selectedItem == 0)
                    {
                        isBandsActive = true;
                        isThanksActive = false;
                        isDevsActive = false;
                    }
                    else if (selectedItem == 1)
                    {
                        isBandsActive = false;
                        isThanksActive = true;
                        isDevsActive = false;
                    }
                    else
                    {
                        isBandsActive = false;
                        isThanksActive = false;
                        isDevsActive = true;
                    }

                    bandsButton.SetButtonState(eButtonState.FadeOut);
                    thanksButton.SetButtonState(eButtonState.FadeOut);
                    devsButton.SetButtonState(eButtonState.FadeOut);
                    audioManager.PlayMenuEnter();
                    audioManager.PlayFX(eFXSound.Paper);
                    return itemList[selectedItem].itemLink;
                }
                if (moved)
                {
                    audioManager.PlayMenuMove();
                }
                // With no confirm, the result of the base CheckPreviousMenu is returned.
                return CheckPreviousMenu(inputManager);
            }
            return null;
        }

        /// <summary>
        /// Buttons fade back in but selectedItem is kept, so the last chosen index is still
        /// selected when the menu reappears.
        /// </summary>
        public override void Reset()
        {
            this.bandsButton.SetButtonState(eButtonState.FadeIn);
            this.thanksButton.SetButtonState(eButtonState.FadeIn);
            this.devsButton.SetButtonState(eButtonState.FadeIn);
            this.isBandsActive = false;
            this.isThanksActive = false;
            this.isDevsActive = false;
        }

        /// List of PopUps
        private readonly PopUpBands popUpBands;
        private readonly PopUpThanks popUpThanks;
        private readonly PopUpDevs popUpDevs;
        private bool isBandsActive;
        private bool isThanksActive;
        private bool isDevsActive;
        private readonly ButtonObj bandsButton;
        private readonly ButtonObj thanksButton;
        private readonly ButtonObj devsButton;
    }
}
