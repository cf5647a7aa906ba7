/*
 * Runs the main menu screen. It shows five buttons leading to submenus, a night skyline of
 * blinking tower and building lights with spotlights, a pulsing logo, a trial-mode purchase prompt
 * and random ambient sounds. LoadContent registers the submenus and selects Stage. Each frame,
 * Update starts the decoration when the window is Starting, fades a black overlay, updates the
 * buttons and lights, and rolls for siren and footstep sounds. ProcessInput moves selectedItem
 * across a two-column layout and keeps the button states in step through UpdateButtons.
 * GetPreviousMenu makes the overlay opaque before returning to the front end.
 */
using System;
using ABand;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace ABand
{
    public class MenuMain : Menu
    {
        /// <summary>
        /// The values double as indices into itemList, so this order must match the order of the
        /// AddMenuItem calls in LoadContent. School, Record and Garage (0 to 2) form the left
        /// column, and Stage and Credits (3 and 4) form the right column.
        /// </summary>
        private enum eMainButtons
        {
            School,
            Record,
            Garage,
            Stage,
            Credits
        }

        /// <summary>
        /// Full-screen rectangle over which the black overlay in bgColor is stretched at the end of
        /// Draw.
        /// </summary>
        private readonly Rectangle recBg = new Rectangle ( 0, 0, 1280, 720 );

        // Decoration
        private const int NUM_TOWER_LIGHTS = 7;
        private const int NUM_BUILDING_LIGHTS = 11;
        private const int NUM_SMALL_SPOTLIGHTS = 8;
        private const int NUM_BIG_SPOTLIGHTS = 3;

        /// <summary>
        /// Counted in Update calls, not milliseconds: after a siren plays, no new siren roll
        /// happens for 500 updates.
        /// </summary>
        private const int SIREN_MAX_TIMER = 500;

        private const float BLINK_LIGHT_SPEED = 100f;
        /// <summary>
        /// Used both as the logo's fade speed and as the overlay fade rate in alpha units per
        /// second. From 255, the overlay clears in about 255 / 70 ≈ 3.6 seconds.
        /// </summary>
        private const float FADE_SPEED = 70f;
        /// <summary>
        /// The logo and the trial text both pulse between alpha 120 and 200.
        /// </summary>
        private const float MIN_FADE = 120f;
        private const float MAX_FADE = 200f;

        /// <summary>
        /// The left-column button that Left returns to from Stage. It is set by Down, by Up within
        /// the left column, and by Right when it jumps to Stage.
        /// </summary>
        private eMainButtons previousButton;
        //Menu Buttons
        readonly ButtonObj stageButton;
        readonly ButtonObj schoolButton;
        readonly ButtonObj recordButton;
        readonly ButtonObj garageButton;
        readonly ButtonObj staffButton;
        //Decoration
        readonly TempColorObj[] towerLights = new TempColorObj[NUM_TOWER_LIGHTS];
        readonly TempColorObj[] buildingLights = new TempColorObj[NUM_BUILDING_LIGHTS];

        readonly SingleFocus[] smallSpotLights = new SingleFocus[NUM_SMALL_SPOTLIGHTS];
        readonly SingleFocus[] bigSpotLights = new SingleFocus[NUM_BIG_SPOTLIGHTS];

        readonly BlinkObj logo;
        readonly BlinkObj buyFullVersion;

        /// <summary>
        /// Black overlay whose alpha starts at 0; GetPreviousMenu raises it to 255 and Update fades
        /// it back down.
        /// </summary>
        private Color bgColor = Color.Black;
        /// <summary>
        /// Update calls remaining before another siren can be rolled; at 0, a roll happens on that
        /// update.
        /// </summary>
        private int sirenTimer = 0;

        #region Constructor

        public MenuMain(ABand.Game1 game) : base(game, 17)
        {
            stageButton = new ButtonObj(game, Common.MM_STAGE, Common.MM_STAGE_INK, CommonText.MM_STAGE, Common.MM_STAGE_BUTTON_O, Common.MM_STAGE_INDEX, Common.MM_STAGE_INK_INDEX, Strings.MM_Stage);
            schoolButton = new ButtonObj(game, Common.MM_SCHOOL, Common.MM_SCHOOL_INK, CommonText.MM_SCHOOL, Common.MM_SCHOOL_BUTTON_O, Common.MM_SCHOOL_INDEX, Common.MM_SCHOOL_INK_INDEX, Strings.MM_School1, Strings.MM_School2);
            recordButton = new ButtonObj(game, Common.MM_RECORD, Common.MM_RECORD_INK, CommonText.MM_RECORD, Common.MM_RECORD_BUTTON_O, Common.MM_RECORD_INDEX, Common.MM_RECORD_INK_INDEX, Strings.MM_RecordStudio1, Strings.MM_RecordStudio2);
            garageButton = new ButtonObj(game, Common.MM_GARAGE, Common.MM_GARAGE_INK, CommonText.MM_GARAGE, Common.MM_GARAGE_BUTTON_O, Common.MM_GARAGE_INDEX, Common.MM_GARAGE_INK_INDEX, Strings.MM_Garage);
            staffButton = new ButtonObj(game, Common.MM_STAFF, Common.MM_STAFF_INK, CommonText.MM_STAFF, Common.MM_STAFF_BUTTON_O, Common.MM_STAFF_INDEX, Common.MM_STAFF_INK_INDEX, Strings.MM_Staff);

            logo = new BlinkObj(Common.MM_LOGO, FADE_SPEED, MAX_FADE, MIN_FADE, Common.MM_LOGO_INDEX);
            // Its stored text is only a default, because Draw passes the string through the
            // DrawText overload that takes text.
            buyFullVersion = new BlinkObj(Common.MM_BUY_GAME, 140f, MAX_FADE, MIN_FADE, Strings.MM_CanNotBuy, eAlignment.Centre);

            // Tower Lights
            towerLights[0] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_0, Common.MM_REDLIGHT_INDEX, 30f);
            towerLights[1] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_1, Common.MM_REDLIGHT_INDEX, 30f);
            towerLights[2] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_2, Common.MM_REDLIGHT_INDEX, 30f);
            towerLights[3] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_3, Common.MM_REDLIGHT_INDEX, 30f);
            towerLights[4] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_4, Common.MM_REDLIGHT_INDEX, 30f);
            towerLights[5] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_5, Common.MM_REDLIGHT_INDEX, 30f);
            towerLights[6] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_TOWER_6, Common.MM_REDLIGHT_INDEX, 30f);

            // Building Lights
            buildingLights[0] = new TempColorObj(80, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_0, Common.MM_REDLIGHT_INDEX, 20f);
            buildingLights[1] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_1, Common.MM_REDLIGHT_INDEX, 30f);
            buildingLights[2] = new TempColorObj(60, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_2, Common.MM_REDLIGHT_INDEX, 10f);
            buildingLights[3] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_3, Common.MM_REDLIGHT_INDEX, 80f);
            buildingLights[4] = new TempColorObj(110, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_4, Common.MM_REDLIGHT_INDEX, FADE_SPEED);
            buildingLights[5] = new TempColorObj(50, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_5, Common.MM_REDLIGHT_INDEX, 30f);
            buildingLights[6] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_6, Common.MM_REDLIGHT_INDEX, 40f);
            buildingLights[7] = new TempColorObj(120, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_7, Common.MM_REDLIGHT_INDEX, 30f);
            buildingLights[8] = new TempColorObj(100, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_8, Common.MM_REDLIGHT_INDEX, 50f);
            buildingLights[9] = new TempColorObj(50, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_9, Common.MM_REDLIGHT_INDEX, 30f);
            buildingLights[10] = new TempColorObj(90, BLINK_LIGHT_SPEED, Common.MM_REDLIGHT_10, Common.MM_REDLIGHT_INDEX, 20f);
            
            //StarLights
            smallSpotLights[0] = new SingleFocus();
            smallSpotLights[0].Initialise ( Common.MM_SPOTLIGHT_S_0, Common.MM_SPOTLIGHT_S_ORI, 1f, 0.3f);
            smallSpotLights[1] = new SingleFocus();
            smallSpotLights[1].Initialise ( Common.MM_SPOTLIGHT_S_1, Common.MM_SPOTLIGHT_S_ORI, 1f, 0.3f);
            smallSpotLights[2] = new SingleFocus();
            smallSpotLights[2].Initialise ( Common.MM_SPOTLIGHT_S_2, Common.MM_SPOTLIGHT_S_ORI, 1f, 0.3f);
            smallSpotLights[3] = new SingleFocus();
            smallSpotLights[3].Initialise ( Common.MM_SPOTLIGHT_S_3, Common.MM_SPOTLIGHT_S_ORI, 1f, 0.3f);

            smallSpotLights[4] = new SingleFocus();
            smallSpotLights[4].Initialise(Common.MM_SPOTLIGHT_S_4, Common.MM_SPOTLIGHT_S_ORI, 0.7f, 0.3f);
            smallSpotLights[5] = new SingleFocus();
            smallSpotLights[5].Initialise(Common.MM_SPOTLIGHT_S_5, Common.MM_SPOTLIGHT_S_ORI, 0.7f, 0.3f);
            smallSpotLights[6] = new SingleFocus();
            smallSpotLights[6].Initialise(Common.MM_SPOTLIGHT_S_6, Common.MM_SPOTLIGHT_S_ORI, 0.7f, 0.3f);
            smallSpotLights[7] = new SingleFocus();
            smallSpotLights[7].Initialise(Common.MM_SPOTLIGHT_S_7, Common.MM_SPOTLIGHT_S_ORI, 0.7f, 0.3f);

            bigSpotLights[0] = new SingleFocus();
            bigSpotLights[0].Initialise ( Common.MM_SPOTLIGHT_BIG_0, Common.MM_SPOTLIGHT_B_ORI, 1f, 0.45f);
            bigSpotLights[1] = new SingleFocus();
            bigSpotLights[1].Initialise ( Common.MM_SPOTLIGHT_BIG_1, Common.MM_SPOTLIGHT_B_ORI, 1f, 0.45f);
            bigSpotLights[2] = new SingleFocus();
            bigSpotLights[2].Initialise ( Common.MM_SPOTLIGHT_BIG_2, Common.MM_SPOTLIGHT_B_ORI, 1f, 0.95f);  
        }

        #endregion

        /// <summary>
        /// Registers the five submenus in eMainButtons order, then hands the sprite sheet path to
        /// the other LoadContent overload.
        /// </summary>
        public void LoadContent ( SpriteBatch newSpriteBatch)
        {
            IMenuManagerService serviceMenuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

            AddMenuItem(serviceMenuManager.GetMenu(eTypeMenu.MenuSchoolStyle));
            AddMenuItem(serviceMenuManager.GetMenu(eTypeMenu.MenuRecordStudio));
            AddMenuItem(serviceMenuManager.GetMenu(eTypeMenu.MenuGarage));
            AddMenuItem(serviceMenuManager.GetMenu(eTypeMenu.MenuStage));
            AddMenuItem(serviceMenuManager.GetMenu(eTypeMenu.MenuCredits));

            // Starts on Stage and marks the Stage button as selected, so the visuals agree with
            // selectedItem before any input.
            selectedItem = (int)eMainButtons.Stage;
            stageButton.SetButtonState ( eButtonState.Selected );

          
            LoadContent(newSpriteBatch, "Content\\Textures\\HDReady\\Menu\\Main\\Main");
        }

        #region Update
        public override void Update(GameTime gameTime)
        {
            // In the Starting state the playlist fades in, presence is set, and the lights are
            // reinitialised with the current game time.
            if (windowState == eWindowState.Starting)
            {
                IAudioManagerService serviceAudio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                serviceAudio.SetPlaylistState ( ePlaylistState.FadeIn );
                Game1.SetRichPresence((GamerPresenceMode)46);
                InitDecoration ( gameTime );
            }
            //update if in trial mode
            game.CheckIsTrialMode();

            // The overlay alpha drops by elapsed seconds times 70 and is clamped at 0; for
            // example, a 16 ms frame takes about 1.1 off 255.
            if (bgColor.A > 0)
                bgColor.A = (byte)MathHelper.Clamp(bgColor.A - (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * FADE_SPEED, 0, 255);

            // Each button receives a flag saying whether it is the selected one this frame.
            schoolButton.Update(gameTime, selectedItem == (int)eMainButtons.School);
            garageButton.Update(gameTime, selectedItem == (int)eMainButtons.Garage);
            recordButton.Update(gameTime, selectedItem == (int)eMainButtons.Record);
            stageButton.Update(gameTime, selectedItem == (int)eMainButtons.Stage);
            staffButton.Update(gameTime, selectedItem == (int)eMainButtons.Credits);

            //Lights
            UpdateDecoration ( gameTime );

            base.Update(gameTime);

            //Siren
            sirenTimer = MoreMathHelper.ClampMinInt(sirenTimer - 1, 0);
            // The timer counts down once per Update and is held at 0. A siren is tried only when
            // the timer reaches 0, and playing one restarts the 500-update wait.
            if (sirenTimer == 0 && MoreMathHelper.GetRandomTrue(2))
            {
                IAudioManagerService serviceAudio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                serviceAudio.PlayFX(eFXSound.Siren);
                sirenTimer = SIREN_MAX_TIMER;
            }
            // Footsteps and the police siren have no cooldown and are rolled independently on
            // every update.
            if (MoreMathHelper.GetRandomTrue(40))
            {
                IAudioManagerService serviceAudio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                serviceAudio.PlayFX(eFXSound.Footsteps);
            }
            if (MoreMathHelper.GetRandomTrue(20))
            {
                IAudioManagerService serviceAudio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                serviceAudio.PlayFX(eFXSound.PoliceSiren);
            }
        }

        #endregion

        #region Draw


        /// <summary>
        /// Drawn in call order from back to front: dark base layer, spotlights, sky layer over
        /// them, tower and building lights, button ink, the DrawABButton hint, logo frame and
        /// pulsing logo, trial text, and finally the overlay over everything.
        /// </summary>
        public override void Draw()
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(Common.MM_SPOTLIGHTS_DARK_INDEX), Color.White);

            // Spotlights above the school
            for (int i = 0; i < NUM_SMALL_SPOTLIGHTS; i++)
                smallSpotLights[i].Draw(spriteBatch, spriteSheet, Common.MM_SPOTLIGHT_SMALL_INDEX);

            for (int i = 0; i < NUM_BIG_SPOTLIGHTS; i++)
                bigSpotLights[i].Draw(spriteBatch, spriteSheet, Common.MM_SPOTLIGHT_BIG_INDEX);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(Common.MM_SPOTLIGHTS_SKY_INDEX), Color.White);

            //Red Lights in top of the towers
            for (int i = 0; i < NUM_TOWER_LIGHTS; i++)
                towerLights[i].Draw(spriteBatch, spriteSheet);

            //Black buildings unnamed green (nt in the game design)
            for (int i = 0; i < NUM_BUILDING_LIGHTS; i++)
                buildingLights[i].Draw(spriteBatch, spriteSheet);
            
            //Ink
            stageButton.DrawInk( spriteBatch, spriteSheet, Common.BUTTON_INK_DEPTH_O);
            recordButton.DrawInk ( spriteBatch, spriteSheet, Common.BUTTON_INK_DEPTH_I );
            schoolButton.DrawInk ( spriteBatch, spriteSheet, -0.4f);
            garageButton.DrawInk ( spriteBatch, spriteSheet, Common.BUTTON_INK_DEPTH_I );
            staffButton.DrawInk(spriteBatch, spriteSheet, Common.BUTTON_INK_DEPTH_I); 
            
            buttonHelper.DrawABButton(spriteBatch, spriteSheet);

            spriteBatch.Draw ( spriteSheet.GetSingleTexture, Common.MM_LOGO, spriteSheet.GetSpritePosition ( Common.MM_TEMPLATE_INDEX), Color.White);
            logo.Draw ( spriteBatch, spriteSheet);

            // In trial mode the text shows the press-start string when a purchase is possible, and
            // the cannot-buy string otherwise.
            if (game.GetIsTrialMode())
            {
                buyFullVersion.DrawText(game, game.CanPlayerBuyGame() ? Strings.MM_PressStart : Strings.MM_CanNotBuy, spriteBatch);
            }

            // Skipped once the overlay has faded out; otherwise sprite index 23 is stretched over
            // recBg and tinted by bgColor.
            if (bgColor.A > 0)
                spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg, spriteSheet.GetSpritePosition(23), bgColor);
        }

        #endregion

        #region Menu

        /// <summary>
        /// Raises the overlay to full opacity before handing back the front-end menu, so later
        /// Update calls fade it from 255.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            IMenuManagerService serviceMenuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            bgColor.A = (byte)255;
            return serviceMenuManager.GetMenu(eTypeMenu.MenuFrontEnd);
        }

        /// <summary>
        /// Each direction is checked separately, and any change sets updateSelection so that a move
        /// sound plays and the button states are refreshed. A press of A returns the selected
        /// submenu at once; otherwise CheckPreviousMenu decides the result.
        /// </summary>
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            IAudioManagerService serviceAudio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            bool updateSelection = false;

            // Down walks from School to Record to Garage, or from Stage to Credits; on Garage or
            // Credits it does nothing.
            if (inputManager.WasPressed(eInput.Down) )
            {
                if (selectedItem < (int)eMainButtons.Garage)
                {
                    previousButton = (eMainButtons)selectedItem;
                    selectedItem++;
                    updateSelection = true;
                }
                else if (selectedItem == (int)eMainButtons.Stage)
                {
                    selectedItem = (int)eMainButtons.Credits;
                    updateSelection = true;
                }
            }

            // Up walks from Garage to Record to School, or from Credits to Stage; School and Stage
            // stay where they are.
            if (inputManager.WasPressed(eInput.Up) )
            {
                if (selectedItem > (int)eMainButtons.School && selectedItem < (int)eMainButtons.Stage)
                {
                    selectedItem--;
                    previousButton = (eMainButtons)selectedItem;
                    updateSelection = true;
                }
                else if (selectedItem == (int)eMainButtons.Credits)
                {
                    selectedItem = (int)eMainButtons.Stage;
                    updateSelection = true;
                }
            }

            // Left acts only in the right column: Stage goes back to previousButton and Credits
            // goes to Garage. For example, from Record, pressing Right then Left returns to
            // Record.
            if (inputManager.WasPressed(eInput.Left) && selectedItem > (int)eMainButtons.Garage )
            {
                if ( selectedItem == (int)eMainButtons.Stage)
                {
                    selectedItem = (int)previousButton;
                    updateSelection = true;
                }
                else
                {
                    selectedItem = (int)eMainButtons.Garage;
                    updateSelection = true;
                }
            }
            // Right acts only in the left column: Garage goes to Credits, while School or Record
            // store themselves in previousButton and go to Stage.
            if (inputManager.WasPressed(eInput.Right) && selectedItem < (int)eMainButtons.Stage )
            {
                if (selectedItem == (int)eMainButtons.Garage)
                {
                    selectedItem = (int)eMainButtons.Credits;
                    updateSelection = true;
                }
                else
                {
                    previousButton = (eMainButtons)selectedItem;
                    selectedItem = (int)eMainButtons.Stage;
                    updateSelection = true;
                }
            }

            // Opening the marketplace needs trial mode, a player able to buy, a Start press and no
            // Guide already on screen. Any exception it throws is caught and dropped, so input
            // handling carries on.
            if (game.GetIsTrialMode() && game.CanPlayerBuyGame() && inputManager.WasPressed(eInput.Start) && !Guide.IsVisible)
            {
                try
                {
                    Guide.ShowMarketplace(inputManager.GetPlayerIndex());
                }
                catch (Exception)
                {
                   
                }
            }

            // A takes priority over any move made this frame: it returns before the move sound and
            // UpdateButtons run, and marks the window as Ending.
            if (inputManager.WasPressed(eInput.A))
            {
                serviceAudio.PlayMenuEnter();
                windowState = eWindowState.Ending;
                return itemList[selectedItem].itemLink;
            }

            if (updateSelection)
            {
                serviceAudio.PlayMenuMove();
                UpdateButtons();
            }

            return CheckPreviousMenu (inputManager);
        }

        #endregion

        #region InitDecoration

        /// <summary>
        /// Called from Update while the window is Starting, before UpdateDecoration runs in the
        /// same call. The tower lights get an extra value and an origin that the building lights do
        /// not.
        /// </summary>
        private void InitDecoration ( GameTime gameTime )
        {
            for ( int i = 0; i < NUM_TOWER_LIGHTS; i++)
                towerLights [i].Initialise ( Color.Red, Color.Transparent, gameTime , 3f, Common.MM_REDLIGHT_ORIGIN);

            for ( int i = 0; i < NUM_BUILDING_LIGHTS; i++)
                buildingLights [i].Initialise ( Color.White, Color.Transparent, gameTime );

            logo.Reset();
        }

        #endregion

        #region UpdateMethods

        /// <summary>
        /// Sets exactly one button to Selected and the other four to NotSelected, based on
        /// selectedItem; any other value leaves all states unchanged.
        /// </summary>
        private void UpdateButtons()
        {
            switch (selectedItem)
            {
                case (int)eMainButtons.Stage:
                    {
                        stageButton.SetButtonState(eButtonState.Selected);
                        schoolButton.SetButtonState(eButtonState.NotSelected);
                        recordButton.SetButtonState(eButtonState.NotSelected);
                        garageButton.SetButtonState(eButtonState.NotSelected);
                        staffButton.SetButtonState(eButtonState.NotSelected);

                        break;
                    }
                case (int)eMainButtons.School:
                    {
                        stageButton.SetButtonState(eButtonState.NotSelected);
                        schoolButton.SetButtonState(eButtonState.Selected);
                        recordButton.SetButtonState(eButtonState.NotSelected);
                        garageButton.SetButtonState(eButtonState.NotSelected);
                        staffButton.SetButtonState(eButtonState.NotSelected);

                        break;
                    }
                case (int)eMainButtons.Record:
                    {
                        stageButton.SetButtonState(eButtonState.NotSelected);
                        schoolButton.SetButtonState(eButtonState.NotSelected);
                        recordButton.SetButtonState(eButtonState.Selected);
                        garageButton.SetButtonState(eButtonState.NotSelected);
                        staffButton.SetButtonState(eButtonState.NotSelected);
                        break;
                    }
                case (int)eMainButtons.Garage:
                    {
                        stageButton.SetButtonState(eButtonState.NotSelected);
                        schoolButton.SetButtonState(eButtonState.NotSelected);
                        recordButton.SetButtonState(eButtonState.NotSelected);
                        garageButton.SetButtonState(eButtonState.Selected);
                        staffButton.SetButtonState(eButtonState.NotSelected);

                        break;
                    }
                case (int)eMainButtons.Credits:
                    {
                        stageButton.SetButtonState(eButtonState.NotSelected);
                        schoolButton.SetButtonState(eButtonState.NotSelected);
                        recordButton.SetButtonState(eButtonState.NotSelected);
                        garageButton.SetButtonState(eButtonState.NotSelected);
                        staffButton.SetButtonState(eButtonState.Selected);

                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// Advances every light and the logo each frame. The trial text is animated only in trial
        /// mode, which matches when Draw shows it.
        /// </summary>
        private void UpdateDecoration(GameTime gameTime)
        {
            for (int i = 0; i < NUM_SMALL_SPOTLIGHTS; i++)
                smallSpotLights[i].Update(gameTime);

            for (int i = 0; i < NUM_BIG_SPOTLIGHTS; i++)
                bigSpotLights[i].Update(gameTime);

            for (int i = 0; i < NUM_TOWER_LIGHTS; i++)
                towerLights[i].Update(gameTime);

            for (int i = 0; i < NUM_BUILDING_LIGHTS; i++)
                buildingLights[i].Update(gameTime);

            logo.Update(gameTime);

            if (game.GetIsTrialMode())
            {
                 buyFullVersion.Update(gameTime);
            }
        }

        #endregion
    }
}
