/*
 * Plays back a saved drum recording. Initialise picks the song by index, loads its playlist and
 * drumkit, and chooses three different decorative magnets. Update then moves from the Intro state
 * to playback and then to Result. During playback the elapsed time, minus the start time and the
 * pause offset, goes to the save service's UpdateListening, which tells the screen when the
 * recording has ended. Draw stacks the studio background, the song, loop and time labels, the
 * drumkit, a see-through window, the control panel with its equalizer bars and the magnets, then
 * runs post-processing after the sprite batch closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SpriteSheet;

namespace ABand
{
    class GameListen : GamePlayManager
    {
        #region Constants
        /// <summary>
        /// NUM_EQ sets the size of the equalizer array. NUM_MAGNETS sets the size of the magnet
        /// pool. ACTIVE_MAG sets how many magnets from the pool are updated and drawn each frame.
        /// </summary>
        private const int
            /// <summary>
            /// Número de Equalizadores
            /// </summary>
            NUM_EQ = 20,
            /// <summary>
            /// Número de Imanes
            /// </summary>
            NUM_MAGNETS = 9,
            /// <summary>
            /// Imanes que se muestran en pantalla
            /// </summary>
            ACTIVE_MAG = 3;

        #endregion

        /// <summary>
        /// Holds the latest frame time, so DrawControlPanel can animate the equalizers even though
        /// Draw takes no time argument.
        /// </summary>
        private GameTime gameTime;
        /// <summary>
        /// White with alpha 50 of 255. Draw begins the batch with BlendState.NonPremultiplied, so
        /// this draws the window overlay mostly transparent.
        /// </summary>
        private readonly Color windowColor = new Color(255, 255, 255, 50);
        private eDrumkitType drumType;

        private string name = "";
        /// <summary>
        /// Session start and elapsed values. Time is in milliseconds, minute in minutes and second
        /// in seconds, all from the game clock. FormatTime and UpdateListening read them.
        /// </summary>
        private double startTime, currentTime;
        private double startMinute, startSecond;
        private double currentMinute, currentSecond;

        private readonly AnimHelper[] equalizers = new AnimHelper[NUM_EQ];
        private readonly Magnet[] magnets = new Magnet[NUM_MAGNETS];
        /// <summary>
        /// Holds the indexes into magnets of the ones shown on screen. It starts as three zeros so
        /// Initialise can overwrite each slot by index.
        /// </summary>
        private readonly List<int> activeMag = new List<int>();

        public GameListen(Game1 game, Drums drums)
            : base(game, drums)
        {
            // Each equalizer bar is an AnimHelper built with the same arguments. Initialise gives
            // each one its position later.
            for (int i = 0; i < NUM_EQ; i++)
                equalizers[i] = new AnimHelper(26, 5);

            // The second argument rises by 2 for each magnet, from 6 to 22.
            magnets[0] = new Magnet(Common.RS_MAGNET_LOGO, 6);
            magnets[1] = new Magnet(Common.RS_MAGNET_CAR, 8);
            magnets[2] = new Magnet(Common.RS_MAGNET_CHALLENGE, 10);
            magnets[3] = new Magnet(Common.RS_MAGNET_KING, 12);
            magnets[4] = new Magnet(Common.RS_MAGNET_LESSONS, 14);
            magnets[5] = new Magnet(Common.RS_MAGNET_BRAIN, 16);
            magnets[6] = new Magnet(Common.RS_MAGNET_ROSE, 18);
            magnets[7] = new Magnet(Common.RS_MAGNET_ROUTE66, 20);
            magnets[8] = new Magnet(Common.RS_MAGNET_SKULL, 22);

            for (int i = 0; i < ACTIVE_MAG; i++)
                activeMag.Add(0);
        }
        #region Métodos públicos

        public override void LoadContent()
        {
            // The sprite sheet must be loaded before base.LoadContent runs and before any Draw
            // call, because every sprite in Draw comes from it.
            spriteSheet = game.Content.Load<SpriteSheetObj>(
                "Content\\Textures\\HDReady\\Record Studio\\Listen\\Listen");

            base.LoadContent();
        }

        /// <summary>
        /// Resets the listening session for the saved song at songIndex. It must run before the
        /// screen is shown: it sets the song name, the drumkit and the three active magnets that
        /// Update and Draw use.
        /// </summary>
        public void Initialise(GameTime gameTimeIn, int songIndex)
        {
            gameTime = gameTimeIn;
            startMinute = startSecond = 0d;
            currentMinute = currentSecond = 0d;

            Init((float)gameTimeIn.TotalGameTime.TotalMilliseconds, 3000f);

            IMenuManagerService menuService =
                (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuService.SetPauseAble(true);

            IAudioManagerService audioService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            // Stops the normal playlist. The recorded song only starts in StartLoading, once the
            // intro has finished.
            audioService.SetPlaylistState(ePlaylistState.Stop);
            audioService.PlayFX(eFXSound.RobotReady);

            ISaveSongsService saveService =
                (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
            // SelectSong returns the display name that Draw prints. The playlist and drumkit calls
            // that follow read from the song just selected.
            name = saveService.SelectSong(songIndex);

            audioService.SelectRecordPlaylist(saveService.GetPlaylist());
            drumType = (eDrumkitType)saveService.GetDrumkit();

            Vector2 position = Common.RS_WAVES;

            equalizers[0].InitPositionOffset(
                Common.MRS_EQUALIZER_0, MoreMathHelper.GetRandomInteger(3) + 4);

            // The bars are laid out 10 pixels apart, starting at RS_WAVES. For example the first
            // three get X offsets of 0, 10 and 20. Each bar gets a random offset of
            // GetRandomInteger(3) + 4.
            for (int i = 0; i < NUM_EQ; i++)
            {
                equalizers[i].InitPositionOffset(position, MoreMathHelper.GetRandomInteger(3) + 4);
                position.X += 10f;
            }

            // Each slot keeps drawing random indexes until it finds one not already in activeMag,
            // so the three shown magnets are always different. With 9 magnets and 3 slots a free
            // index always exists, so the loop ends.
            for (int i = 0; i < ACTIVE_MAG; i++)
            {
                bool founded = false;
                do
                {
                    int mag = MoreMathHelper.GetRandomInteger(NUM_MAGNETS);
                    if (!activeMag.Contains(mag))
                    {
                        activeMag[i] = mag;
                        magnets[mag].Init();
                        founded = true;
                    }
                } while (!founded);
            }
        }

        /// <summary>
        /// Runs one frame of the Intro, playback or Result state, then updates the active magnets
        /// in every state. It always returns eInstruments.None, because this screen takes no
        /// instrument hits.
        /// </summary>
        public override eInstruments Update(GameTime gameTimeIn)
        {
            gameTime = gameTimeIn;

            switch (state)
            {
                case eGameplayState.Intro:
                    // Once the intro finishes, the clock and song start together in StartLoading,
                    // and the state moves to NPCTurn, which the default branch handles as
                    // playback.
                    if (UpdateIntro(gameTime))
                    {
                        StartLoading(gameTime);
                        state = eGameplayState.NPCTurn;
                    }
                    break;

                case eGameplayState.Result:
                    if (UpdateOut(gameTime))
                    {
                        IMenuManagerService menuService =
                            (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
                        menuService.ActivateMenu(eGameState.MenuRecordStudio, eTypeMenu.MenuRecordStudio);
                    }
                    break;

                default: // playing
                    ISaveSongsService saveService =
                        (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));

                    // pauseOffset is in milliseconds. It is divided by 60000 for minutes and by
                    // 1000 for seconds. For example, 125 s after StartLoading with no pause gives
                    // currentMinute about 2.08 and currentSecond 5, shown as 02:05.
                    currentTime = gameTime.TotalGameTime.TotalMilliseconds - startTime - pauseOffset;
                    currentMinute = gameTime.TotalGameTime.TotalMinutes - startMinute - pauseOffset/60000d;
                    currentSecond = (gameTime.TotalGameTime.TotalSeconds - startSecond - pauseOffset / 1000d) % 60;

                    // UpdateListening returns true when the recording has ended, which moves the
                    // screen to Result. The next frames then run UpdateOut until the menu change.
                    if (saveService.UpdateListening(currentTime, gameTime, drums))
                        state = eGameplayState.Result;

                    drums.UpdateJustPostProcess(gameTime);
                    break;
            }

            // Magnets keep animating during the intro and results as well as during playback.
            for (int i = 0; i < ACTIVE_MAG; i++)
                magnets[activeMag[i]].Update(game, gameTimeIn);

            return eInstruments.None;
        }

        /// <summary>
        /// Draws back to front inside one sprite batch, so a later draw covers an earlier one.
        /// Post-processing runs only after End, outside the batch.
        /// </summary>
        public override void Draw()
        {
            IAudioManagerService audioService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Vector2.Zero,
                spriteSheet.GetSpritePosition(2), Color.White);
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Common.RS_SCREEN,
                spriteSheet.GetSpritePosition(3), Color.White);
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Vector2.Zero,
                spriteSheet.GetSpritePosition(4), Color.White);

            game.DrawString14(spriteBatch, eAlignment.Centre, name,
                CommonText.RS_L_SONG_NAME, 0f, Color.White);
            game.DrawString14(spriteBatch, eAlignment.Centre, audioService.GetCurrentRecordLoop(),
                CommonText.RS_L_LOOP_NAME,  0f, Color.White);
            game.DrawString14(spriteBatch, eAlignment.Centre, Strings.Common_Time + FormatTime(),
                CommonText.RS_L_TIME, 0f, Color.White);

            Draw(drumType, Color.White, 31);
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Vector2.Zero,
                spriteSheet.GetSpritePosition(25), windowColor);

            DrawControlPanel();

            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Common.RS_MAGNET_HITS,
                spriteSheet.GetSpritePosition(24), Color.White);

            for (int i = 0; i < ACTIVE_MAG; i++)
                magnets[activeMag[i]].Draw(spriteBatch, spriteSheet);
 
            // The intro overlay is reused for the Result state, so it covers the screen at both
            // the start and the end.
            if (state == eGameplayState.Result || state == eGameplayState.Intro)
                DrawIntro(spriteBatch, spriteSheet, 47);

            spriteBatch.End();
            DrawPostProcessing();
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Sets the start of the session clock to the current game time in all three units. It
        /// clears pause tracking and starts the recorded song, so elapsed time and audio begin on
        /// the same frame.
        /// </summary>
        private void StartLoading(GameTime gameTimeIn)
        {
            gameTime = gameTimeIn;
            startTime = gameTimeIn.TotalGameTime.TotalMilliseconds;
            currentTime = startTime;

            startTime = gameTime.TotalGameTime.TotalMilliseconds;
            startMinute = gameTime.TotalGameTime.TotalMinutes;
            startSecond = gameTime.TotalGameTime.TotalSeconds;
            pauseTime = 0f;
            pauseOffset = 0f;

            IAudioManagerService audioService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioService.PlayRecordSong();
        }

        /// <summary>
        /// Draws control panel sprite 5 twice: mirrored at RS_CONTROL_PANEL_1 and unmirrored at
        /// RS_CONTROL_PANEL_2. It then draws all equalizer bars using the time kept from the latest
        /// Update.
        /// </summary>
        private void DrawControlPanel()
        {
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Common.RS_CONTROL_PANEL_1,
                spriteSheet.GetSpritePosition(5), Color.White,
                0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);

            spriteBatch.Draw(
                spriteSheet.GetSingleTexture, Common.RS_CONTROL_PANEL_2,
                spriteSheet.GetSpritePosition(5), Color.White);

            for (int i = 0; i < NUM_EQ; i++)
                equalizers[i].DrawLoopAnim(spriteBatch, spriteSheet, gameTime);
        }

        /// <summary>
        /// Builds the clock label. The minute is cut to an integer and prefixed with "0". The
        /// second is padded to two digits. For example, 2.5 minutes and 7.9 seconds gives 02:07.
        /// </summary>
        private string FormatTime()
        {
            string text = "0" + ((int)currentMinute).ToString();
            text += ":";
            if (currentSecond < 10)
                text += "0";
            text += ((int)currentSecond).ToString();

            return text;
        }

        #endregion
    }
}
