/*
 * Runs the screens around a degree: a title popup and then a challenge popup slide in from the
 * right while a wheel rotation value speeds up and slows down, and after the degree has been
 * played a success or failure panel fades in over the scene. Update advances one state value and
 * Draw reads that state and the popup positions Update last wrote. SetResult is how gameplay hands
 * control back. The return to the school menu happens only through FadeOut, which fades to black,
 * requests a profile save if one is pending, and resets everything for the next visit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using ContentBeat;

namespace ABand
{
    class DegreeIntro
    {
        /// <summary>
        /// Popups start off-screen right at POPUP_MAX and leave off-screen left at POPUP_MIN; both
        /// lie outside the 1280-wide recBg area.
        /// </summary>
        private const float POPUP_MAX = 1300;
        private const float POPUP_MIN = -700;
        /// <summary>
        /// Serves both as the divisor that turns elapsed milliseconds into seconds (t) and as the
        /// per-second slide of each damper target, so changing it changes both the time scale and
        /// the slide speed.
        /// </summary>
        private const float POPUP_SPEED = 1000;

        /// <summary>
        /// Wheel speed gained per second of Title time; from rest the wheel reaches MAX_SPEED after
        /// 3.5 s.
        /// </summary>
        private const float INC_SPEED = 1;
        private const float MAX_SPEED = 3.5f;
        private const float MIN_SPEED = 0.5f;

        /// <summary>
        /// Overlay alpha units per second; at 60 fps this is about 2.08 per frame before the byte
        /// cast truncates it.
        /// </summary>
        private const float FADE_SPEED = 125;

        /// <summary>
        /// Title and Beats are the intro popups, Result and GameOver follow SetResult, Reward runs
        /// the profile's reward animation, and FadeOut leads back to the menu.
        /// </summary>
        enum eState
        {
            Title,
            Beats,
            Reward,
            Result,
            GameOver,
            FadeOut
        }

        private readonly Game1 game;
        private eState state;
        /// <summary>
        /// Set when Reward ends or is left with B; ActivateMenu turns it into one profile save
        /// request and clears it.
        /// </summary>
        private bool needsSaving;

        private string degreeName = "";
        private string difficulty = "";

        private readonly DegreeManager degreeManager;
        private readonly ButtonHelper buttonHelper;

        /// <summary>
        /// Only X is animated; Y is fixed in the constructor, and drawing compares the whole vector
        /// with the rest position to decide whether to add text.
        /// </summary>
        private Vector2 popup0_pos = Vector2.Zero;
        /// <summary>
        /// Update moves targetValue linearly, then calls the damper's Update and uses CurrentValue
        /// as the displayed X.
        /// </summary>
        private readonly FloatDamper damperPopup0;
        private Vector2 popup1_pos = Vector2.Zero;
        private readonly FloatDamper damperPopup1;

        /// <summary>
        /// wheelSpeed scales how fast wheelRotation changes, and the rotation is read elsewhere
        /// only through GetWheelRotation.
        /// </summary>
        private float wheelSpeed;
        private float wheelRotation;

        private readonly Rectangle recBg = new Rectangle(0, 0, 1280, 720);
        /// <summary>
        /// Only the alpha of this colour is animated; it is the opacity of the full-screen overlay
        /// sprite.
        /// </summary>
        private Color bgColor = Color.Black;

        public DegreeIntro(Game1 gameIn, DegreeManager manager, ButtonHelper buttonHelperIn)
        {
            game = gameIn;
            degreeManager = manager;
            buttonHelper = buttonHelperIn;

            popup0_pos.Y = Common.SC_POPUP_0.Y;
            damperPopup0 = new FloatDamper(POPUP_MAX, 0.15f);

            popup1_pos.Y = Common.SC_POPUP_1.Y;
            damperPopup1 = new FloatDamper(POPUP_MAX, 0.15f);

            // Reset writes into both dampers, so it has to run after they are created; it also
            // starts in Title with a fully opaque overlay.
            Reset();
        }

        public void Update(GameTime gameTime)
        {
            IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

            // start back
            if (inputManager.WasPressed(eInput.B))
            {
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayMenuBack();

                // Leaving Reward with B still marks a save, just as finishing it does; leaving any
                // other state with B marks none.
                if (state == eState.Reward) needsSaving = true;
                state = eState.FadeOut;
                // Returning here skips the switch, so no other input is handled on this frame.
                return;
            }

            // Milliseconds divided by 1000 give seconds; at 60 fps t ≈ 0.0167.
            float t = (float)gameTime.ElapsedGameTime.TotalMilliseconds / POPUP_SPEED;

            switch (state)
            {
                case eState.Title:
                    {
                        // Fades the opening black overlay out: 255 − 2.08 = 252.9 truncates to
                        // 252, so alpha drops 3 per frame at 60 fps and clears in about 85 frames.
                        bgColor.A = (byte)MoreMathHelper.ClampMin(bgColor.A - (t * FADE_SPEED), 0);

                        // The target slides left by 1000 units per second and stops at the rest X,
                        // with the damper easing the shown value behind it.
                        damperPopup0.targetValue = MoreMathHelper.ClampMin(damperPopup0.targetValue - (t * POPUP_SPEED), Common.SC_POPUP_0.X);
                        damperPopup0.Update(t);
                        // Values within 0.2 of rest snap to it exactly, because both the advance
                        // check and the text drawing test for exact equality with the rest
                        // position.
                        popup0_pos.X = damperPopup0.CurrentValue < Common.SC_POPUP_0.X + 0.2f ? Common.SC_POPUP_0.X : damperPopup0.CurrentValue;

                        wheelSpeed = MoreMathHelper.ClampMax(wheelSpeed + (t * INC_SPEED), MAX_SPEED); ;
                        wheelRotation += t * wheelSpeed;

                        if (inputManager.WasPressed(eInput.A))
                        {
                            // move to next state
                            if (popup0_pos.X == Common.SC_POPUP_0.X)
                            {
                                IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                                audioService.PlayFX(eFXSound.TicketOut);
                                audioService.PlayFX(eFXSound.TicketIn);

                                // Zeroing alpha here means a later Result or GameOver fade starts
                                // from transparent.
                                bgColor.A = 0;
                                state = eState.Beats;
                            }
                            // small triggering animation
                            else
                            {
                                // An A press before the popup settles only skips the slide:
                                // position, damper value and target all jump to rest, so the next
                                // A passes the equality test.
                                popup0_pos.X = damperPopup0.CurrentValue = damperPopup0.targetValue = Common.SC_POPUP_0.X;
                            }
                        }
                        break;
                    }
                case eState.Beats:
                    {
                        // While the title popup is still leaving, the wheel brakes at twice the
                        // spin-up rate down to 0.5 and turns backwards; once the popup is gone the
                        // wheel turns forward and speeds up again.
                        if (popup0_pos.X > POPUP_MIN)
                        {
                            wheelSpeed = MoreMathHelper.ClampMin(wheelSpeed - (t * INC_SPEED * 2), MIN_SPEED); ;
                            wheelRotation -= t * wheelSpeed;

                            damperPopup0.targetValue = MoreMathHelper.ClampMin(damperPopup0.targetValue - (t * POPUP_SPEED), POPUP_MIN);
                            damperPopup0.Update(t);
                            popup0_pos.X = damperPopup0.CurrentValue < POPUP_MIN + 0.2f ? POPUP_MIN : damperPopup0.CurrentValue;
                        }
                        else
                        {
                            wheelSpeed = MoreMathHelper.ClampMax(wheelSpeed + (t * INC_SPEED), MAX_SPEED); ;
                            wheelRotation += t * wheelSpeed;
                        }

                        // The challenge popup slides in while the title popup slides out, with the
                        // same snap-to-rest rule.
                        damperPopup1.targetValue = MoreMathHelper.ClampMin(damperPopup1.targetValue - (t * POPUP_SPEED), Common.SC_POPUP_1.X);
                        damperPopup1.Update(t);
                        popup1_pos.X = damperPopup1.CurrentValue < Common.SC_POPUP_1.X + 0.2f ? Common.SC_POPUP_1.X : damperPopup1.CurrentValue;

                        if (inputManager.WasPressed(eInput.A))
                        {
                            // move to degree mode
                            if (popup1_pos.X == Common.SC_POPUP_1.X)
                            {
                                // Generic start to degree
                                IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                                audioService.PlayFX(eFXSound.TicketOut);
                                audioService.PlayFX(eFXSound.DegreeCounter);

                                // The title popup's position and damper value jump back to
                                // POPUP_MAX; its targetValue is not touched here.
                                popup0_pos.X = damperPopup0.CurrentValue = POPUP_MAX;
                                // Gameplay is handed to the degree manager in Wait; this object
                                // stays in Beats until SetResult moves it on.
                                degreeManager.SetState(gameTime, eGameplayState.Wait);
                            }
                            // small triggering animation
                            else
                            {
                                // Skips both slides at once: the title popup goes straight off to
                                // the left and the challenge popup straight to its rest spot.
                                popup0_pos.X = damperPopup0.CurrentValue = damperPopup0.targetValue = POPUP_MIN;
                                popup1_pos.X = damperPopup1.CurrentValue = damperPopup1.targetValue = Common.SC_POPUP_1.X;
                            }
                        }
                        break;
                    }
                case eState.GameOver:
                    {
                        IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        // This random check runs on every GameOver frame, so the Snake effect can
                        // start again many times while the panel is shown.
                        if (MoreMathHelper.GetRandomTrue(50)) audioService.PlayFX(eFXSound.Snake);

                        // The overlay fades up to the background colour's own alpha, not to 255.
                        bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (t * FADE_SPEED), Common.M_COLOR_BACKGROUND.A);

                        if (inputManager.WasPressed(eInput.A))
                        {
                            // An A press during the fade only completes it; only a press on the
                            // fully faded panel leaves.
                            if (bgColor.A < Common.M_COLOR_BACKGROUND.A)
                            {
                                bgColor.A = Common.M_COLOR_BACKGROUND.A;
                            }
                            else
                            {
                                audioService.StopFXLoop();
                                audioService.PlayMenuEnter();
                                state = eState.FadeOut;
                            }
                        }

                        // retry
                        if (inputManager.WasPressed(eInput.X))
                        {
                            audioService.StopFXLoop();
                            audioService.PlayFX(eFXSound.MetronomeChallenge);
                            audioService.PlayFX(eFXSound.FireLoop);
                            audioService.PlayMenuEnter();

                            // Retry restarts the degree in Wait and returns to Beats with the
                            // overlay cleared, skipping Title; the popups keep their current
                            // positions.
                            degreeManager.SetState(gameTime, eGameplayState.Wait);
                            state = eState.Beats;

                            bgColor.A = 0;
                        }

                        break;
                    }
                case eState.Result:
                    {
                        // Same fade and two-press rule as GameOver.
                        bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (t * FADE_SPEED), Common.M_COLOR_BACKGROUND.A);

                        if (inputManager.WasPressed(eInput.A))
                        {
                            if (bgColor.A < Common.M_COLOR_BACKGROUND.A)
                            {
                                bgColor.A = Common.M_COLOR_BACKGROUND.A;
                            }
                            else
                            {
                                IProfileService profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                                // UnlockInChallenge picks the branch: true shows the reward
                                // animation, false goes straight to FadeOut without marking a
                                // save.
                                int id = degreeManager.GetSelectedDegreeID();

                                // unlock in challenges
                                state = profileManager.UnlockInChallenge(id)
                                        ? eState.Reward
                                        : eState.FadeOut;
                            }
                        }
                        break;
                    }
                case eState.Reward:
                    {
                        bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (t * FADE_SPEED), Common.M_COLOR_BACKGROUND.A);

                        IProfileService profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                        // UpdateReward returning false ends the reward; the save itself is
                        // requested later by ActivateMenu.
                        if (!profileManager.UpdateReward(gameTime))
                        {
                            state = eState.FadeOut;
                            needsSaving = true;
                        }

                        break;
                    }
                case eState.FadeOut:
                    {
                        // Fades to 255 and calls ActivateMenu on the following frame; from 0 at 60
                        // fps alpha rises 2 per frame, so about 128 frames pass first.
                        if (bgColor.A < 255)
                        {
                            bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + (t * FADE_SPEED), 255);
                        }
                        else
                        {
                            ActivateMenu();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Slides only the challenge popup off to the left with the same damper and snap rule as
        /// Update; it does not read or change state.
        /// </summary>
        public void UpdatePopup1Out(GameTime gameTime)
        {
            float t = (float)gameTime.ElapsedGameTime.TotalMilliseconds / POPUP_SPEED;

            damperPopup1.targetValue = MoreMathHelper.ClampMin(damperPopup1.targetValue - (t * POPUP_SPEED), POPUP_MIN);
            damperPopup1.Update(t);
            popup1_pos.X = damperPopup1.CurrentValue < POPUP_MIN + 0.2f ? POPUP_MIN : damperPopup1.CurrentValue;
        }

        /// <summary>
        /// Draws for the same state Update uses; the full-screen overlay is sprite 39 tinted by
        /// bgColor, so its opacity is the alpha Update animates.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            switch (state)
            {
                case eState.Title:
                    {
                        DrawPopupTitle(spriteBatch, spriteSheet);

                        // In Title the overlay covers the popup while it fades out from black and
                        // is skipped once fully transparent.
                        if (bgColor.A > 0)
                        {
                            spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg,
                                             spriteSheet.GetSpritePosition(39), bgColor);
                        }
                        break;
                    }
                case eState.Beats:
                    {
                        // The title popup is drawn only until it reaches POPUP_MIN, matching the
                        // branch in Update.
                        if (popup0_pos.X > POPUP_MIN)
                        {
                            DrawPopupTitle(spriteBatch, spriteSheet);
                        }

                        DrawPopupChallenge(spriteBatch, spriteSheet);

                        break;
                    }
                case eState.Result:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg,
                                             spriteSheet.GetSpritePosition(39), bgColor);

                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MSN_POPUP_SUCCESS,
                                         spriteSheet.GetSpritePosition(40), Color.White);

                        game.DrawString14(spriteBatch, eAlignment.Centre, degreeName, CommonText.S_SUCCESS_1, 0, Common.M_COLOR_ORANGE);
                        game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Completed, CommonText.S_SUCCESS_2, 0, Common.M_COLOR_ORANGE);
                        break;
                    }
                case eState.GameOver:
                    // The overlay is drawn first so the failure panel, text and the X retry prompt
                    // sit on top of it.
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg,
                                             spriteSheet.GetSpritePosition(39), bgColor);

                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MSN_POPUP_FAIL,
                                         spriteSheet.GetSpritePosition(3), Color.White);
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MSN_LOGO_FAIL,
                                         spriteSheet.GetSpritePosition(4), Color.White);

                    game.DrawString14(spriteBatch, eAlignment.Centre, degreeName, CommonText.S_FAIL_NAME, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Failed, CommonText.S_FAIL_STRING, 0, Common.M_COLOR_ORANGE);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Repeat, CommonText.S_FAIL_REPEAT, 0, Common.M_COLOR_LIGHTGRAY);

                    buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.X, CommonText.S_FAIL_BUTTON_X, 0.35f);

                    break;
                case eState.Reward:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg,
                                             spriteSheet.GetSpritePosition(39), bgColor);

                        // The reward graphics come from the profile service, matching UpdateReward
                        // in Update.
                        IProfileService profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
                        profileManager.DrawReward(spriteBatch);
                        break;
                    }
                case eState.FadeOut:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg,
                                             spriteSheet.GetSpritePosition(39), bgColor);
                        break;
                    }
            }

            // things get drawn on top of last state so need this always

            buttonHelper.DrawABButton(spriteBatch, spriteSheet);
        }

        /// <summary>
        /// Draws only the challenge popup sprite at its current position, without text; it pairs
        /// with UpdatePopup1Out.
        /// </summary>
        public void DrawPopupChallengeOut(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, popup1_pos,
                             spriteSheet.GetSpritePosition(6), Color.White);
        }

        /// <summary>
        /// difficulty is compared by value with the Easy and Pro strings when drawing: Easy gives
        /// one icon, Pro three, and any other value two.
        /// </summary>
        public void SetInfo(string name, string diff)
        {
            degreeName = name;
            difficulty = diff;
        }

        /// <summary>
        /// bgColor.A is not changed here, so the Result or GameOver fade starts from the current
        /// alpha, which is 0 after leaving Title.
        /// </summary>
        public void SetResult(bool completed)
        {
            IAudioManagerService audioManager;
            if (completed)
            {
                audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayFX(eFXSound.Jungle);
                audioManager.PlayFX(eFXSound.Gorilla);

                state = eState.Result;
            }
            else
            {
                audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayFX(eFXSound.AmbianceFail);
                audioManager.PlayFX(eFXSound.Snake);

                state = eState.GameOver;
            }
        }

        public float GetWheelRotation()
        {
            return wheelRotation;
        }

        /// <summary>
        /// Puts both popups off-screen right with their dampers at rest there, stops the wheel and
        /// makes the overlay opaque so Title fades in from black; needsSaving is left as it is.
        /// </summary>
        public void Reset()
        {
            state = eState.Title;

            popup0_pos.X = damperPopup0.CurrentValue = damperPopup0.targetValue = POPUP_MAX;
            popup1_pos.X = damperPopup1.CurrentValue = damperPopup1.targetValue = POPUP_MAX;

            wheelSpeed = 0;
            wheelRotation = 0;
            bgColor.A = 0xFF;
        }

        private void ActivateMenu()
        {
            // Reset runs first so the intro is back in Title for the next visit, before the save
            // request, the loop stop and the menu switch.
            Reset();

            if (needsSaving)
            {
                game.SetLoadSaveMode(eSaveLoadMode.SaveProfile);
                needsSaving = false;
            }

            IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioService.StopFXLoop();

            IMenuManagerService menuService = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuService.ActivateSchoolMenu();
        }

        /// <summary>
        /// Text and icons appear only when the popup sits exactly at SC_POPUP_0, which the snap in
        /// Update makes reachable once it settles.
        /// </summary>
        private void DrawPopupTitle(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, popup0_pos,
                             spriteSheet.GetSpritePosition(5), Color.White);

            if (popup0_pos == Common.SC_POPUP_0)
            {
                game.DrawString14(spriteBatch, eAlignment.Centre, degreeName, CommonText.S_POPUP0_NAME, 0, Common.M_COLOR_ORANGE);

                Vector2 vec = CommonText.S_POPUP0_DIFFICULTY;
                // The label is right-aligned to vec, so it ends where the first icon begins; each
                // further icon sits 20 units to the right at half scale.
                game.DrawString14(spriteBatch, eAlignment.Right, Strings.Common_Level + ": ", vec, 0, Common.M_COLOR_ORANGE);
                // easy
                spriteBatch.Draw(spriteSheet.GetSingleTexture, vec,
                                 spriteSheet.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1);

                if (difficulty != Strings.Common_Easy)
                {
                    vec.X = vec.X + 20;
                    // medium
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, vec,
                                     spriteSheet.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1);

                    if (difficulty == Strings.Common_Pro)
                    {
                        vec.X = vec.X + 20;
                        // pro
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, vec,
                                     spriteSheet.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1);
                    }
                }
            }
        }

        private void DrawPopupChallenge(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, popup1_pos,
                             spriteSheet.GetSpritePosition(6), Color.White);

            if (popup1_pos == Common.SC_POPUP_1)
            {
                // challenge name
                game.DrawString14(spriteBatch, eAlignment.Left, degreeName, CommonText.S_C_POPUP1_NAME, 0, Color.White);

                // levels
                Vector2 vec = CommonText.S_C_POPUP1_DIFFICULTY;
                vec.X = vec.X + 40;
                // Unlike the title popup, the label is left-aligned at the original point and the
                // icons start 40 units to the right of it.
                game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Level + ": ", CommonText.S_C_POPUP1_DIFFICULTY, 0, Color.White);
                // easy
                spriteBatch.Draw(spriteSheet.GetSingleTexture, vec,
                                 spriteSheet.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1);

                if (difficulty != Strings.Common_Easy)
                {
                    vec.X = vec.X + 20;
                    // medium
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, vec,
                                     spriteSheet.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1);

                    if (difficulty == Strings.Common_Pro)
                    {
                        vec.X = vec.X + 20;
                        // pro
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, vec,
                                     spriteSheet.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 1);
                    }
                }

                // num beats
                Degree currDegree = degreeManager.GetSelectedDegree();

                // The beat count and the loop below both come from the selected degree.
                game.DrawString14(spriteBatch, eAlignment.Left, (currDegree.GetNumBeats + " " + Strings.S_Beats), CommonText.S_C_POPUP1_BEAT_NUM, 0, Color.White);

                vec = CommonText.S_C_POPUP1_BEAT_NAMES;

                // Drop the names in seperate lines
                for (int i = 0; i < currDegree.GetNumBeats; i++)
                {
                    game.DrawString14(spriteBatch, eAlignment.Left, (i + 1) + ". " + currDegree.GetBeat(i).GetName, vec, 0, Color.White);

                    // Each beat name is 20 units below the previous one and numbered from 1; three
                    // beats sit at Y, Y+20 and Y+40.
                    vec.Y = vec.Y + 20;
                }
            }
        }
    }
}
