/*
 * Runs the jam-session pop-up on the stage menu: a song list plus the slide animations of three
 * pop-up panels. When the menu is Starting, Update resets the list and panels. It then uses
 * FloatDampers to slide the arcade panel up to -600 and the solo panel right to 1200, passing
 * their positions back to the stage. After that it slides the jam panel left to -600.
 * UpdatePopUpBack slides the jam panel back. ProcessInput forwards input to the list, returns to
 * the stage on B, and starts the jam when the list confirms play.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace ABand
{
    public class PopUpJam : Menu
    {
        #region Attributes
        /// <summary>
        /// Length in milliseconds of one scale pulse for the active plus/minus icon.
        /// </summary>
        private const float SIZE_PERIOD = 900.0f;
        /// <summary>
        /// The pulse scale swings between MIN_SIZE and MAX_SIZE.
        /// </summary>
        private const float MIN_SIZE = 0.9f;
        private const float MAX_SIZE = 1.1f;
        /// <summary>
        /// The stage that owns the three panels; it is sent positions and button fades, and is
        /// returned when backing out.
        /// </summary>
        private readonly MenuStage menuStage;
        private readonly MenuMultipleList playList;
        /// <summary>
        /// Working panel positions, starting from the shared rest positions: the jam and solo
        /// panels move on X, the arcade panel on Y.
        /// </summary>
        private Vector2 popUpPos = Common.MST_POPUP_JAM;
        private Vector2 popUpArcadePos = Common.MST_POPUP_ARCADE;
        private Vector2 popUpSoloPos = Common.MST_POPUP_SOLO;
        /// <summary>
        /// Each damper drives one axis. The code steps its targetValue at 1500 units per second and
        /// reads CurrentValue back after Update.
        /// </summary>
        private readonly FloatDamper damperJam;
        private readonly FloatDamper damperArcade;
        private readonly FloatDamper damperSolo;
        /// <summary>
        /// Set from the list's ProcessInput; 0 and 1 choose which of plus/minus can pulse, and 2
        /// highlights Play.
        /// </summary>
        private int currentElement = 0;
        /// <summary>
        /// Set by reference inside playList.ProcessInput; once true, the next input pass starts the
        /// jam.
        /// </summary>
        private bool startPlaying;
        /// <summary>
        /// Current pulse scale, refreshed every Update.
        /// </summary>
        private float sizeOp = 1.0f;
        #endregion

        #region Initiation methods
        public PopUpJam(Game1 game, MenuStage menu)
            : base(game, 39)
        {
            menuStage = menu;
            playList = new MenuMultipleList(game, CommonText.MST_J_LOOP_NAMES, CommonText.MST_J_PLAYLIST, CommonText.MST_J_SELECTALL, CommonText.MST_J_RANDOM, Common.MST_J_BUTTONX, Common.MST_J_BUTTONY, false);
            // Each damper starts on its panel's rest coordinate, so nothing moves until a target
            // changes.
            damperArcade = new FloatDamper(Common.MST_POPUP_ARCADE.Y, 0.15f);
            damperJam = new FloatDamper(Common.MST_POPUP_JAM.X, 0.15f);
            damperSolo = new FloatDamper(Common.MST_POPUP_SOLO.X, 0.15f);
        }

        public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
        {
            AddMenuItem(null);
            base.LoadContent(spriteBatchIn, spriteSheetIn);
            // Runs after base loading and passes the menu's spriteBatch field, not the parameter.
            playList.LoadContent(spriteBatch);
        }
        #endregion

        #region Gameplay methods
        public override void Update(GameTime gameTime)
        {
            float dt;
            // While Starting, the list and all panels are put back at rest every frame; nothing
            // slides until the state changes.
            if (windowState == eWindowState.Starting)
            {
                playList.Initialize();
                startPlaying = false;
                ResetPositions();
            }
            else if (popUpArcadePos.Y > -600)
            {
                // Milliseconds are turned into seconds; at 60 fps dt is about 0.0167, so the
                // target moves about 25 units per frame.
                dt = (float) gameTime.ElapsedGameTime.TotalMilliseconds/1000;
                damperArcade.targetValue = MoreMathHelper.ClampMin(damperArcade.targetValue - 1500 * dt, -600);
                damperArcade.Update(dt);
                // Snapping within 0.2 of -600 makes the exact -600 comparisons in this method and
                // the else-if guard come out true.
                popUpArcadePos.Y = damperArcade.CurrentValue < -599.8f ? -600 : damperArcade.CurrentValue;
                damperSolo.targetValue = MoreMathHelper.ClampMax(damperSolo.targetValue + 1500 * dt, 1200);
                damperSolo.Update(dt);
                // Solo panel is snapped the same way at 1200.
                popUpSoloPos.X = damperSolo.CurrentValue > 1199.8f ? 1200 : damperSolo.CurrentValue;
                menuStage.SetArcadePopUpPosition(popUpArcadePos);
                menuStage.SetSoloPopUpPosition(popUpSoloPos);
            }
            // The jam panel only starts after the arcade panel is past -300, so the two slides are
            // staggered.
            if (popUpPos.X > -600  && popUpArcadePos.Y < -300)
            {
                // On the first slide step the panel still sits exactly at rest, so the sound and
                // the stage button fade-out fire once per slide, not every frame.
                if (popUpPos.X == Common.MST_POPUP_JAM.X)
                {
                    var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    audio.PlayPopUpMove();
                    menuStage.ChangeJamButtonState(eButtonState.FadeOut);
                }
                dt = (float)gameTime.ElapsedGameTime.TotalMilliseconds/1000;
                damperJam.targetValue = MoreMathHelper.ClampMin(damperJam.targetValue - 1500*dt, -600);
                damperJam.Update(dt);
                // Snapping to -600 lets IsInStaticPosition and this guard see the end exactly.
                popUpPos.X = damperJam.CurrentValue < -599.8f ? -600 : damperJam.CurrentValue;
            }
            // Example: 2000 ms of total game time gives 2000 % 900 = 200 into the pulse.
            var timeMs = (float) gameTime.TotalGameTime.TotalMilliseconds%SIZE_PERIOD;
            sizeOp = (float) MoreMathHelper.SinTransition(timeMs, SIZE_PERIOD, MIN_SIZE, MAX_SIZE);
            base.Update(gameTime);
        }

        /// <summary>
        /// Slides the jam panel back toward its rest X. Once it is there and isActive is true, the
        /// arcade panel is put back at rest, which also stops Draw from showing the list.
        /// </summary>
        public void UpdatePopUpBack(GameTime gameTime, bool isActive)
        {
            if (popUpPos.X < Common.MST_POPUP_JAM.X)
            {
                var dt = (float)gameTime.ElapsedGameTime.TotalMilliseconds/1000;
                damperJam.targetValue = MoreMathHelper.ClampMax(damperJam.targetValue + 1500*dt, Common.MST_POPUP_JAM.X);
                damperJam.Update(dt);
                // Snaps to the exact rest X when within 0.2 so the < test above stops the slide.
                popUpPos.X = damperJam.CurrentValue > (Common.MST_POPUP_JAM.X - 0.2f) ? Common.MST_POPUP_JAM.X : damperJam.CurrentValue;
            }
            else
                if (isActive)
                {
                    popUpArcadePos = Common.MST_POPUP_ARCADE;
                }
        }
        
        public void Draw(bool isActive)
        {
            // The contents are drawn only while this pop-up is active and the arcade panel has
            // left its rest spot, i.e. after the slide-out has begun.
            if (isActive && popUpArcadePos != Common.MST_POPUP_ARCADE)
            {
                DrawDecoration();
                playList.Draw(spriteSheet, buttonHelper, 55);
                DrawLoopDescription();
                game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_J_Description, CommonText.MST_J_DESCRIP_HEAD, 0, Common.M_COLOR_GRAY);
                game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_J_Loop, CommonText.MST_J_LOOP_HEADER, 0, Common.M_COLOR_GRAY);
                game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_J_Playlist, CommonText.MST_J_PLAYLIST_HEAD, 0, Common.M_COLOR_GRAY);
                // Play is highlighted only when the list reports element 2.
                game.DrawString20(spriteBatch, eAlignment.Centre, Strings.Common_Play, CommonText.MST_J_PLAY, 0, currentElement == 2 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
            }
        }

        //<---from popUp--->
        public void DrawPopUp(bool selected)
        {
            // The panel is drawn full white when selected and in the darker popup colour
            // otherwise.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, popUpPos, spriteSheet.GetSpritePosition(3), selected ? Color.White : Common.M_COLOR_BLACK_POPUP);
        }

        /// <summary>
        /// Moves the panel directly; the sound plays only when it leaves its exact rest X, and the
        /// damper's CurrentValue is synced so later damped steps start from here.
        /// </summary>
        public void SetPopUpPosition(Vector2 position)
        {
            if (popUpPos.X == Common.MST_POPUP_JAM.X)
            {
                var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audio.PlayPopUpMove();
            }
            popUpPos = position;
            damperJam.CurrentValue = position.X;
        }

        /// <summary>
        /// Puts panels at rest and makes each damper's current equal its target, so Update's slides
        /// start again from rest.
        /// </summary>
        public void ResetPositions()
        {
            popUpArcadePos = Common.MST_POPUP_ARCADE;
            popUpSoloPos.Y = Common.MST_POPUP_SOLO.Y;
            popUpPos = Common.MST_POPUP_JAM;
            damperArcade.CurrentValue = damperArcade.targetValue = Common.MST_POPUP_ARCADE.Y;
            damperJam.CurrentValue = damperJam.targetValue = Common.MST_POPUP_JAM.X;
            damperSolo.CurrentValue = damperSolo.targetValue = Common.MST_POPUP_SOLO.X;
        }

        /// <summary>
        /// Restores the stage for backing out: clears the list choice and play flag, reactivates
        /// the jam panel, fades all three stage buttons in and puts the solo panel back.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.PlayPopUpMove();
            currentElement = 0;
            startPlaying = false;
            menuStage.SetJamActive();
            menuStage.ChangeJamButtonState(eButtonState.FadeIn);
            menuStage.ChangeArcadeButtonState(eButtonState.FadeIn);
            menuStage.ChangeSoloButtonState(eButtonState.FadeIn);
            popUpSoloPos = Common.MST_POPUP_SOLO;
            return menuStage;
        }

        /// <summary>
        /// A list that is open keeps focus; otherwise B is checked, and a confirmed play goes to
        /// SelectElement.
        /// </summary>
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            currentElement = playList.ProcessInput(inputManager, ref startPlaying);
            return playList.IsAListActive() ? (Menu)this : !startPlaying ? CheckPreviousMenu(inputManager) : SelectElement(gameTime);
        }

        //<---previous menu B--->
        protected override Menu CheckPreviousMenu(IInputManagerInterface inputManager)
        {
            // Without B the pop-up stays current.
            if (!inputManager.WasPressed(eInput.B)) return this;
            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.PlayMenuBack();
            // The list is cleared before leaving so the next visit starts empty.
            playList.Reset();
            return GetPreviousMenu();
        }
        #endregion

        #region Auxiliar methods
        public bool IsInStaticPosition()
        {
            // Exact float checks work because every slide snaps to -600 or the rest X.
            return popUpPos.X == -600 || popUpPos.X == Common.MST_POPUP_JAM.X;
        }

        private void DrawDecoration()
        {
            var profile = (IProfileService) game.Services.GetService(typeof (IProfileService));
            //otherside headlines
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_BOX_H_LEFT, spriteSheet.GetSpritePosition(22), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_BOX_H_RIGHT, spriteSheet.GetSpritePosition(22), Color.White);
            //otherside lonely
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_BOX_S, spriteSheet.GetSpritePosition(24), Color.White);
            //decoration
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_INK_LINE_0, spriteSheet.GetSpritePosition(25), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_INK_LINE_1, spriteSheet.GetSpritePosition(26), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_INK_LINE_2, spriteSheet.GetSpritePosition(27), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_INK_LINE_3, spriteSheet.GetSpritePosition(28), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_BAND, spriteSheet.GetSpritePosition(29), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_TEXT_TITLE, spriteSheet.GetSpritePosition(30), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_COUNTER, spriteSheet.GetSpritePosition(31), Color.White);
            // Counts above 9 use the two-digit text position.
            game.DrawString20(spriteBatch, eAlignment.Left, playList.GetNumItemsSelected().ToString(), playList.GetNumItemsSelected() > 9 ? CommonText.MST_J_LOOP_NUM2 : CommonText.MST_J_LOOP_NUM1, 0, Common.M_COLOR_GRAY);
            game.DrawString20(spriteBatch, eAlignment.Left, "/", CommonText.MST_J_LOOP_SEP, 0, Common.M_COLOR_GRAY);
            game.DrawString20(spriteBatch, eAlignment.Left, profile.GetNumUnlockedLoops().ToString(), CommonText.MST_J_LOOP_MAX, 0, Common.M_COLOR_GRAY);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_ARROW_RIGHT, spriteSheet.GetSpritePosition(36), Color.White);
            // The plus or minus icon tied to currentElement pulses only while its list part is
            // active; every other icon is drawn at normal size.
            switch (currentElement)
            {
                case 0: // plus - loop
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_PLUS, spriteSheet.GetSpritePosition(32), Color.White, 0, Common.MST_J_PLUSMINUS_ORIG, playList.IsLoopActive() ? sizeOp : 1.0f, SpriteEffects.None, 0);
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_MINUS - Common.MST_J_PLUSMINUS_ORIG, spriteSheet.GetSpritePosition(35), Color.White);
                    break;
                case 1:// plus - playlist
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_PLUS - Common.MST_J_PLUSMINUS_ORIG, spriteSheet.GetSpritePosition(33), Color.White);
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_MINUS, spriteSheet.GetSpritePosition(34), Color.White, 0, Common.MST_J_PLUSMINUS_ORIG, playList.IsPlaylistActive() ? sizeOp : 1.0f, SpriteEffects.None, 0);
                    break;
                default:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_PLUS - Common.MST_J_PLUSMINUS_ORIG, spriteSheet.GetSpritePosition(33), Color.White);
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MST_J_LOOP_MINUS - Common.MST_J_PLUSMINUS_ORIG, spriteSheet.GetSpritePosition(35), Color.White);
                    break;
            }
        }

        private void DrawLoopDescription()
        {
            // Nothing is drawn unless the loop list is active; an index outside 0 to 9 leaves the
            // description empty.
            if (!playList.IsLoopActive()) return;
            var description = "";
            switch (playList.GetLoopIndex())
            {
                case 0:
                    description = Strings.LOOP_Fist_Of_Fire;
                    break;
                case 1:
                    description = Strings.LOOP_Gloomy_Days;
                    break;
                case 2:
                    description = Strings.LOOP_Sexy_Seventies;
                    break;
                case 3:
                    description = Strings.LOOP_Simple_Sixties;
                    break;
                case 4:
                    description = Strings.LOOP_Swing_Pop;
                    break;
                case 5:
                    description = Strings.LOOP_Full_Of_Whisky;
                    break;
                case 6:
                    description = Strings.LOOP_Zenn_Lah;
                    break;
                case 7:
                    description = Strings.LOOP_Kings_Riff;
                    break;
                case 8:
                    description = Strings.LOOP_Punkathon;
                    break;
                case 9:
                    description = Strings.LOOP_RnBzS;
                    break;
            }
            game.DrawText(spriteBatch, eAlignment.Left, description, CommonText.MST_J_LOOP_DESCRIP, Common.M_COLOR_LIGHTGRAY);
        }

        /// <summary>
        /// Gives the chosen songs to audio and puts this menu in Ending. It resets the stage and
        /// list, starts the jam and returns the StartJamSession menu.
        /// </summary>
        private Menu SelectElement(GameTime gameTime)
        {
            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            var menuManager = (IMenuManagerService) game.Services.GetService(typeof (IMenuManagerService));
            audio.SelectJamSong(playList.GetItemsSelected());
            windowState = eWindowState.Ending;
            currentElement = 0;
            menuStage.Reset();
            playList.Reset();
            // gameState is read before the next line sets it, so StartJam learns whether the game
            // was in MenuPause.
            game.StartJam(gameTime, game.gameState == eGameState.MenuPause);
            game.gameState = eGameState.JamSession;
            return menuManager.GetMenu(eTypeMenu.StartJamSession);
        }
        #endregion
    }
}
