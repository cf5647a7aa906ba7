/*
 * A pop-up that lists saved songs for loading or deleting. On its Starting frame it reloads the
 * song names and resets its slide; later frames move the panel along X from MRS_POPUP_LISTEN.X to
 * FINAL_POS through a FloatDamper. Only when the panel is fully open does the list take input,
 * handle deletes and animate the pointer and brightness alpha. ProcessInput then goes back, or
 * starts loading once the list sets startLoading; in trial mode it offers the marketplace and goes
 * to the main menu. UpdatePopUpBack slides the panel closed again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    public class PopUpLoad : Menu
    {
        public PopUpLoad(Game1 game, MenuRecordStudio menu)
            : base(game, 22)
        {
            menuRecord = menu;
            savedSongsList = new ListenList(game);
            screenLight = new BlinkObj(Common.MRS_SCREEN_LIGHT, FADE_SPEED, MAX_FADE, MIN_FADE, 12);
            damper = new FloatDamper(Common.MRS_POPUP_LISTEN.X, 0.15f);
        }

        public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheetObj spriteSheetIn)
        {
            IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

            AddMenuItem(null);
            AddMenuItem(menuManager.GetMenu(eTypeMenu.StartLoadSong));

            base.LoadContent(spriteBatchIn, spriteSheetIn);
            savedSongsList.LoadContent(spriteBatch);
        }

        public override void Update(GameTime gameTime)
        {
            // One-time setup as the window opens: fresh names, a sound, and the damper set to rest
            // at the closed X.
            if (windowState == eWindowState.Starting)
            {
                ISaveSongsService saveManager = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
                savedSongsList.LoadSavedSongsList(saveManager.GetSavedSongNames());

                IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audio.PlayFX(eFXSound.Screen);
                damper.CurrentValue = damper.targetValue = Common.MRS_POPUP_LISTEN.X;
                savedSongsList.Reset();

                game.CheckIsTrialMode();
            }

            // Below 1200 the panel is still sliding in, and the list ignores input until it
            // arrives.
            if (popUpPos.X < FINAL_POS)
            {
                // True only on the first slide frame, while the panel still sits exactly at its
                // closed X.
                if (popUpPos.X == Common.MRS_POPUP_LISTEN.X)
                {
                    IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    audio.PlayFX(eFXSound.ChainFast);
                }

                // Dividing by 1000 turns elapsed ms into seconds, so the target moves 1500 per
                // second, capped at 1200: 16 ms gives 0.016 and adds 24.
                float ms = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / BRIGHTNESS_SPEED;
                damper.targetValue = MoreMathHelper.ClampMax(damper.targetValue + POPUP_SPEED * ms, FINAL_POS);
                damper.Update(ms);
                // The damper only nears its target, so above 1199.8 it snaps to 1200; without this
                // the open branch would never run.
                popUpPos.X = damper.CurrentValue > 1199.8f ? FINAL_POS : damper.CurrentValue;
            }
            else
            {
                IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
                ISaveSongsService saveManager = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
                bool deleteSong = false;

                // The list returns the selected slot and sets startLoading and deleteSong through
                // ref.
                selectedItem = savedSongsList.Update(inputManager, gameTime, ref startLoading, ref deleteSong);

                // After a delete the names are read again and the list reset, so it shows the
                // saved songs as they now are.
                if (deleteSong)
                {
                    IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    audio.PlayFX(eFXSound.Delete);
                    saveManager.DeleteSong(selectedItem);
                    savedSongsList.LoadSavedSongsList(saveManager.GetSavedSongNames());
                    savedSongsList.Reset();
                }

                // Both alphas share modTime, which wraps every 300 ms of total game time.
                float modTime = (float)gameTime.TotalGameTime.TotalMilliseconds % (POINTER_SPEED);
                pointer.A = (byte)MoreMathHelper.SinOverXTransition(modTime, (POINTER_SPEED), 2, 0, MAX_FADE);
                brightness.A = (byte)MoreMathHelper.SinSqrtTransition(modTime, BRIGHTNESS_SPEED, 0, MAX_FADE);
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Reverse slide, toward the closed X at the same rate; once closed, the screen light
        /// blinks instead.
        /// </summary>
        public void UpdatePopUpBack(GameTime gameTime)
        {
            if (popUpPos.X > Common.MRS_POPUP_LISTEN.X)
            {
                float ms = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / BRIGHTNESS_SPEED;
                damper.targetValue = MoreMathHelper.ClampMin(damper.targetValue - POPUP_SPEED * ms, Common.MRS_POPUP_LISTEN.X);
                damper.Update(ms);
                // Snaps within 0.2 of the closed X, so the exact equality tests in Draw and
                // IsAFinalPosition can hold.
                popUpPos.X = damper.CurrentValue < Common.MRS_POPUP_LISTEN.X + 0.2f ? Common.MRS_POPUP_LISTEN.X : damper.CurrentValue;
            }
            else
            {
                screenLight.Update(gameTime);
            }
        }

        public void Draw(bool isActive)
        {
            // The list and its decoration are drawn only once the panel has left its closed
            // position.
            if (isActive && popUpPos != Common.MRS_POPUP_LISTEN)
            {
                DrawDecoration();
                savedSongsList.Draw(spriteSheet);
            }
        }

        private void DrawDecoration()
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_SCREEN_BRIGHTNESS, spriteSheet.GetSpritePosition(43),
                brightness);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_TEXTBOX_TITLE_S, spriteSheet.GetSpritePosition(33),
                Color.White);

            // Shows the slot as 1-based: index 3 reads "4/10".
            string title = Strings.MRS_SavingSlots + " " + (savedSongsList.GetSelectedItem() + 1) + "/" + NUM_SLOTS;
            game.DrawString14(spriteBatch, eAlignment.Right, title, CommonText.MRS_L_TITLE, 0, Common.M_COLOR_GRAY);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_POINTER, spriteSheet.GetSpritePosition(35), pointer);
        }

        public void DrawPopUp(bool isSelected)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, popUpPos, spriteSheet.GetSpritePosition(1),
                isSelected ? Color.White : Common.M_COLOR_BLACK_POPUP);

            // The screen light shows only while the panel is closed and selected.
            if (isSelected && popUpPos == Common.MRS_POPUP_LISTEN)
            {
                screenLight.Draw(spriteBatch, spriteSheet);
            }
        }

        /// <summary>
        /// Going back makes the record menu's load state active again, fades in its listen button,
        /// stops looping FX and clears startLoading.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            menuRecord.SetLoadActive();
            menuRecord.ChangeListenButtonState(eButtonState.FadeIn);
            Reset();

            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.StopFXLoop();
            audio.PlayFX(eFXSound.ChainFast);

            return menuRecord;
        }

        /// <summary>
        /// While the list is in its submenu it keeps the input and this pop-up stays current.
        /// </summary>
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            if (!savedSongsList.IsInSubmenu())
            {
                if (!startLoading)
                    return CheckPreviousMenu(inputManager);
                else
                    return SelectElement(gameTime);
            }

            return this;
        }


        public override void Reset()
        {
            startLoading = false;
            screenLight.Reset();
        }

        /// <summary>
        /// True at either end of the slide, closed or fully open.
        /// </summary>
        public bool IsAFinalPosition()
        {
            return popUpPos == Common.MRS_POPUP_LISTEN || popUpPos.X == FINAL_POS;
        }

        private Menu SelectElement(GameTime gameTime)
        {
            IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

            // Closes the panel at once with no reverse slide and marks the window as ending.
            popUpPos = Common.MRS_POPUP_LISTEN;
            damper.CurrentValue = damper.targetValue = Common.MRS_POPUP_LISTEN.X;
            menuRecord.Reset();
            windowState = eWindowState.Ending;

            // A trial opens the marketplace when allowed and no Guide is showing, ignores any
            // error from it, and returns to the main menu instead of loading.
            if (game.GetIsTrialMode())
            {
                if (game.CanPlayerBuyGame() && !Guide.IsVisible)
                {
                    IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

                    try
                    {
                        Guide.ShowMarketplace(inputManager.GetPlayerIndex());
                    }
                    catch { }
                }

                Reset();
                return menuManager.GetMenu(eTypeMenu.MenuMain);
            }
            
            // The pause check reads gameState before the next line overwrites it with Listen.
            game.StartLoading(gameTime, savedSongsList.GetSelectedItem(), game.gameState == eGameState.MenuPause);
            game.gameState = eGameState.Listen;

            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.StopFXLoop();

           return menuManager.GetMenu(eTypeMenu.StartLoadSong);
        }

        /// <summary>
        /// X of the fully open panel; the slide clamps and snaps to it.
        /// </summary>
        private const float FINAL_POS = 1200;
        /// <summary>
        /// FADE_SPEED, MIN_FADE and MAX_FADE set the screen light's blink; MAX_FADE also caps both
        /// animated alphas.
        /// </summary>
        private const float FADE_SPEED = 150;
        private const float MIN_FADE = 120;
        private const float MAX_FADE = 255;
        private const float POINTER_SPEED = 300;
        private const float BRIGHTNESS_SPEED = 1000;
        private const float POPUP_SPEED = 1500;
        private const int NUM_SLOTS = 10;
        /// <summary>
        /// Starts closed; its X is driven through damper, not set directly, except on snaps.
        /// </summary>
        private Vector2 popUpPos = Common.MRS_POPUP_LISTEN;
        private readonly MenuRecordStudio menuRecord;
        private readonly ListenList savedSongsList;
        private readonly BlinkObj screenLight;
        private readonly FloatDamper damper;
        private Color pointer = Color.White;
        private Color brightness = Color.White;
        /// <summary>
        /// Set by the list through ref and cleared by Reset.
        /// </summary>
        private bool startLoading = false;
    }
}
