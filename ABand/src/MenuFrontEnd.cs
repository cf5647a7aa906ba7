/*
 * Runs the title screen as a small state machine driven by Update. The screen fades in from black,
 * then waits for a signed-in player to press Start. It waits while storage loads the profile, then
 * fades back to black and opens either drum kit selection or the main menu. ProcessInput is only
 * reached from the Wait state, and its behaviour splits on hasBeenInit. On later visits it listens
 * for Back to exit and Start to leave, and CheckCode tracks two button sequences that unlock an
 * easter egg or toggle autoPlay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace ABand
{
    /// <summary>
    /// The main menu.
    /// </summary>
    public class MenuFrontEnd : Menu
    {
        /// <summary>
        /// Intro fades the black overlay away, and Wait reads input. LoadProfile waits on storage,
        /// and Out fades the overlay back in and counts down before switching menus.
        /// </summary>
        private enum eState
        {
            Intro,
            Wait,
            LoadProfile,
            Out
        }

        /// <summary>
        /// Alpha units per second, so a full 255 fade takes 1.7 seconds.
        /// </summary>
        private const float BG_FADE_SPEED = 150.0f;
        private const float FADE_SPEED = 150.0f;
        private const float MIN_FADE = 40.0f;
        private const float MAX_FADE = 255.0f;
        /// <summary>
        /// Counted in Update calls rather than time. At 60 updates a second it lasts 5 seconds.
        /// </summary>
        private const int AUTOSAVE_TIME = 300;

        /// <summary>
        /// Covers the whole 1280x720 screen for the fade overlay.
        /// </summary>
        private readonly Rectangle rec = new Rectangle(0, 0, 1280, 720);
        private Color bgColor = Color.Black;

        /// <summary>
        /// This value is not reset when the menu restarts. Once it has reached zero, a later Out
        /// state switches menus on its first frame.
        /// </summary>
        private int timerAutoSave = AUTOSAVE_TIME;

        private readonly BlinkObj pressStart;
        private readonly BlinkObj popUpCentre;
        private readonly BlinkObj popUpRight;
        private readonly BlinkObj popUpLeft;
        private readonly BlinkObj logo;

        private const int KONAMI_LENGTH = 10;
        private const int MORTAL_LENGTH = 7;

        /// <summary>
        /// Each index counts how many steps of its sequence have matched so far. It equals the
        /// sequence length when the sequence is complete.
        /// </summary>
        private readonly eInput[] codeKonami = new eInput[KONAMI_LENGTH];
        private readonly eInput[] codeMortal = new eInput[MORTAL_LENGTH];
        private int codeKonamiID;
        private int codeMortalID;
        private bool hasBeenInit;
        private eState state;

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuFrontEnd(Game1 game)
            : base(game, 10)
        {
            pressStart = new BlinkObj(CommonText.MFE_PRESS_START, FADE_SPEED, MAX_FADE, MIN_FADE, Strings.SPLASH_Start, eAlignment.Centre);
            popUpCentre = new BlinkObj(Common.MFE_POPUP_CENTRE, FADE_SPEED, MAX_FADE, MIN_FADE, 1);
            popUpLeft = new BlinkObj(Vector2.Zero, FADE_SPEED, MAX_FADE, MIN_FADE, 2);
            popUpRight = new BlinkObj(Common.MFE_POPUP_RIGHT, FADE_SPEED, MAX_FADE, MIN_FADE, 3);
            logo = new BlinkObj(Common.MFE_LOGO, FADE_SPEED, MAX_FADE, MIN_FADE, 7);

            // Up, Up, Down, Down, Left, Right, Left, Right, Snare1, A. Completion is only acted on
            // when Start is pressed.
            codeKonami[0] = eInput.Up;
            codeKonami[1] = eInput.Up;
            codeKonami[2] = eInput.Down;
            codeKonami[3] = eInput.Down;
            codeKonami[4] = eInput.Left;
            codeKonami[5] = eInput.Right;
            codeKonami[6] = eInput.Left;
            codeKonami[7] = eInput.Right;
            codeKonami[8] = eInput.Snare1;
            codeKonami[9] = eInput.A;

            // A, Snare1, A, Y, A, Snare1, Snare1.
            codeMortal[0] = eInput.A;
            codeMortal[1] = eInput.Snare1;
            codeMortal[2] = eInput.A;
            codeMortal[3] = eInput.Y;
            codeMortal[4] = eInput.A;
            codeMortal[5] = eInput.Snare1;
            codeMortal[6] = eInput.Snare1;
        }

        /// <summary>
        /// Load the content fot the menu.
        /// </summary>
        /// <param name="newSpriteBatch">A sprite batch.</param>
        public void LoadContent(SpriteBatch newSpriteBatch)
        {
            LoadContent(newSpriteBatch, @"Content\Textures\HDReady\Menu\FrontEnd\FrontEnd");
        }

        /// <summary>
        /// Updates the game mode.
        /// </summary>
        /// <param name="gameTimeIn">The game time.</param>
        public override void Update(GameTime gameTimeIn)
        {
            // Converted to seconds so fades scale with frame time. For example, a 16.7 ms frame
            // gives 0.0167 s, so alpha moves by about 2.5 per frame.
            float elapsedS = (float) gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000;
            IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));

            switch (windowState) 
            { 
                // Each time the menu opens, the overlay is made opaque, both sequences restart and
                // the fade-in begins again.
                case eWindowState.Starting: 
                    Game1.SetRichPresence(GamerPresenceMode.SettingUp);
                    bgColor.A = (byte) 255;
                    codeKonamiID = 0;
                    codeMortalID = 0;
                    state = eState.Intro; 
                    break; 
            }

            switch (state)
            {
                case eState.Intro:
                    // Clamped at 0 before the byte cast. For example, alpha 2 minus 2.5 gives 0
                    // rather than wrapping.
                    bgColor.A = (byte)MoreMathHelper.ClampMin(bgColor.A - elapsedS * BG_FADE_SPEED, 0);
                    // Input is only read once the overlay is fully transparent.
                    state = bgColor.A == 0 ? eState.Wait : eState.Intro;
                    break;

                case eState.Wait:
                    IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
                    // The returned menu is ignored; ProcessInput and CheckCode move this screen on
                    // by setting state.
                    ProcessInput(inputManager, gameTimeIn);
                    break;

                case eState.LoadProfile:
                    // ProcessInput has already set the load mode. The screen leaves once the game
                    // reports storage is no longer active.
                    if (!game.IsStorageActive())
                    {
                        state = eState.Out;
                    }
                    break;

                case eState.Out:
                    // Fades the overlay back to opaque while the timer runs, so the menu switch
                    // happens behind a dark screen.
                    bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + elapsedS * BG_FADE_SPEED, MAX_FADE); // to out
                    timerAutoSave = MoreMathHelper.ClampMinInt(timerAutoSave - 1, 0);
                    if (timerAutoSave == 0)
                    {
                        IMenuManagerService menu = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
                        IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        // The game is initialised on the first pass only. The same flag switches
                        // ProcessInput and Draw to their later behaviour.
                        if (!hasBeenInit)
                        {
                            game.InitGame();
                            hasBeenInit = true;
                        }

                        // Without a chosen kit the player goes to drum selection first, and the
                        // playlist is not started on that path.
                        if (profile.GetDrumKit() == eDrumkitType.NotSelected)
                        { // If drumkit not selected go to drumkit select.
                            menu.ActivateMenu(eGameState.MenuDrumSelect, eTypeMenu.MenuDrumSelect);
                        }
                        else
                        { // to main
                            audio.SetPlaylistState(ePlaylistState.Play);
                            menu.ActivateMenu(eGameState.MenuMain, eTypeMenu.MenuMain);
                        }
                    } // endif timerOut
                    break;
            } // end State

            // The blinking elements animate every frame in every state.
            pressStart.Update(gameTimeIn);
            popUpCentre.Update(gameTimeIn);
            popUpLeft.Update(gameTimeIn);
            popUpRight.Update(gameTimeIn);
            logo.Update(gameTimeIn);
            base.Update(gameTimeIn);
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw()
        {
            // Drawn back to front: background, pop-ups, text, line and logo, then the fade overlay
            // over all of them.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(0), Color.White); // Back

            popUpCentre.Draw(spriteBatch, spriteSheet);
            popUpLeft.Draw(spriteBatch, spriteSheet);
            popUpRight.Draw(spriteBatch, spriteSheet);
            pressStart.DrawText(game, spriteBatch);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MFE_LINE, spriteSheet.GetSpritePosition(5), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MFE_LOGO, spriteSheet.GetSpritePosition(6), Color.White);
            logo.Draw(spriteBatch, spriteSheet);

            // The overlay is skipped entirely once it is fully transparent.
            if (bgColor.A > 0) spriteBatch.Draw(spriteSheet.GetSingleTexture, rec, spriteSheet.GetSpritePosition(8), bgColor); // Fade

            // The autosave notice shows only on the first pass, while fading out, and once the
            // overlay is darker than 140. It is drawn after the overlay so it stays visible.
            if ((!hasBeenInit) && (state == eState.Out) && (bgColor.A > 140))
            { // autosave
                game.DrawText16(spriteBatch, eAlignment.Centre, Strings.MFE_AutoSave, CommonText.MFE_AUTOSAVE, Common.M_COLOR_LIGHTGRAY);
                spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MFE_SAVE_LOGO, spriteSheet.GetSpritePosition(9), Color.White, 0.0f, Vector2.Zero, 0.79f, SpriteEffects.None, 1.0f);
            }

            // After initialisation the Back prompt is shown, matching the Back-to-exit check in
            // ProcessInput.
            if (hasBeenInit)
            {
                buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.Back, Common.M_BUTTON_B, 0.4f);
                game.DrawString14(spriteBatch, eAlignment.Left, Strings.MFE_Exit, CommonText.MFE_EXIT, 0.0f, Common.M_COLOR_LIGHTGRAY);
            }
        }

        /// <summary>
        /// Process input in the menu.
        /// </summary>
        /// <param name="inputManager">The input manager.</param>
        /// <param name="gameTime">The game time.</param>
        /// <returns>Returns which sub menu to active.</returns>
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            // After initialisation, Start goes through CheckCode and Back exits the game.
            if (hasBeenInit)
            { // Cheat codes
                CheckCode(inputManager);
                if (inputManager.WasPressed(eInput.Back)) game.Exit();
            }
            else
            {
                // Pads are scanned from One to Four, and the first with Start held is handled. The
                // break stops the scan at that pad even if it is not signed in. Because the held
                // state is read rather than a new press, this repeats on every frame Start stays
                // down.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                { // Look for player pressing start.
                    if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed)
                    {
                        SignedInGamer gamer = Gamer.SignedInGamers[i];
                        if (gamer == null)
                        { // If Player is not signed in show sign in dialog
                            // The sign-in dialog is not reopened while the Guide is already
                            // showing. This matters because a held Start would otherwise request
                            // it every frame.
                            if (!Guide.IsVisible)
                            {
                                Guide.ShowSignIn(1, false);
                            }
                        }
                        else
                        { // Start Loading
                            // LoadProfile then waits for this load to finish through
                            // IsStorageActive.
                            game.SetLoadSaveMode(eSaveLoadMode.LoadAll);
                            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                            audio.PlayMenuEnter();
                            // The pad that pressed Start becomes the player the input manager
                            // reads from.
                            inputManager.SetPlayerIndex(i);
                            state = eState.LoadProfile;
                        }
                        break;
                    }
                }
            }
            // Always returns this menu, so no sub menu is ever chosen here.
            return this;
        }

        /// <summary>
        /// Checks the input against the cheat code sequences.
        /// </summary>
        /// <param name="inputManager">The input manager.</param>
        private void CheckCode(IInputManagerInterface inputManager)
        {
            // Only the first button matched in this else-if chain counts on a frame. A press
            // advances a sequence if it is the next expected input; otherwise the sequence drops
            // to 0 without being rechecked as a first step. For example, Up, Up, Up goes 1, 2, 0.
            if (inputManager.WasPressed(eInput.Up))
            {
                // The index reaches KONAMI_LENGTH on a full match, so it is checked before the
                // array is read.
                codeKonamiID = (codeKonamiID < KONAMI_LENGTH && codeKonami[codeKonamiID] == eInput.Up) ? codeKonamiID + 1 : 0;
                // Directions appear only in the Konami sequence, so any direction breaks the other
                // one.
                codeMortalID = 0;
            }
            else if (inputManager.WasPressed(eInput.Down))
            {
                codeKonamiID = (codeKonamiID < KONAMI_LENGTH && codeKonami[codeKonamiID] == eInput.Down) ? codeKonamiID + 1 : 0;
                codeMortalID = 0;
            }
            else if (inputManager.WasPressed(eInput.Left))
            {
                codeKonamiID = (codeKonamiID < KONAMI_LENGTH && codeKonami[codeKonamiID] == eInput.Left) ? codeKonamiID + 1 : 0;
                codeMortalID = 0;
            }
            else if (inputManager.WasPressed(eInput.Right))
            {
                codeKonamiID = (codeKonamiID < KONAMI_LENGTH && codeKonami[codeKonamiID] == eInput.Right) ? codeKonamiID + 1 : 0;
                codeMortalID = 0;
            }
            else if (inputManager.WasPressed(eInput.A))
            {
                // A is part of both sequences and advances each independently.
                codeKonamiID = (codeKonamiID < KONAMI_LENGTH && codeKonami[codeKonamiID] == eInput.A) ? codeKonamiID + 1 : 0;
                codeMortalID = (codeMortalID < MORTAL_LENGTH && codeMortal[codeMortalID] == eInput.A) ? codeMortalID + 1 : 0;
            }
            else if (inputManager.WasPressed(eInput.Snare1))
            {
                codeKonamiID = (codeKonamiID < KONAMI_LENGTH && codeKonami[codeKonamiID] == eInput.Snare1) ? codeKonamiID + 1 : 0;
                codeMortalID = (codeMortalID < MORTAL_LENGTH && codeMortal[codeMortalID] == eInput.Snare1) ? codeMortalID + 1 : 0;
            }
            else if (inputManager.WasPressed(eInput.X))
            {
                // X is in neither sequence, so it breaks both.
                codeKonamiID = 0;
                codeMortalID = 0;
            }
            else if (inputManager.WasPressed(eInput.Y))
            {
                codeKonamiID = 0;
                codeMortalID = (codeMortalID < MORTAL_LENGTH && codeMortal[codeMortalID] == eInput.Y) ? codeMortalID + 1 : 0;
            }
            else if (inputManager.WasPressed(eInput.Start))
            {
                IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audio.PlayMenuEnter();
                // Start always leaves the screen. The sequences are judged only at this moment,
                // and the Konami check comes first.
                state = eState.Out;
                if (codeKonamiID == KONAMI_LENGTH)
                { // Konami code
                    IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
                    profile.UnlockEasterEgg();
                    // Asks for the profile to be saved so the unlocked easter egg is stored.
                    game.SetLoadSaveMode(eSaveLoadMode.SaveProfile);
                    audio.PlayFX(eFXSound.RetroGame);
                }
                else if (codeMortalID == MORTAL_LENGTH)
                {
                    // This is a toggle, so completing the sequence again turns autoPlay back off.
                    game.autoPlay = !game.autoPlay;
                    audio.PlayFX(eFXSound.EvilLaugh);
                }
            }
        }
    }
}
