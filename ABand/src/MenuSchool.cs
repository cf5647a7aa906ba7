/*
 * Runs the school screen, which chooses between a lessons popup and a degree popup, with ambient
 * sound and, on the degree side, rain particles. ProcessInput moves between the two buttons and
 * swaps the looping ambiance. On A, once both popups report their final position, it marks one
 * popup active, ends the window and returns that popup's link. Update runs the active popup, or,
 * when none is active, both popups' background update and base.Update. GetPreviousMenu stops the
 * loops and particles and resets the popups before returning to the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// School Menu
    /// </summary>
    public class MenuSchool : Menu
    {
        //  PopUp Lessons
        private readonly PopUpLessons popUpLessons;
        //  PopUp Degree
        private readonly PopUpDegree popUpDegree;
        private readonly ButtonObj lessonButton;
        private readonly ButtonObj degreeButton;
        private bool isLessonsActive;
        private bool isDegreeActive;

        public MenuSchool(Game1 game)
        : base(game, 46)
        {
            popUpLessons = new PopUpLessons(this.game, this);
            popUpDegree = new PopUpDegree(this.game, this);
            lessonButton = new ButtonObj(this.game, Common.MS_LESSON_BUTTON, Common.MS_LESSON_INK, CommonText.MS_LESSONS,
                Common.MS_LESSON_BUTTON_ORIG, 4, 5,
                Strings.MSC_L_Lessons);
            degreeButton = new ButtonObj(this.game, Common.MS_CHALLENGE_BUTTON, Common.MS_CHALLENGE_INK,
                CommonText.MS_CHALLENGES, Common.MS_CHALLENGE_BUTTON_OR, 6, 7,
                Strings.MSC_C_Challenges);
            // Only the lesson button gets an initial state here, while Reset sets both buttons.
            lessonButton.SetButtonState(eButtonState.Selected);
        }

        /// <summary>
        /// Lessons is added first and degree second, so itemList indices 0 and 1 match selectedItem
        /// and the two buttons.
        /// </summary>
        public void LoadContent(SpriteBatch spriteBatchIn)
        {
            AddMenuItem(popUpLessons);
            AddMenuItem(popUpDegree);
            LoadContent(spriteBatchIn, "Content\\Textures\\HDReady\\Menu\\School\\School");
            popUpLessons.LoadContent(spriteBatch, spriteSheet);
            popUpDegree.LoadContent(spriteBatch, spriteSheet);
        }

        public override void Update(GameTime gameTime)
        {
            // This block sits outside the if/else chain below, so that chain also runs on the
            // first frame.
            if (windowState == eWindowState.Starting)
            {
                Game1.SetRichPresence((GamerPresenceMode) 21);
                // The degree popup's decoration is re-initialised with the current time each time
                // the menu starts.
                popUpDegree.InitDecoration(gameTime);
                game.gameState = eGameState.MenuSchool;
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audioManager.SetPlaylistState(ePlaylistState.FadeOut);
                audioManager.PlayFX(eFXSound.AmbianceMenuLesson);
            }
            // Rich presence is set on every frame a popup is open: mode 21 while lessons is active
            // and 14 while degree is active.
            if (isLessonsActive)
            {
                Game1.SetRichPresence((GamerPresenceMode) 21);
                popUpLessons.Update(gameTime);
            }
            else if (isDegreeActive)
            {
                Game1.SetRichPresence((GamerPresenceMode) 14);
                popUpDegree.Update(gameTime);
            }
            else
            {
                popUpLessons.UpdatePopUpBack(gameTime);
                popUpDegree.UpdatePopUpBack(gameTime);
                // Rain is emitted every frame at a fixed point only while Degree is highlighted
                // and no popup is open.
                if (selectedItem == 1)
                {
                    game.TriggerParticles(eParticleEffects.Rain, new Vector2(950, 50));
                }
                // base.Update runs only when neither popup is active.
                base.Update(gameTime);
            }
            lessonButton.Update(gameTime, selectedItem == 0);
            degreeButton.Update(gameTime, selectedItem == 1);
            // GetRandomTrue(15) is true for 14 of 10000 draws per frame and GetRandomTrue(5) for
            // 4, so footsteps come about three and a half times as often as sirens.
            if (MoreMathHelper.GetRandomTrue(15))
            {
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audioManager.PlayFX(eFXSound.Footsteps);
            }
            if (MoreMathHelper.GetRandomTrue(5))
            {
                var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
                audioManager.PlayFX(eFXSound.PoliceSiren);
            }
        }

        public override void Draw()
        {
            //  Draw Background.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(0), Color.White);

            // Sprite 52 is drawn full bright when Lessons is highlighted and tinted with the dark
            // popup colour otherwise.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(52),
                (selectedItem == 0) ? Color.White : Common.M_COLOR_BLACK_POPUP);
            popUpLessons.Draw();
            popUpDegree.Draw();

            // Each popup runs Draw first, then DrawPopUp with whether its button is highlighted,
            // so the popup layer lands on top.
            popUpLessons.DrawPopUp(selectedItem == 0);
            popUpDegree.DrawPopUp(selectedItem == 1);
            lessonButton.DrawInk(spriteBatch, spriteSheet, -0.15f);
            degreeButton.DrawInk(spriteBatch, spriteSheet, -0.3f);
            buttonHelper.DrawABButton(spriteBatch, spriteSheet);
        }

        /// <summary>
        /// These methods toggle rather than set, so each call reverses the previous one;
        /// ProcessInput and Reset assign the flags directly instead.
        /// </summary>
        public void SetLessonsActive()
        {
            isLessonsActive = !isLessonsActive;
        }

        public void SetDegreeActive()
        {
            isDegreeActive = !isDegreeActive;
        }


        /// <summary>
        /// Sets both buttons, leaving Lessons selected and Degree not, in step with selectedItem 0.
        /// </summary>
        public override void Reset()
        {
            selectedItem = 0;
            degreeButton.SetButtonState(eButtonState.NotSelected);
            lessonButton.SetButtonState(eButtonState.Selected);
            isDegreeActive = false;
            isLessonsActive = false;
        }

        //  Return the Menu Principal
        public override Menu GetPreviousMenu()
        {
            // Leaving stops the looping effects and the particles and resets both popups, so the
            // next entry starts from their reset state.
            var menuManager = (IMenuManagerService) game.Services.GetService(typeof (IMenuManagerService));
            var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
            audioManager.StopFXLoop();
            game.SetParticlesOff();
            popUpDegree.Reset();
            popUpLessons.Reset();
            return menuManager.GetMenu(eTypeMenu.MenuMain);
        }

        //  Check input from player
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            var audioManager = (IAudioManagerService) game.Services.GetService(typeof (IAudioManagerService));
            // The bound is itemList.Count - 1, which is 1. Moving right swaps the lesson ambiance
            // for rain plus the challenge ambiance.
            if (inputManager.WasPressed(eInput.Right) && selectedItem < itemList.Count - 1)
            {
                audioManager.PlayMenuMove();
                audioManager.StopFXLoop();
                audioManager.PlayFX(eFXSound.Rain);  
                audioManager.PlayFX(eFXSound.AmbianceMChallenge);
                lessonButton.SetButtonState(eButtonState.NotSelected);
                degreeButton.SetButtonState(eButtonState.Selected);
                selectedItem++;
            }
            // Moving left stops the loops and restarts only the lesson ambiance.
            if (inputManager.WasPressed(eInput.Left) && selectedItem > 0)
            {
                audioManager.PlayMenuMove();
                audioManager.StopFXLoop(); 
                audioManager.PlayFX(eFXSound.AmbianceMenuLesson);
                lessonButton.SetButtonState(eButtonState.Selected);
                degreeButton.SetButtonState(eButtonState.NotSelected);
                selectedItem--;
            }
            // Confirm waits until both popups report IsInFinalPos, so an A press while they are
            // still moving is ignored.
            if (inputManager.WasPressed(eInput.A) && popUpDegree.IsInFinalPos() && popUpLessons.IsInFinalPos())
            {
                isLessonsActive = selectedItem == 0;
                // The flags are set as a complementary pair, so exactly one is true after a
                // confirm.
                isDegreeActive = !isLessonsActive;
                if (isLessonsActive)
                {
                    lessonButton.SetButtonState(eButtonState.FadeOut);
                }
                else
                {
                    // Choosing Degree calls StopFXLoop and replays only the challenge ambiance,
                    // without the rain effect started on moving right.
                    audioManager.StopFXLoop();
                    audioManager.PlayFX(eFXSound.AmbianceMChallenge);
                    degreeButton.SetButtonState(eButtonState.FadeOut);
                }
                audioManager.PlayMenuEnter();
                windowState = eWindowState.Ending;
                return itemList[selectedItem].itemLink;
            }
            return CheckPreviousMenu(inputManager);
        }

        /// <summary>
        /// Lets code outside this class set each button's state directly.
        /// </summary>
        public void ChangeLessonButtonState(eButtonState state)
        {
            lessonButton.SetButtonState(state);
        }

        public void ChangeDegreeButtonState(eButtonState state)
        {
            degreeButton.SetButtonState(state);
        }
    }
}
