/*
 * Runs the lessons sign menu. When its window starts, a damped slide lifts the sign from Y 0 to Y
 * -700. After that, updates and input go to whichever of three difficulty sub-popups the state
 * selects. UpdatePopUpBack slides the sign back down to 0. While the sign rests there, it animates
 * the blinking bulbs and the flickering street light that DrawPopUp shows when selected. Draw adds
 * arrows hinting at neighbouring levels and a zeppelin drifting between X 0 and 700. When a level
 * reports the end of its input, trial players may be offered the marketplace and go to the main
 * menu, and others enter lessons.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    public class PopUpLessons : Menu
    {
        #region Variables

        /// <summary>
        /// Selects which level sub-popup gets updates, input and drawing. The values follow the
        /// order of the indexes 0, 1 and 2 passed to the level constructors.
        /// </summary>
        public enum eLessonState
        {
            beginner,
            intermediate,
            advanced
        }

        #endregion

        #region Constants
        /// <summary>
        /// The sign slides to LESSON_FINALY_POS. ARROW_LIMIT is how far, in pixels, an arrow moves.
        /// ARROW_SPEED is the period in milliseconds of its motion. ZEP_SPEED is the zeppelin's
        /// movement per second, kept between ZEP_MIN and ZEP_MAX.
        /// </summary>
        private const float
            /// <summary>
            /// Posición Y final de los popups
            /// </summary>
            LESSON_FINALY_POS = -700f,
            /// <summary>
            /// Velocidad de transición del color de cualquier cosa que parpadee
            /// </summary>
            FADE_SPEED = 100f,
            /// <summary>
            /// Límite de funcionamiento de las flechas
            /// </summary>
            ARROW_LIMIT = 20f,
            ARROW_SPEED = 600f,
            /// <summary>
            /// Velocidad del zepelín
            /// </summary>
            ZEP_SPEED = 5f,
            ZEP_MAX = 700f,
            ZEP_MIN = 0f;
        private const int
            /// <summary>
            /// Número total de bombillas del cartel
            /// </summary>
            NUM_LIGHTS = 16;
        #endregion

        #region Referencias

        /// <summary>
        /// Menu escuela
        /// </summary>
        private readonly MenuSchool menuSchool;

        /// <summary>
        /// Los 3 distintos subpopups
        /// </summary>
        private readonly PopUpLessonLevel beginner, intermediate, advanced;

        #endregion

        #region Miembros

        /// <summary>
        /// Entre qué popups está
        /// </summary>
        private eLessonState state;
        /// <summary>
        /// Amortiguador de posición Y del cartel
        /// </summary>
        private readonly FloatDamper damper;
        /// <summary>
        /// Posición del cartel
        /// </summary>
        private Vector2 popUpPos = Vector2.Zero;

        #endregion

        #region No son miembros
        /// <summary>
        /// Todos los nombres de los beats muy fáciles
        /// </summary>
        private readonly string[] beatEasy = new string[9];
        /// <summary>
        /// Todos los nombres de los beats fáciles
        /// </summary>
        private readonly string[] beatMedium = new string[9];
        /// <summary>
        /// Todos los nombres de los beats normales
        /// </summary>
        private readonly string[] beatHard = new string[9];
        #endregion

        #region Decoración

        /// <summary>
        /// Las 2 flechitas
        /// </summary>
        private Vector2 arrowLeft = Common.MS_L_ARROW_LEFT,
            arrowRight = Common.MS_L_ARROW_RIGHT;
        /// <summary>
        /// Luces parpadeantes
        /// </summary>
        private readonly BlinkObj[] lights = new BlinkObj[NUM_LIGHTS];

        /// <summary>
        /// The street light's fading version, drawn instead of the steady sprite while
        /// streetLightOn is false.
        /// </summary>
        private readonly TempColorObj streetLight;
        private bool streetLightOn = true;

        private Vector2 zepPosition = Common.MS_L_ZEPPELIN;
        /// <summary>
        /// The zeppelin's direction, +1 moving right and -1 moving left. UpdateDecoration flips it
        /// at the bounds.
        /// </summary>
        private int zepDirec = 1;
        #endregion

        #region Constructores

        /// <summary>
        /// Builds the three level sub-popups, the slide damper and the decorations. The name arrays
        /// are filled first; each level then gets its nine-name array and its index.
        /// </summary>
        public PopUpLessons(Game1 game, MenuSchool menu)
            : base(game, 56)
        {
            this.menuSchool = menu;

            this.FillNameList();

            this.beginner = new PopUpLessonLevel(game, this, beatEasy, 0);
            this.intermediate = new PopUpLessonLevel(game, this, beatMedium, 1);
            this.advanced = new PopUpLessonLevel(game, this, beatHard, 2);

            this.damper = new FloatDamper(0f, 0.15f);

            // Each bulb's fade time is FADE_SPEED plus a random extra, so the sixteen bulbs blink
            // out of step. The first seven are half bulbs using sprite 21; the rest use sprite 20.
            this.lights[0] = new BlinkObj(Common.MS_BULB_HALF_0,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);
            this.lights[1] = new BlinkObj(Common.MS_BULB_HALF_1,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);
            this.lights[2] = new BlinkObj(Common.MS_BULB_HALF_2,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);
            this.lights[3] = new BlinkObj(Common.MS_BULB_HALF_3,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);
            this.lights[4] = new BlinkObj(Common.MS_BULB_HALF_4,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);
            this.lights[5] = new BlinkObj(Common.MS_BULB_HALF_5,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);
            this.lights[6] = new BlinkObj(Common.MS_BULB_HALF_6,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 21);

            this.lights[7] = new BlinkObj(Common.MS_BULB_0,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[8] = new BlinkObj(Common.MS_BULB_1,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[9] = new BlinkObj(Common.MS_BULB_2,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[10] = new BlinkObj(Common.MS_BULB_3,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[11] = new BlinkObj(Common.MS_BULB_4,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[12] = new BlinkObj(Common.MS_BULB_5,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[13] = new BlinkObj(Common.MS_BULB_6,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[14] = new BlinkObj(Common.MS_BULB_7,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);
            this.lights[15] = new BlinkObj(Common.MS_BULB_8,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300),
                255f, FADE_SPEED, 20);

            // Fades from transparent to white. It is drawn in place of the steady lamp while the
            // street light is flickering off.
            this.streetLight = new TempColorObj(10, 800f,
                Common.MS_STREETLIGHT_1, 56, 70f);
            this.streetLight.Initialise(Color.Transparent, Color.White);

            // Starts the zeppelin halfway between ZEP_MIN and ZEP_MAX.
            this.zepPosition.X = 350f;
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// The levels draw with the batch and sheet that the base class stores, so base.LoadContent
        /// must run before they load.
        /// </summary>
        public override void LoadContent(SpriteBatch spriteBatchIn,
            SpriteSheetObj spriteSheetIn)
        {
            base.LoadContent(spriteBatchIn, spriteSheetIn);

            this.beginner.LoadContent(spriteBatch, spriteSheet);
            this.intermediate.LoadContent(spriteBatch, spriteSheet);
            this.advanced.LoadContent(spriteBatch, spriteSheet);
        }

        /// <summary>
        /// Each frame does one of three things: the opening setup, a frame of the upward slide, or
        /// the active level's update once the sign has arrived. Decoration and base updates run in
        /// every case.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // While the window is starting, plays the ambience and resets the damper and bulbs, so
            // every opening slides from 0 with fresh blinking.
            if (windowState == eWindowState.Starting)
            {
                IAudioManagerService audioService =
                    (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioService.PlayFX(eFXSound.AmbianceMenuLesson);

                game.CheckIsTrialMode();

                damper.CurrentValue = damper.targetValue = 0f;
                for (int i = 0; i < NUM_LIGHTS; ++i)
                    lights[i].Reset();
            }

            else if (popUpPos.Y > LESSON_FINALY_POS)
            {
                // Y is exactly 0 only on the first slide frame, so the move sound plays once per
                // slide.
                if (popUpPos.Y == 0f)
                {
                    IAudioManagerService audioService =
                        (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    audioService.PlayPopUpMove();
                }
                float time2 = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                // The target moves 1500 units per second toward -700 and stops there. For example,
                // at 60 frames per second it moves 25 per frame and reaches -700 after 28 frames;
                // the damper then eases the real position after it.
                damper.targetValue = MoreMathHelper.ClampMin(damper.targetValue - 1500f * time2, LESSON_FINALY_POS);
                damper.Update(time2);

                // Snaps to exactly -700 once the damped value is within 0.2 of it. The branch only
                // ends when Y is no longer greater than -700, so without the snap the slide could
                // go on running.
                popUpPos.Y = (damper.CurrentValue < -699.8f ? LESSON_FINALY_POS : damper.CurrentValue);
            }

            else
                switch (state)
                {
                    case eLessonState.beginner:
                        this.beginner.Update(gameTime);
                        break;

                    case eLessonState.intermediate:
                        this.intermediate.Update(gameTime);
                        break;

                    case eLessonState.advanced:
                        this.advanced.Update(gameTime);
                        break;
                }

            this.UpdateDecoration(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// Reverses the slide at 1500 units per second, clamped at 0. It snaps to exactly 0 within
        /// 0.2 so that the Y == 0 checks in Draw, DrawPopUp and IsInFinalPos become true. At rest
        /// it updates the bulbs and the street light.
        /// </summary>
        public void UpdatePopUpBack(GameTime gameTime)
        {
            if (popUpPos.Y < 0f)
            {
                float time = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                damper.targetValue = MoreMathHelper.ClampMax(damper.targetValue + 1500f * time, 0f);
                damper.Update(time);

                popUpPos.Y = (damper.CurrentValue > -0.2f ? 0f : damper.CurrentValue);
            }
            else
                if (popUpPos.Y == 0f)
                {
                    for (int i = 0; i < 16; ++i)
                        lights[i].Update(gameTime);

                    // Each frame may toggle the light, with argument 50 while it is lit and 150
                    // while unlit. Each toggle plays the electricity sound.
                    if (MoreMathHelper.GetRandomTrue(streetLightOn ? 50 : 150))
                    {
                        IAudioManagerService audioService =
                            (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioService.PlayFX(eFXSound.Electricity);

                        streetLightOn = !streetLightOn;
                    }

                    streetLight.Update(gameTime);
                }
        }

        /// <summary>
        /// Draws nothing while the sign rests at 0. Otherwise it draws the arrows for the current
        /// level, then that level, then the zeppelin flipped to face its direction of travel.
        /// </summary>
        public override void Draw()
        {
            if (popUpPos.Y == 0f)
                return;

            switch (state)
            {
                case eLessonState.beginner:
                    // Beginner shows only the right arrow, advanced only the left one, and
                    // intermediate shows both. The left arrow is the same sprite 14, mirrored.
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        arrowRight, spriteSheet.GetSpritePosition(14),
                        Color.White);

                    this.beginner.Draw();
                    break;

                case eLessonState.intermediate:

                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        arrowRight, spriteSheet.GetSpritePosition(14),
                        Color.White);

                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        arrowLeft, spriteSheet.GetSpritePosition(14),
                        Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);

                    this.intermediate.Draw();
                    break;

                case eLessonState.advanced:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        arrowLeft, spriteSheet.GetSpritePosition(14),
                        Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);

                    this.advanced.Draw();
                    break;
            }

            spriteBatch.Draw(
                spriteSheet.GetSingleTexture,
                zepPosition, spriteSheet.GetSpritePosition(9),
                Color.White, 0f, Vector2.Zero, 1f,
                zepDirec == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally,
                1f);
        }

        /// <summary>
        /// Draws the sign at its current position, dimmed when not selected. Bulbs and the street
        /// light appear only when it is selected and resting at Y 0.
        /// </summary>
        public void DrawPopUp(bool isSelected)
        {
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, 
                popUpPos, spriteSheet.GetSpritePosition(1),
                isSelected ? Color.White : Common.M_COLOR_BLACK_POPUP);

            if (isSelected && popUpPos.Y == 0f)
            {
                for (int i = 0; i < NUM_LIGHTS; ++i)
                    lights[i].Draw(spriteBatch, spriteSheet);

                spriteBatch.Draw(
                    spriteSheet.GetSingleTexture, Common.MS_STREETLIGHT_0,
                    spriteSheet.GetSpritePosition(56), Color.White);

                if (streetLightOn)
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture, Common.MS_STREETLIGHT_1,
                        spriteSheet.GetSpritePosition(56), Color.White);
                else
                    streetLight.Draw(spriteBatch, spriteSheet);
            }
        }

        /// <summary>
        /// Before returning the school menu, re-enables its lessons entry and fades its lesson
        /// button back in.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            menuSchool.SetLessonsActive();
            menuSchool.ChangeLessonButtonState(eButtonState.FadeIn);

            return menuSchool;
        }

        /// <summary>
        /// Setting the window straight to Active skips the Starting setup in Update for this change
        /// of level.
        /// </summary>
        public void SetLessonState(eLessonState stateIn)
        {
            state = stateIn;
            windowState = eWindowState.Active;
        }
        /// <summary>
        /// The active level sets end through the ref argument. If end stays false, only the back
        /// button is checked.
        /// </summary>
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            bool end = false;

            switch (state)
            {
                case eLessonState.beginner:
                    this.beginner.ProcessInput(inputManager, ref end);
                    break;

                case eLessonState.intermediate:
                    this.intermediate.ProcessInput(inputManager, ref end);
                    break;

                case eLessonState.advanced:
                    this.advanced.ProcessInput(inputManager, ref end);
                    break;
            }

            if (end)
            {
                IMenuManagerService menuService =
                    (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

                // Resets this menu and the school menu, then marks the window as ending, so the
                // next opening starts at beginner with the sign at 0.
                Reset();
                menuSchool.Reset();
                windowState = eWindowState.Ending;

                if (game.GetIsTrialMode())
                {
                    // The marketplace only opens if the player can buy and the Guide is not
                    // already visible. Any exception from the call is ignored, so the return to
                    // the main menu still happens.
                    if (game.CanPlayerBuyGame() && !Guide.IsVisible)
                        try
                        {
                            Guide.ShowMarketplace(inputManager.GetPlayerIndex());
                        }
                        catch (System.Exception)
                        {
                        }
                    return menuService.GetMenu(eTypeMenu.MenuMain);
                }
                else
                {
                    // Starts the lessons and sets the game state before returning the StartLessons
                    // menu.
                    game.StartLessons(gameTime, false);
                    game.gameState = eGameState.Lessons;
                    return menuService.GetMenu(eTypeMenu.StartLessons);
                }
            }

            return CheckPreviousMenu(inputManager);
        }

        #region Métodos Protegidos (Virtuales o de Override)

        /// <summary>
        /// B plays the back and slide sounds and returns to the school menu. Any other input keeps
        /// this menu.
        /// </summary>
        protected override Menu CheckPreviousMenu(IInputManagerInterface inputManager)
        {
            if (inputManager.WasPressed(eInput.B))
            {
                IAudioManagerService audioService =
                    (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioService.PlayMenuBack();
                audioService.PlayPopUpMove();

                return this.GetPreviousMenu();
            }

            return this;
        }
        #endregion

        #region Reset
        /// <summary>
        /// Puts the sign back at Y 0 and the damper at 0 with beginner selected, and resets all
        /// three levels.
        /// </summary>
        public override void Reset()
        {
            state = eLessonState.beginner;
            popUpPos = Vector2.Zero;
            damper.CurrentValue = damper.targetValue = 0f;

            beginner.Reset();
            intermediate.Reset();
            advanced.Reset();
        }
        #endregion

        #region Métodos de Acceso


        /// <summary>
        /// True only when the sign is at exactly Y 0, where Reset puts it and where
        /// UpdatePopUpBack's snap leaves it.
        /// </summary>
        public bool IsInFinalPos()
        {
            return popUpPos.Y == 0f;
        }
        #endregion
        #endregion

        #region Métodos Privados

        /// <summary>
        /// time2 is the frame's elapsed seconds, used for the zeppelin. time is the total
        /// milliseconds modulo 600, giving the phase of the arrow motion.
        /// </summary>
        private void UpdateDecoration(GameTime gameTime)
        {
            float time2 = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f,
                time = (float)gameTime.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
            int itemNum;

            // movemos flechitas
            switch (state)
            {
                case eLessonState.beginner:
                    itemNum = beginner.GetSelectedItem();
                    // A selected index with remainder 2 when divided by 3 is in the last column,
                    // so the right arrow moves between its base X and 20 pixels to the right. For
                    // example, item 5 gives 5 % 3 = 2.
                    if (itemNum % 3 == 2)
                        arrowRight.X = (float)MoreMathHelper.SinTransition(time,
                            ARROW_SPEED, Common.MS_L_ARROW_RIGHT.X,
                            Common.MS_L_ARROW_RIGHT.X + ARROW_LIMIT);
                    else
                        arrowRight = Common.MS_L_ARROW_RIGHT;
                    break;

                case eLessonState.intermediate:
                    itemNum = intermediate.GetSelectedItem();
                    // Remainder 0 is in the first column, so the left arrow moves between 20
                    // pixels left of its base X and the base. Remainder 2 moves the right arrow.
                    // Any other item puts both back at their base positions.
                    if (itemNum % 3 == 0)
                        arrowLeft.X = (float)MoreMathHelper.SinTransition(time,
                            ARROW_SPEED, Common.MS_L_ARROW_LEFT.X - ARROW_LIMIT,
                            Common.MS_L_ARROW_LEFT.X);
                    else
                        if (itemNum % 3 == 2)
                            arrowRight.X = (float)MoreMathHelper.SinTransition(time,
                                ARROW_SPEED, Common.MS_L_ARROW_RIGHT.X,
                                Common.MS_L_ARROW_RIGHT.X + ARROW_LIMIT);
                        else
                        {
                            arrowLeft = Common.MS_L_ARROW_LEFT;
                            arrowRight = Common.MS_L_ARROW_RIGHT;
                        }
                    break;

                case eLessonState.advanced:
                    itemNum = advanced.GetSelectedItem();
                    if (itemNum % 3 == 0)
                        arrowLeft.X = (float)MoreMathHelper.SinTransition(time,
                            ARROW_SPEED, Common.MS_L_ARROW_LEFT.X - ARROW_LIMIT,
                            Common.MS_L_ARROW_LEFT.X);
                    else
                        arrowLeft = Common.MS_L_ARROW_LEFT;
                    break;
            }

            // The direction flips to +1 at X 0 or below and to -1 at X 700 or above; otherwise it
            // stays the same.
            zepDirec = zepPosition.X <= ZEP_MIN ? 1 : zepPosition.X >= ZEP_MAX ? -1 : zepDirec;

            // At 5 units per second, the first trip from 350 to 700 takes 70 seconds, and a full
            // crossing takes 140 seconds.
            zepPosition.X = MathHelper.Clamp(zepPosition.X + (time2 * ZEP_SPEED * zepDirec), ZEP_MIN, ZEP_MAX);
        }

        /// <summary>
        /// Rellenamos todos los nombres de los beats
        /// </summary>
        private void FillNameList()
        {
            // Each array has three beats with three numbered variants each, so index / 3 picks the
            // beat and index % 3 picks the variant. For example, index 4 is the second variant of
            // the second beat.
            beatEasy[0] = "5/4 (1)";
            beatEasy[1] = "5/4 (2)";
            beatEasy[2] = "5/4 (3)";
            beatEasy[3] = "16th linear fill (1)";
            beatEasy[4] = "16th linear fill (2)";
            beatEasy[5] = "16th linear fill (3)";
            beatEasy[6] = "Rock 4/4 (1)";
            beatEasy[7] = "Rock 4/4 (2)";
            beatEasy[8] = "Rock 4/4 (3)";

            beatMedium[0] = "Broken 16th fill (1)";
            beatMedium[1] = "Broken 16th fill (2)";
            beatMedium[2] = "Broken 16th fill (3)";
            beatMedium[3] = "Punk (1)";
            beatMedium[4] = "Punk (2)";
            beatMedium[5] = "Punk (3)";
            beatMedium[6] = "Crank it up (1)";
            beatMedium[7] = "Crank it up (2)";
            beatMedium[8] = "Crank it up (3)";

            beatHard[0] = "California (1)";
            beatHard[1] = "California (2)";
            beatHard[2] = "California (3)";
            beatHard[3] = "7/8 drum fill (1)";
            beatHard[4] = "7/8 drum fill (2)";
            beatHard[5] = "7/8 drum fill (3)";
            beatHard[6] = "Metal (1)";
            beatHard[7] = "Metal (2)";
            beatHard[8] = "Metal (3)";
        }

        #endregion
    }
}
