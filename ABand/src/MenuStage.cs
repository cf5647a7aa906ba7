/*
 * Runs the stage menu, where left and right move the selection across three modes, jam at index 0,
 * arcade at 1 and solo at 2, each backed by a pop-up and a button. Update hands the frame to the
 * arcade or jam pop-up while that mode is active. Otherwise it beams a particle over the
 * highlighted mode and runs the base menu. ProcessInput ignores input until the arcade and jam
 * pop-ups are at rest, and on A marks the chosen mode active, fades the other buttons and returns
 * the chosen item's link. Update, Draw and DrawLights all read the three active flags, and Reset
 * clears them along with the selection and pop-up positions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ABand
{
    /// <summary>
    /// Sprite indices of the stage menu sheet.
    /// </summary>
    internal static class EMENU_ID
    {
        /// <summary>
        /// Indices passed to spriteSheet.GetSpritePosition to pick regions of the one stage
        /// texture; FWD is drawn as the background and BAND as a full-screen overlay from the
        /// origin.
        /// </summary>
        public const int FWD = 0, BAND = 1, SPOTLIGHT = 2, LIGHT = 3, GLOW_ARCADE = 4, GLOW_JAM = 5, GLOW_SOLO = 6;
    }

    public class MenuStage : Menu
    {
        #region Private Variables

        /// <summary>
        /// Each pop-up is built with a reference to this menu; which mode one serves follows the
        /// index checks below, 0 for jam, 1 for arcade and 2 for solo.
        /// </summary>
        private PopUpArcade popUpArcade;
        private PopUpJam popUpJam;
        private PopUpSolo popUpSolo; 

        private ButtonObj arcadeButton;
        private ButtonObj jamButton;
        private ButtonObj soloButton;
    
        /// <summary>
        /// While true, Update drives only the arcade pop-up, Draw adds its band and start window,
        /// and DrawLights draws no spotlights.
        /// </summary>
        private bool isArcadeActive;
        /// <summary>
        /// While true, Update drives only the jam pop-up and DrawLights draws no spotlights.
        /// </summary>
        private bool isJamActive;
        /// <summary>
        /// Set on A with solo selected; unlike the other two flags it neither takes over Update nor
        /// hides the lights, it only stops the solo beam particle.
        /// </summary>
        private bool isSoloActive;

        #endregion 

        /// <summary>
        /// Builds the pop-ups and buttons only; the stage sheet and the pop-ups' content are loaded
        /// later in LoadContent.
        /// </summary>
        public MenuStage(Game1 game)
            : base(game, 39)
        {
            popUpArcade = new PopUpArcade(game, this);
            popUpJam = new PopUpJam(game, this); 
            popUpSolo = new PopUpSolo(game, this); 

            arcadeButton = new ButtonObj(game, Common.MST_ARCADE_BUTTON, Common.MST_ARCADE_INK,
                                         CommonText.MST_ARCADE, Common.MST_ARCADE_BUTTON_O, 
                                         5, 47, Strings.MST_Arcade); 

            jamButton    = new ButtonObj(game, Common.MST_JAM_BUTTON, Common.MST_JAM_INK,
                                         CommonText.MST_JAM, Common.MST_JAM_BUTTON_ORIG, 
                                         6, 48, Strings.MST_Jam);

            soloButton = new ButtonObj(game, Common.MST_SOLO_BUTTON, Common.MST_SOLO_INK,
                                         CommonText.MST_SOLO, Common.MST_SOLO_BUTTON_OR,
                                         7, 49, Strings.MST_Solo); 

            // Arcade starts highlighted with selectedItem at 1, its index, so the button states
            // and the selection agree from the first frame; Reset restores this same pairing.
            arcadeButton.SetButtonState(eButtonState.Selected);
            
            selectedItem = 1;
        }

        public void LoadContent(SpriteBatch spriteBatchIn)
        {
            // Items are added jam, arcade, solo, matching the index checks elsewhere where 0 is
            // jam, 1 arcade and 2 solo, so itemList[selectedItem] in ProcessInput is the entry of
            // the highlighted mode.
            this.AddMenuItem(popUpJam);
            this.AddMenuItem(popUpArcade);
            this.AddMenuItem(popUpSolo); 
         
            base.LoadContent(spriteBatchIn, "Content\\Textures\\HDReady\\Menu\\Stage\\Stage");

            // These calls come after base.LoadContent has been given the stage sheet path, so the
            // pop-ups receive spriteBatch and spriteSheet as they stand once the base has loaded.
            popUpArcade.LoadContent(spriteBatch, spriteSheet);
            popUpJam.LoadContent(spriteBatch, spriteSheet);
            popUpSolo.LoadContent(spriteBatch, spriteSheet); 
        }

        public override void Update(GameTime gameTime)
        {
            // Runs on every Update while the window stays in Starting, fading the playlist and
            // playing the stage sound each time.
            if (windowState == eWindowState.Starting)
            {
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.SetPlaylistState(ePlaylistState.FadeOut);  
                audioManager.PlayFX(eFXSound.Stage);
            }

            // Only one branch runs per frame: an active arcade or jam pop-up gets the whole
            // update, skipping the beams, the pop-up backs and base.Update; solo has no branch of
            // its own and falls to the last one.
            if (isArcadeActive)
            {
                popUpArcade.Update(gameTime);
            }
            else if (isJamActive)
            {
                popUpJam.Update(gameTime);
            }
            else
            {
                // Beams sit at y 325 above the three modes: x 320 for jam, 670 for arcade and 980
                // for solo, the last skipped once solo is active.
                switch (selectedItem)
                {
                    case 0:
                        game.TriggerParticles(eParticleEffects.MenuStageBeam, new Vector2(320, 325));
                        break; 
                    case 1:
                        game.TriggerParticles(eParticleEffects.MenuStageBeam, new Vector2(670, 325));
                        break; 
                    case 2:
                        if (!isSoloActive)
                        {
                            game.TriggerParticles(eParticleEffects.MenuStageBeam, new Vector2(980, 325));
                        }

                        break; 
                }

                Game1.SetRichPresence(Microsoft.Xna.Framework.GamerServices.GamerPresenceMode.SelectingGameMode);

                // Each pop-up back is told whether its mode is highlighted; the solo one takes no
                // flag.
                popUpArcade.UpdatePopUpBack(gameTime, selectedItem == 1);
                popUpJam.UpdatePopUpBack(gameTime, selectedItem == 0);
                popUpSolo.UpdatePopUpBack(gameTime); 

                base.Update(gameTime);    
            }    

            // Buttons update every frame whatever branch ran above; arcade and jam pass whether
            // they are highlighted, while solo always passes false and changes look only through
            // SetButtonState.
            arcadeButton.Update(gameTime, selectedItem == 1);
            jamButton.Update(gameTime, selectedItem == 0);
            soloButton.Update(gameTime, false); 

        }

        public override void Draw()
        {
            // Draw calls are issued back to front: background, pop-up bodies, spotlights, button
            // inks, the band overlay, then the arcade start window and the A/B prompt last.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_BACKGROUND, this.spriteSheet.GetSpritePosition(EMENU_ID.FWD), Color.White);

            // Arcade and jam get Draw here and DrawPopUp after, while solo gets only DrawPopUp and
            // it is issued in this first group, before the arcade and jam pop-ups.
            popUpArcade.Draw(selectedItem == 1);
            popUpJam.Draw(selectedItem == 0);
            popUpSolo.DrawPopUp(selectedItem == 2);
            
            popUpArcade.DrawPopUp(selectedItem == 1);
            popUpJam.DrawPopUp(selectedItem == 0);
            
            this.DrawLights();

            arcadeButton.DrawInk(this.spriteBatch, this.spriteSheet);
            jamButton.DrawInk(this.spriteBatch, this.spriteSheet);
            soloButton.DrawInk(this.spriteBatch, this.spriteSheet);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, this.spriteSheet.GetSpritePosition(EMENU_ID.BAND), Color.White);

            // The arcade band and start window are issued after the band overlay, and only while
            // arcade is active.
            if (isArcadeActive)
            {
                popUpArcade.DrawBand();
                popUpArcade.DrawStartWindow();
            }          

            buttonHelper.DrawABButton(spriteBatch, spriteSheet); 
        }


        /// <summary>
        /// Toggles rather than sets, so a second call clears the flag; the jam and solo buttons get
        /// FadeOut either way, and the pop-up move sound plays on every call.
        /// </summary>
        public void SetArcadeActive()
        {
            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            
            audioManager.PlayPopUpMove(); 
            isArcadeActive = !isArcadeActive;

            jamButton.SetButtonState(eButtonState.FadeOut);
            soloButton.SetButtonState(eButtonState.FadeOut);
        }

        /// <summary>
        /// Same toggle as SetArcadeActive but for jam, fading arcade and solo, and with no sound.
        /// </summary>
        public void SetJamActive()
        {
            isJamActive = !isJamActive; 
            arcadeButton.SetButtonState(eButtonState.FadeOut);
            soloButton.SetButtonState(eButtonState.FadeOut); 
        }

        /// <summary>
        /// Leaving stops the FX loop and plays the back sound before returning the main menu from
        /// the menu manager; only the solo pop-up's positions are reset here.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService)); 
            
            audioManager.StopFXLoop(); 
            audioManager.PlayMenuBack();

            popUpSolo.ResetPositions();

            return menuManager.GetMenu(eTypeMenu.MenuMain);
        }

        /// <summary>
        /// Delegates to the arcade pop-up.
        /// </summary>
        public bool GetGigMode()
        {
            return popUpArcade.GetGigMode(); 
        }

        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            // While either the arcade or the jam pop-up is still moving, input is dropped and this
            // menu is returned as current; the solo pop-up is not checked.
            if (!popUpArcade.IsInStaticPosition() || !popUpJam.IsInStaticPosition())
            {
                return this; 
            }

            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            // With three items the guard allows 0 to 1 and 1 to 2. Reaching 2 means leaving
            // arcade, so arcade is unhighlighted and solo highlighted; any other result can only
            // be 1, reached from jam.
            if (inputManager.WasPressed(eInput.Right) && selectedItem < itemList.Count - 1)
            {
                selectedItem++;

                if (selectedItem == 2)
                {
                    arcadeButton.SetButtonState(eButtonState.NotSelected);    
                    soloButton.SetButtonState(eButtonState.Selected); 
                }
                else
                {
                    arcadeButton.SetButtonState(eButtonState.Selected);    
                    jamButton.SetButtonState(eButtonState.NotSelected); 
                }

                audioManager.PlayMenuMove();

            }

            // Mirror of the right move: reaching 0 means jam takes the highlight from arcade,
            // otherwise the move was 2 to 1 and solo hands it back to arcade. Both directions can
            // fire in one call; with Right and Left pressed at index 1 the selection goes to 2 and
            // back to 1, playing the move sound twice.
            if (inputManager.WasPressed(eInput.Left) && selectedItem > 0)
            {
                selectedItem--;

                if (selectedItem == 0)
                {
                    jamButton.SetButtonState(eButtonState.Selected);
                    arcadeButton.SetButtonState(eButtonState.NotSelected);
                }
                else
                {
                    soloButton.SetButtonState(eButtonState.NotSelected);
                    arcadeButton.SetButtonState(eButtonState.Selected); 
                }

                audioManager.PlayMenuMove();
            }

            if (inputManager.WasPressed(eInput.A) && popUpArcade.IsInStaticPosition() && popUpJam.IsInStaticPosition())
            {
                    // Exactly one mode becomes active: index 1 sets the arcade flag, 0 the jam
                    // flag, and any other index falls to the solo branch below. Each branch fades
                    // the two buttons not chosen.
                    isArcadeActive = selectedItem == 1; 
                    isJamActive = selectedItem == 0; 

                    if (isArcadeActive)
                    {
                        jamButton.SetButtonState(eButtonState.FadeOut);
                        soloButton.SetButtonState(eButtonState.FadeOut);
                    }
                    else if (isJamActive)
                    {
                        arcadeButton.SetButtonState(eButtonState.FadeOut);
                        soloButton.SetButtonState(eButtonState.FadeOut);
                    }
                    else
                    {
                        arcadeButton.SetButtonState(eButtonState.FadeOut);
                        jamButton.SetButtonState(eButtonState.FadeOut);
                        
                        isSoloActive = true; 
                    }

                    audioManager.PlayMenuEnter(); 

                    // For example, with selectedItem 1 the arcade flag is set, jam and solo fade,
                    // the window is marked Ending and itemList[1]'s link is returned.
                    windowState = Menu.eWindowState.Ending;

                    return itemList[selectedItem].itemLink;
            }

            // Without an A press, the input goes to the base's CheckPreviousMenu.
            return CheckPreviousMenu(inputManager); 
        }

        /// <summary>
        /// Position setters pass straight through to the matching pop-up.
        /// </summary>
        public void SetArcadePopUpPosition(Vector2 position)
        {
            popUpArcade.SetPopUpPosition(position); 
        }

        public void SetJamPopUpPosition(Vector2 position)
        {
            popUpJam.SetPopUpPosition(position); 
        }

        public void SetSoloPopUpPosition(Vector2 position)
        {
            popUpSolo.SetPopUpPosition(position); 
        }

        public void ChangeArcadeButtonState(eButtonState state)
        {
            arcadeButton.SetButtonState(state);

            // Setting arcade to NotSelected also puts selectedItem back at 1, arcade's index;
            // other states leave the selection alone.
            if (state == eButtonState.NotSelected)
            {
                selectedItem = 1;
            }
        }

        public void ChangeJamButtonState(eButtonState state)
        {
            jamButton.SetButtonState(state); 
        }

        public void ChangeSoloButtonState(eButtonState state)
        {
            soloButton.SetButtonState(state); 
        }

        /// <summary>
        /// Returns the menu to its constructor state with arcade highlighted at index 1, clears all
        /// three active flags and every pop-up's positions, and switches particles off.
        /// </summary>
        public override void Reset()
        {
            selectedItem = 1;

            arcadeButton.SetButtonState(eButtonState.Selected); 
            jamButton.SetButtonState(eButtonState.NotSelected);
            soloButton.SetButtonState(eButtonState.NotSelected); 
        
            isArcadeActive = false; 
            isJamActive = false;
            isSoloActive = false; 

            popUpArcade.ResetPositions();
            popUpJam.ResetPositions();
            popUpSolo.ResetPositions(); 

            game.SetParticlesOff(); 
        }

        void DrawLights()
        {
            // Spotlights show only while neither arcade nor jam is active; an active solo does not
            // hide them.
            if (!isJamActive && !isArcadeActive)
            {
                switch (selectedItem)
                {
                    // Jam and arcade lights wait until their pop-up is at rest, while solo's
                    // lights draw at once. Each case draws beams, then light sprites, then the
                    // mode's glow, with angles given in degrees and converted to radians.
                    case 0:
                        if (popUpJam.IsInStaticPosition())
                        {
                            // Jam's sprites rotate about the MST_SPOTLIGHT_ORIG and MST_LIGHT_ORIG
                            // origins, while arcade and solo rotate about Vector2.Zero, the
                            // top-left of the source region.
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_0, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(-30), Common.MST_SPOTLIGHT_ORIG, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_1, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(-15), Common.MST_SPOTLIGHT_ORIG, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_2, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(15), Common.MST_SPOTLIGHT_ORIG, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_0, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(-30), Common.MST_LIGHT_ORIG, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_1, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(-15), Common.MST_LIGHT_ORIG, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_2, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(15), Common.MST_LIGHT_ORIG, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_GLOW_JAM, this.spriteSheet.GetSpritePosition(EMENU_ID.GLOW_JAM), Color.White);
                        }
                        break;
                    case 1:
                        if (popUpArcade.IsInStaticPosition())
                        {
                            // Arcade draws six beams and six lights, at -20, -15, 0, 0, 30 and 30
                            // degrees.
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_3, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(-20), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_4, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(-15), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_5, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_6, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_7, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(30), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_8, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(30), Vector2.Zero, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_3, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(-20), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_4, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(-15), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_5, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_6, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_7, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(30), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_8, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(30), Vector2.Zero, 1, SpriteEffects.None, 1.0f);

                            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_GLOW_ARCADE, this.spriteSheet.GetSpritePosition(EMENU_ID.GLOW_ARCADE), Color.White);
                        }
                        break;
                    case 2:
                        // Solo draws three beams and three lights, at -15, 15 and 30 degrees.
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_9, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(-15), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_10, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(15), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_SPOTLIGHT_11, this.spriteSheet.GetSpritePosition(EMENU_ID.SPOTLIGHT), Color.White, MathHelper.ToRadians(30), Vector2.Zero, 1, SpriteEffects.None, 1.0f);

                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_9, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(-15), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_10, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(15), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_LIGHT_11, this.spriteSheet.GetSpritePosition(EMENU_ID.LIGHT), Color.White, MathHelper.ToRadians(30), Vector2.Zero, 1, SpriteEffects.None, 1.0f);
                    
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_GLOW_SOLO, this.spriteSheet.GetSpritePosition(EMENU_ID.GLOW_SOLO), Color.White);
                        break;

                }

            }
        }
    }
}
