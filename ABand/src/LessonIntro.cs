/*
 * Runs the popup sequence around a school drumming lesson: a title card, a beat card with an
 * optional rehearsal mode for free drumming, then either a success, unlock and reward path or a
 * failure screen with retry, and finally a fade back to the school menu. Update and Draw switch on
 * the same eState value. Update changes state on input and timers, and Draw renders the matching
 * popup from spriteSheetIntro. LoadContent must run before SetInfo, because SetInfo picks
 * spriteSheetIntro from the three loaded sheets and Draw reads it. Only SetResult enters Result or
 * GameOver. The alpha of bgColor is shared across states as a full-screen overlay, and needsSaving
 * carries a pending profile save through to ActivateMenu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpriteSheet;

namespace ABand
{
    class LessonIntro
    {
        private readonly Game1 game;                // reference to game instance
        private enum eState                         // current state
        {
            Title,
            Beats,
            Rehearsal,
            Reward,
            Result,
            GameOver,
            FadeOut
        };
        /// <summary>
        /// Set to Title by Reset. Update and Draw both branch on it, so a state added here needs a
        /// case in each.
        /// </summary>
        private eState state;                       // returns current state
        /// <summary>
        /// Set only when leaving the Reward state, either by B or when the reward finishes.
        /// ActivateMenu reads it and clears it; Reset leaves it alone.
        /// </summary>
        private bool needsSaving;                   // whether profile needs saving

        private readonly LessonManager lessonManager;
        private readonly ButtonHelper buttonHelper;

        /// <summary>
        /// Chosen by SetInfo from the three sheets below. It is null until SetInfo has run after
        /// LoadContent, and Draw uses it in every state.
        /// </summary>
        private SpriteSheet.SpriteSheetObj spriteSheetIntro;    // sprite sheet for current lesson popup
        private SpriteSheet.SpriteSheetObj spriteSheetEasy;     // sprite sheet for easy lesson popup
        private SpriteSheet.SpriteSheetObj spriteSheetMed;      // sprite sheet for medium lesson popup
        private SpriteSheet.SpriteSheetObj spriteSheetHard;     // sprite sheet for hard lesson popup

        // background
        private readonly Rectangle recBg = new Rectangle(0, 0, 1280, 720);
        // alpha
        private Color bgColor = Color.Black;
        /// <summary>
        /// Only its alpha changes. During Rehearsal it pulses the test-mode label.
        /// </summary>
        private Color testColor = Color.Black;
        
        // lesson info
        private string beatName = "";
        /// <summary>
        /// SetInfo keeps this at 0..8 for a non-negative index. Draw adds 2 to it to pick the beat
        /// character sprite.
        /// </summary>
        private int lessonIndex = 0;
        /// <summary>
        /// Compared against the localized Strings values, which decide the sprite sheet, the number
        /// of level pips and the special character sprites.
        /// </summary>
        private string difficulty = "";

        // title screen
        private const float INC_SPEED = 0.5f;        // speed acceleration
        /// <summary>
        /// Units per second. In Title, wheelSpeed climbs by INC_SPEED each second, so it goes from
        /// 0 to 5 in 10 seconds.
        /// </summary>
        private const float MAX_SPEED = 5f;          // wheel maximum speed
        /// <summary>
        /// The Beats state stops slowing the wheel at this speed and switches to speeding it up.
        /// </summary>
        private const float MIN_SPEED = 2f;          // wheel minimum speed
        private float wheelSpeed = 0f;               // wheel speed
        private float wheelRotation = 0f;            // wheel rotation

        /// <summary>
        /// Alpha units per second. A full fade from 0 to 255 takes about 255 / 125 = 2.04 seconds.
        /// </summary>
        private const float FADE_SPEED = 125f;       // rate of alpha change
        /// <summary>
        /// Milliseconds. The rehearsal label pulse repeats every 1.5 seconds.
        /// </summary>
        private const float FADE_PERIOD = 1500f;     // rate that text fades

        /// <summary>
        /// constructor
        /// </summary>
        public LessonIntro(Game1 gameIn, LessonManager manager, ButtonHelper buttonHelperIn)
        {
            game = gameIn;
            lessonManager = manager;
            buttonHelper = buttonHelperIn;
            // Puts the screen into its starting state: Title, a stopped wheel and a fully opaque
            // overlay that the title then fades away.
            Reset();
        }

        /// <summary>
        /// load content - load the content required for this screen
        /// </summary>
        public void LoadContent()
        {
            // All three difficulty sheets are loaded up front, so SetInfo can switch between them
            // without loading anything.
            spriteSheetEasy = game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\School\\Lessons\\LessonsIntroEASY");
            spriteSheetMed = game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\School\\Lessons\\LessonsIntroMED");
            spriteSheetHard = game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\School\\Lessons\\LessonsIntroHARD");
        }

        /// <summary>
        /// update
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // get services
            IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

            // check for exit from screen
            if (inputManager.WasPressed(eInput.B) && state != eState.Rehearsal)
            {
                // play sound
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                // B leaves from every state except Rehearsal, where the buttons drive the drums.
                // Pressing B while already in FadeOut plays the sound again and keeps fading.
                audioManager.PlayMenuBack();
                // Leaving a reward early still marks the profile for saving, because the unlock
                // has already been granted by UnlockInLesson.
                if (state == eState.Reward) needsSaving = true;
                state = eState.FadeOut;
                return;
            }

            // Frame time in seconds. For example, 16.67 ms gives 0.01667, so a fade step is about
            // 125 × 0.01667 ≈ 2.08, which the byte cast cuts to 2.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            // switch depending on state
            switch (state)
            {
                // title screen
                case eState.Title:
                    // fade out background
                    if (bgColor.A > 0)
                    {
                        // Reset starts this at 255. Title then lowers it toward 0, and Draw stops
                        // drawing the banner overlay once it reaches 0.
                        bgColor.A = (byte)MoreMathHelper.ClampMin(bgColor.A - (elapsed * FADE_SPEED), 0);
                    }

                    // accelerate wheel in title screen
                    wheelSpeed = MoreMathHelper.ClampMax(wheelSpeed + (elapsed * INC_SPEED), MAX_SPEED);
                    // The rotation is only stored here. GetWheelRotation hands it to whatever
                    // draws the wheel.
                    wheelRotation += elapsed * wheelSpeed;

                    // check for go
                    if (inputManager.WasPressed(eInput.A))
                    {
                        // Skipping ahead clears the overlay at once, so Beats and a later Result
                        // start from a fully clear overlay.
                        bgColor.A = 0;
                        state = eState.Beats;

                        // play sound
                        IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayMenuEnter();
                        audioManager.PlayFX(eFXSound.PaperBall);
                    }
                    break;

                // beats screen
                case eState.Beats:
                    // wheel "blows" in
                    if (wheelSpeed > MIN_SPEED)
                    {
                        // Above MIN_SPEED the speed falls at 1 per second (twice INC_SPEED) and
                        // the wheel turns backwards.
                        wheelSpeed = MoreMathHelper.ClampMin(wheelSpeed - (elapsed * INC_SPEED * 2), MIN_SPEED);
                        wheelRotation -= elapsed * wheelSpeed;
                    }
                    else
                    {
                        // At or below MIN_SPEED the speed rises at 5 per second (ten times
                        // INC_SPEED), up to MAX_SPEED, and the wheel turns forwards.
                        wheelSpeed = MoreMathHelper.ClampMax(wheelSpeed + (elapsed * INC_SPEED * 10), MAX_SPEED);
                        wheelRotation += elapsed * wheelSpeed;
                    }

                    // check for go
                    if (inputManager.WasPressed(eInput.A))
                    {
                        // Starts the lesson through the lesson manager. The state here stays Beats
                        // until SetResult moves it to Result or GameOver.
                        lessonManager.SetState(gameTime, eGameplayState.Wait);

                        // play sound
                        IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayMenuEnter();
                    }

                    // check for test mode
                    if (inputManager.WasPressed(eInput.Back))
                    {
                        // Back switches between Beats and Rehearsal. Rehearsal hands input to the
                        // drums and ignores B, so Back is the only way out of it.
                        state = eState.Rehearsal;
                        
                        // play sound
                        IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayFX(eFXSound.Stamp);
                    }
                    break;

                // rehearsal mode
                case eState.Rehearsal:
                    // get services
                    IAudioManagerService audioPlayer = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    // Called every frame with the input manager, so the pad plays drum sounds
                    // without any scoring.
                    audioPlayer.PlayDrumsSchool(inputManager);

                    // update test color
                    float currentTime = (float)gameTime.TotalGameTime.TotalMilliseconds % FADE_PERIOD;
                    // The time wraps every 1500 ms; for example, 4000 ms of total game time gives
                    // 1000 ms. SinTransition turns that position into an alpha within the bounds
                    // given by 60 and 255.
                    testColor.A = (byte)MoreMathHelper.SinTransition(currentTime, FADE_PERIOD, 60, 255);

                    // wheel turning on
                    wheelRotation += elapsed * wheelSpeed;

                    // check for exit
                    if (inputManager.WasPressed(eInput.Back))
                    {
                        state = eState.Beats;
                        
                        // play sound
                        IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioManager.PlayFX(eFXSound.Stamp);
                    }
                    break;

                // game over
                case eState.GameOver:
                    // get services
                    IAudioManagerService audioManagerLoss = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

                    // play snake noise
                    if (MoreMathHelper.GetRandomTrue(50)) audioManagerLoss.PlayFX(eFXSound.Snake);

                    // fade in background
                    bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (elapsed * FADE_SPEED), Common.M_COLOR_BACKGROUND.A);

                    // check for go
                    if (inputManager.WasPressed(eInput.A))
                    {
                        // The first A press during the fade-in jumps the overlay to full alpha.
                        // Only a press once it is at full alpha leaves the screen, so one press
                        // cannot skip both.
                        if (bgColor.A < Common.M_COLOR_BACKGROUND.A)
                        {
                            bgColor.A = Common.M_COLOR_BACKGROUND.A;
                        }
                        else
                        {
                            // play sound
                            audioManagerLoss.StopFXLoop();
                            audioManagerLoss.PlayMenuEnter();
                            state = eState.FadeOut;
                        }
                    }

                    // check for retry
                    if (inputManager.WasPressed(eInput.X))
                    {
                        // play sound
                        audioManagerLoss.StopFXLoop();
                        // Retry restarts the lesson sounds and the lesson itself without going
                        // back through Title. It also clears the overlay, since Beats draws none.
                        audioManagerLoss.PlayFX(eFXSound.MetronomeChallenge);
                        audioManagerLoss.PlayFX(eFXSound.AmbienceLesson);
                        audioManagerLoss.PlayMenuEnter();

                        // restart lesson
                        lessonManager.SetState(gameTime, eGameplayState.Wait);
                        state = eState.Beats;
                        bgColor.A = 0;
                    }
                    break;

                // result
                case eState.Result:
                    // fade in background
                    bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (elapsed * FADE_SPEED), Common.M_COLOR_BACKGROUND.A);

                    // check for next
                    if (inputManager.WasPressed(eInput.A))
                    {
                        // This is the same two-press rule as GameOver: first finish the fade, then
                        // continue.
                        if (bgColor.A < Common.M_COLOR_BACKGROUND.A)
                        {
                            bgColor.A = Common.M_COLOR_BACKGROUND.A;
                        }
                        else
                        {
                            // unlock in save data
                            IProfileService profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                            // The unlock uses the lesson manager's selected beat ID, not
                            // lessonIndex. A true result from UnlockInLesson shows the reward;
                            // otherwise the screen fades straight out.
                            int beatIndex = lessonManager.GetSelectedBeatID();
                            state = profileManager.UnlockInLesson(beatIndex) ? eState.Reward : eState.FadeOut;
                        }
                    }
                    break;

                // reward
                case eState.Reward:
                    // fade in background
                    bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (elapsed * FADE_SPEED), Common.M_COLOR_BACKGROUND.A);

                    // update reward
                    IProfileService profileRewardManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                    // UpdateReward returns false once the reward display is finished. This path
                    // and leaving the reward with B set needsSaving, so the profile is saved only
                    // after a reward was shown.
                    if (profileRewardManager.UpdateReward(gameTime) == false)
                    {
                        state = eState.FadeOut;
                        needsSaving = true;
                    }
                    break;

                // fade out
                case eState.FadeOut:
                    // fade out background
                    if (bgColor.A < 255) 
                    {
                        // The overlay rises to fully opaque. Only on the frame after it reaches
                        // 255 does ActivateMenu run, so the menu switch happens behind a black
                        // screen.
                        bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (elapsed * FADE_SPEED), 255f);
                    }
                    else
                    {
                        // ActivateMenu resets state to Title, so this branch runs once per exit.
                        ActivateMenu();
                    }
                    break;
            }
        }

        /// <summary>
        /// draw
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            // switch depending on state
            switch (state)
            {
                // title screen
                case eState.Title:
                    // base
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_0, spriteSheetIntro.GetSpritePosition(0), Color.White);

                    // name
                    game.DrawString14(spriteBatch, eAlignment.Centre, beatName, CommonText.S_POPUP0_NAME, 0f, Common.M_COLOR_ORANGE);

                    // difficulty
                    Vector2 pos = CommonText.S_POPUP0_DIFFICULTY;
                    // The label and the first pip share the same anchor,
                    // CommonText.S_POPUP0_DIFFICULTY. The pips are drawn at half scale from sprite
                    // 15.
                    game.DrawString14(spriteBatch, eAlignment.Right, Strings.Common_Level + ": ", CommonText.S_POPUP0_DIFFICULTY, 0f, Common.M_COLOR_ORANGE);
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, pos, spriteSheetIntro.GetSpritePosition(15), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1f);
                    // This gives one pip for Easy, two for any other difficulty and three for Pro.
                    // Each extra pip sits 20 pixels to the right of the one before.
                    if (difficulty != Strings.Common_Easy)
                    {
                        pos.X += 20;
                        spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, pos, spriteSheetIntro.GetSpritePosition(15), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1f);
                        if (difficulty == Strings.Common_Pro)
                        {
                            pos.X += 20;
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, pos, spriteSheetIntro.GetSpritePosition(15), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1f);
                        }
                    }

                    // banner
                    if (bgColor.A > 0f)
                    {
                        // This is drawn last so the fading full-screen overlay covers the whole
                        // title card.
                        spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, recBg, spriteSheetIntro.GetSpritePosition(11), bgColor);
                    }
                    break;

                // beats + rehearsal
                case eState.Beats:
                // Rehearsal draws the same card as Beats. Only the test-mode label text and its
                // colour differ.
                case eState.Rehearsal:
                    // base
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_1, spriteSheetIntro.GetSpritePosition(1), Color.White);

                    // character
                    IProfileService profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                    // With the RB kit, certain difficulty and lesson pairs use sprites 16 to 20
                    // instead of the usual one. Every other case uses 2 + lessonIndex; for
                    // example, lessonIndex 4 gives sprite 6.
                    if (profileManager.GetDrumKit() == eDrumkitType.RB)
                    {
                        if (difficulty == Strings.Common_Easy && lessonIndex == 2)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(16), Color.White);
                        }
                        else if (difficulty == Strings.Common_Easy && lessonIndex == 8)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(17), Color.White);
                        }
                        else if (difficulty == Strings.Common_Medium && lessonIndex == 6)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(16), Color.White);
                        }
                        else if (difficulty == Strings.Common_Pro && lessonIndex == 0)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(16), Color.White);
                        }
                        else if (difficulty == Strings.Common_Pro && lessonIndex == 1)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(17), Color.White);
                        }
                        else if (difficulty == Strings.Common_Pro && lessonIndex == 3)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(18), Color.White);
                        }
                        else if (difficulty == Strings.Common_Pro && lessonIndex == 4)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(19), Color.White);
                        }
                        else if (difficulty == Strings.Common_Pro && lessonIndex == 5)
                        {
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(20), Color.White);
                        }
                        else
                        {
                            // With lessonIndex at 0..8 this picks from sprites 2 to 10, below
                            // sprite 11, which is used for the overlay.
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(2 + lessonIndex), Color.White);
                        }
                    }
                    else
                    {
                        spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.S_POPUP_BEAT, spriteSheetIntro.GetSpritePosition(2 + lessonIndex), Color.White);
                    }

                    // info
                    game.DrawString14(spriteBatch, eAlignment.Centre, beatName, CommonText.S_L_POPUP1_NAME, 0f, Color.Black);
                    
                    // difficulty
                    pos = CommonText.S_L_POPUP1_DIFFICULTY;
                    // Only the pips are moved up 8 pixels. The label text still uses the
                    // unmodified CommonText.S_L_POPUP1_DIFFICULTY.
                    pos.Y -= 8f;
                    // pos was declared in the Title case. C# scopes it over the whole switch
                    // block, so this case must assign it before use, and moving that declaration
                    // would break this case.
                    game.DrawString14(spriteBatch, eAlignment.Right, Strings.Common_Level + ": ", CommonText.S_L_POPUP1_DIFFICULTY, 0f, Color.Black);
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, pos, spriteSheetIntro.GetSpritePosition(15), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1f);
                    
                    // test mode
                    buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.Back, CommonText.S_L_TEST_MODE_BUTTON, 0.4f);
                    // In Rehearsal the label reads as the stop prompt and pulses with testColor.
                    // In Beats it is plain black.
                    game.DrawString14(spriteBatch, eAlignment.Centre, state == eState.Rehearsal ? Strings.MG_StopTestMode : Strings.MG_TestMode, CommonText.S_L_TEST_MODE, 0f, state == eState.Rehearsal ? testColor : Color.Black);
                    
                    // difficulty pt.2
                    if (difficulty != Strings.Common_Easy)
                    {
                        // This continues from the first pip drawn above, so it has the same one,
                        // two or three pip layout as the title card.
                        pos.X += 20;
                        spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, pos, spriteSheetIntro.GetSpritePosition(15), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1f);
                        if (difficulty == Strings.Common_Pro)
                        {
                            pos.X += 20;
                            spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, pos, spriteSheetIntro.GetSpritePosition(15), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1f);
                        }
                    }

                    break;

                // result
                case eState.Result:
                    // The overlay is drawn first, so it dims whatever is behind the popup but not
                    // the popup itself.
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, recBg, spriteSheetIntro.GetSpritePosition(11), bgColor);
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.MSN_POPUP_SUCCESS, spriteSheetIntro.GetSpritePosition(12), Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Centre, beatName, CommonText.S_SUCCESS_1, 0f, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Completed, CommonText.S_SUCCESS_2, 0f, Common.M_COLOR_ORANGE);
                    break;

                // game over
                case eState.GameOver:
                    // The failure popup, its logo, texts and the X retry button all sit on top of
                    // the fading overlay.
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, recBg, spriteSheetIntro.GetSpritePosition(11), bgColor);
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.MSN_POPUP_FAIL, spriteSheetIntro.GetSpritePosition(13), Color.White);
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, Common.MSN_LOGO_FAIL, spriteSheetIntro.GetSpritePosition(14), Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Centre, beatName, CommonText.S_FAIL_NAME, 0f, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Failed, CommonText.S_FAIL_STRING, 0f, Common.M_COLOR_ORANGE);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Repeat, CommonText.S_FAIL_REPEAT, 0f, Common.M_COLOR_LIGHTGRAY);
                    buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.X, CommonText.S_FAIL_BUTTON_X, 0.35f);
                    break;

                // reward
                case eState.Reward:
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, recBg, spriteSheetIntro.GetSpritePosition(11), bgColor);
                    // This reuses the profileManager variable declared in the Beats case, which
                    // has the same switch-block scope as pos.
                    profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                    profileManager.DrawReward(spriteBatch);
                    break;

                // fade out
                case eState.FadeOut:
                    // In FadeOut only the overlay is drawn, rising to opaque before ActivateMenu
                    // switches menus.
                    spriteBatch.Draw(spriteSheetIntro.GetSingleTexture, recBg, spriteSheetIntro.GetSpritePosition(11), bgColor);
                    break;
             }
        }
        
        /// <summary>
        /// Called before the title card is shown, and after LoadContent. Draw depends on the lesson
        /// details and the chosen sheet stored here.
        /// </summary>
        public void SetInfo(string name, string diff, int index)
        {
            // set details
            beatName = name;
            difficulty = diff;
            // For a non-negative index this gives 0..8; for example, 13 gives 4. A negative index
            // keeps its sign under C# remainder.
            lessonIndex = index % 9;

            // load correct sprite sheet
            if (diff == Strings.Common_Easy) spriteSheetIntro = spriteSheetEasy;
            else if (diff == Strings.Common_Medium) spriteSheetIntro = spriteSheetMed;
            else spriteSheetIntro = spriteSheetHard;

            // play sound
            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManager.PlayFX(eFXSound.PaperBall);
        }

        /// <summary>
        /// The only way into Result or GameOver. bgColor.A is left unchanged, so after the title's
        /// A press or a retry it is 0 and the overlay fades in from clear.
        /// </summary>
        public void SetResult(bool completed)
        {
            if (completed)
            {
                // play sound
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayFX(eFXSound.Jungle);
                audioManager.PlayFX(eFXSound.Gorilla);
                // Result waits for A and then asks the profile service whether anything was
                // unlocked.
                state = eState.Result;
            }
            else
            {
                // play sound
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayFX(eFXSound.AmbianceFail);
                audioManager.PlayFX(eFXSound.Snake);
                // GameOver offers A to leave or X to retry.
                state = eState.GameOver;
            }
        }

        /// <summary>
        /// Reset sets this back to 0, so a fresh visit starts with the wheel at its starting angle.
        /// </summary>
        public float GetWheelRotation()
        {
            return wheelRotation;
        }

        /// <summary>
        /// Reached only from FadeOut once the overlay is opaque. It returns the screen to its
        /// starting state and hands control back to the school menu.
        /// </summary>
        private void ActivateMenu()
        {
            // reset
            Reset();

            // save profile for unlocks
            if (needsSaving)
            {
                // Reset does not touch needsSaving, so the flag set in Reward still holds here. It
                // is cleared after the save is requested so a later exit does not save again.
                game.SetLoadSaveMode(eSaveLoadMode.SaveProfile);
                needsSaving = false;
            }

            // play sound
            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            // This stops any looping effect started here or during the lesson before the school
            // menu takes over.
            audioManager.StopFXLoop();

            // return to school
            IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuManager.ActivateSchoolMenu();
        }

        /// <summary>
        /// Restores only the state, the wheel and the overlay alpha. Lesson info, testColor,
        /// needsSaving and spriteSheetIntro keep their values until SetInfo or ActivateMenu changes
        /// them.
        /// </summary>
        private void Reset()
        {
            // set state
            state = eState.Title;

            // reset title screen animation
            wheelSpeed = 0f;
            // Resetting speed as well as rotation makes the title wheel accelerate again from
            // rest.
            wheelRotation = 0f;

            // reset alpha
            bgColor.A = 255;
        }
    }
}
