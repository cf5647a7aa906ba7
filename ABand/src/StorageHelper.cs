/*
 * Drives saving and loading through the XNA storage API as a state machine that moves forward one
 * step per Update call. A caller picks a mode with SetLoadSaveMode; Update then walks the state
 * through device selection and container opening to ReadyToUse. There it hands the open container
 * to the profile or song service, sets the mode back to None and returns to NotSaving. The device
 * and container are kept between requests, so while the device stays connected a later request
 * goes straight to ReadyToUse. IsActive reports whether a request is pending, and DrawAutoSave
 * shows an icon for a short time after each access.
 */
namespace ABand
{
    #region Using Statements

    using System;
    using System.Xml.Serialization;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Storage;

    #endregion


    #region StorageHelper Namespaces

    /// <summary>
    /// Class that is in charge of the saving and loading of profiles.
    /// </summary>
    public class StorageHelper
    {
        #region StorageHelper Fields

        // Container name for both profile and songs
        private const string CONTAINER_NAME = "A-Band";

        // Storage connection
        private readonly Game1 game;
        /// <summary>
        /// Null until the player picks a device; kept across requests and checked for connection on
        /// every step.
        /// </summary>
        private StorageDevice storageDevice;
        /// <summary>
        /// Opened once and reused; disposed only when the device is found disconnected.
        /// </summary>
        private StorageContainer container;
        /// <summary>
        /// Starts as NotSaving, the default enum value, and is changed only by Update and the
        /// private helpers.
        /// </summary>
        private StorageState storageState;
        /// <summary>
        /// Starts as None; any other value makes Update advance the state machine until the request
        /// is served.
        /// </summary>
        private eSaveLoadMode mode;
        /// <summary>
        /// Shared by the selector call and the container-open call, so only one asynchronous
        /// operation is tracked at a time.
        /// </summary>
        private IAsyncResult result;

        // Loading and saving icon
        private SpriteBatch spriteBatch;
        private Texture2D autoSaveTex;
        /// <summary>
        /// A 60×60 area placed at the menu save logo position.
        /// </summary>
        private readonly Rectangle autoSaveRec = new Rectangle((int)Common.MFE_SAVE_LOGO.X, (int)Common.MFE_SAVE_LOGO.Y, 60, 60);
        /// <summary>
        /// Game time in seconds when the icon was last triggered; DrawAutoSave measures from it.
        /// </summary>
        private double timeOfSaveLoad;
        private bool drawIcon;
        #endregion


        #region Overall Storage Methods
        /// <summary>
        /// Storage state
        /// </summary>
        private enum StorageState
        {
            /// <summary>
            /// NotSaving is the resting state and also where a request restarts after a disconnect;
            /// each Select/Open pair splits one asynchronous call into a begin step and a
            /// wait-for-completion step.
            /// </summary>
            NotSaving,
            SelectStorageDevice,
            SelectingStorageDevice,
            OpenStorageContainer,
            OpeningStorageContainer,
            ReadyToUse
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="game">Game interface</param>
        public StorageHelper(Game1 game)
        {
            this.game = game;
        }

        /// <summary>
        /// Loads the necessary content with size scaling.
        /// </summary>
        public void LoadContent()
        {
            // The helper uses its own SpriteBatch, so the icon can be drawn outside any batch the
            // caller has open.
            this.spriteBatch = new SpriteBatch(this.game.GraphicsDevice);
            this.autoSaveTex = this.game.Content.Load<Texture2D>("Content\\Textures\\HDReady\\General//autosave");
        }

        /// <summary>
        /// Updates the storage. The mode is the one in charge of deciding what the storage should do.
        /// </summary>
        /// <param name="gameTime">Game's time (to animate the saving icon)</param>
        public void Update(GameTime gameTime)
        {
            // With no pending request the state is left untouched, so a kept device and container
            // are reused next time.
            if (this.mode == eSaveLoadMode.None)
            {
                return;
            }
            if (this.storageState == StorageState.NotSaving)
            {
                // A device from an earlier request that is still connected goes straight to
                // ReadyToUse, reusing its open container.
                if (this.storageDevice != null)
                {
                    if (this.storageDevice.IsConnected)
                    {
                        this.storageState = StorageState.ReadyToUse;
                    }
                    else
                    {
                        // A disconnected device's container is disposed so it is never handed to a
                        // service.
                        this.CleanUpContainer();
                    }
                }
                // Trace: on the first request the device is null, so the state becomes
                // OpenStorageContainer; on the next Update UpdateStorage finds no device and moves
                // on to SelectStorageDevice.
                if (this.storageDevice == null || !this.storageDevice.IsConnected)
                {
                    this.storageState = StorageState.OpenStorageContainer;
                    return;
                }
            }
            else if (this.storageState == StorageState.ReadyToUse)
            {
                // If the device is removed after it became ready, the state falls back to
                // NotSaving, where the next Update cleans up and selects again.
                if (!this.storageDevice.IsConnected)
                {
                    this.storageState = StorageState.NotSaving;
                    return;
                }

                // Time of the loading or saving
                this.timeOfSaveLoad = gameTime.TotalGameTime.TotalSeconds;

                // Calling loading and saving with the icon
                this.drawIcon = true;
                // Each mode calls its service, then clears the mode and returns to NotSaving, so
                // one SetLoadSaveMode call is served once; the icon timestamp is refreshed on this
                // frame.
                switch (this.mode)
                {
                    case eSaveLoadMode.LoadAll:
                        // If the device was unplugged, the mode is left as it is and the request
                        // restarts from device selection on the next Update.
                        if (this.storageDevice.IsConnected)
                        {
                            // LoadAll reads the profile first and then the songs from the same
                            // container.
                            IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
                            profile.LoadProfile(this.container);
                            ISaveSongsService song = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
                            song.LoadSongs(this.container);
                            this.mode = eSaveLoadMode.None;
                            this.storageState = StorageState.NotSaving;
                        }
                        break;
                    case eSaveLoadMode.SaveProfile:
                        if (this.storageDevice.IsConnected)
                        {
                            IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
                            profile.SaveProfile(this.container);
                            this.mode = eSaveLoadMode.None;
                            this.storageState = StorageState.NotSaving;
                        }
                        break;
                    case eSaveLoadMode.LoadProfile:
                        if (this.storageDevice.IsConnected)
                        {
                            IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
                            profile.LoadProfile(this.container);
                            this.mode = eSaveLoadMode.None;
                            this.storageState = StorageState.NotSaving;
                        }
                        break;
                    case eSaveLoadMode.SaveSongs:
                        if (this.storageDevice.IsConnected)
                        {
                            ISaveSongsService song = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
                            song.SaveSongs(this.container);
                            this.mode = eSaveLoadMode.None;
                            this.storageState = StorageState.NotSaving;
                        }
                        break;
                    case eSaveLoadMode.LoadSongs:
                        if (this.storageDevice.IsConnected)
                        {
                            ISaveSongsService song = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
                            song.LoadSongs(this.container);
                            this.mode = eSaveLoadMode.None;
                            this.storageState = StorageState.NotSaving;
                        }
                        break;
                }
            }
            else
            {
                // Select/Loads storage
                this.UpdateStorage();
            }
        }

        /// <summary>
        /// Draws the saving icon for one and a half seconds.
        /// </summary>
        /// <param name="gameTime">Used to check the time</param>
        public void DrawAutoSave(GameTime gameTime)
        {
            // Nothing is drawn until an access has set drawIcon.
            if (!this.drawIcon)
            {
                return;
            }

            // Example: an access at 10.0 s shows the icon while elapsed time is under 1.5 s, so it
            // is hidden from 11.5 s onward.
            if (gameTime.TotalGameTime.TotalSeconds - this.timeOfSaveLoad < 1.5)
            {
                this.spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.NonPremultiplied);
                this.spriteBatch.Draw(this.autoSaveTex, this.autoSaveRec, Color.White);
                this.spriteBatch.End();
            }
            else
            {
                // Once the time is up, the flag and timestamp are cleared so nothing is drawn
                // until the next access.
                this.timeOfSaveLoad = 0.0d;
                this.drawIcon = false;
            }
        }

        /// <summary>
        /// Returns if the storage is saving or reading anything.
        /// </summary>
        /// <returns>If the storage is accessing a device</returns>
        public bool IsActive()
        {
            // Depends only on the mode, so it stays true through device selection and container
            // opening.
            return this.mode != eSaveLoadMode.None;
        }

        #endregion


        #region Load/Save Methods

        /// <summary>
        /// Update to manage the storage state so that we can connect/reconnect it
        /// </summary>
        private void UpdateStorage()
        {
            // Handles only the four selection and opening states; NotSaving and ReadyToUse are
            // handled in Update.
            switch (this.storageState)
            {
                case StorageState.SelectStorageDevice:
                    // The selector is not started while the system guide is visible; the same
                    // state is tried again next frame.
                    if (!Guide.IsVisible)
                    {
                        this.BeginShowSelector();
                        // The result stays null if starting the selector threw, so the state does
                        // not change and the attempt is repeated.
                        if (this.result != null)
                        {
                            this.storageState = StorageState.SelectingStorageDevice;
                        }
                    }
                    break;
                case StorageState.SelectingStorageDevice:
                    if (this.result.IsCompleted)
                    {
                        // The next state checks the chosen device again, so a missing or
                        // disconnected choice goes back to selection.
                        this.storageDevice = StorageDevice.EndShowSelector(this.result);
                        this.storageState = StorageState.OpenStorageContainer;
                    }
                    break;
                case StorageState.OpenStorageContainer:
                    if (this.storageDevice == null || !this.storageDevice.IsConnected)
                    {
                        this.storageState = StorageState.SelectStorageDevice;
                    }
                    else
                    {
                        // OpenContainer moves the state to OpeningStorageContainer when the open
                        // call starts.
                        this.OpenContainer();
                    }
                    break;
                case StorageState.OpeningStorageContainer:
                    // Polled every Update until the asynchronous open reports completion.
                    if (this.result.IsCompleted)
                    {
                        if (this.storageDevice.IsConnected)
                        {
                            this.container = this.storageDevice.EndOpenContainer(this.result);
                            this.storageState = StorageState.ReadyToUse;
                            this.drawIcon = true;
                        }
                        else
                        {
                            // If the device vanished during the open, the result is dropped and
                            // the request restarts from NotSaving.
                            this.result = null;
                            this.storageState = StorageState.NotSaving;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Selects the saving/loading mode
        /// </summary>
        /// <param name="modeIn"></param>
        public void SetLoadSaveMode(eSaveLoadMode modeIn)
        {
            // Only records the request; the work is done over later Update calls.
            this.mode = modeIn;
        }

        /// <summary>
        /// Called to show the Storage selector.
        /// </summary>
        private void BeginShowSelector()
        {
            // A new selector is started only when no earlier one is still pending.
            if (this.result == null || this.result.IsCompleted)
            {
                try
                {
                    IInputManagerInterface input = (IInputManagerInterface)this.game.Services.GetService(typeof(IInputManagerInterface));
                    // The selector is shown for the player index taken from the input service; no
                    // callback is given because completion is polled through IsCompleted.
                    this.result = StorageDevice.BeginShowSelector(input.GetPlayerIndex(), null, null);
                }
                catch
                {
                    // On failure the result is cleared so UpdateStorage stays in
                    // SelectStorageDevice and retries.
                    this.result = null;
                }
            }
        }

        /// <summary>
        /// Called after we have a storage device to open a container with our storage name.
        /// </summary>
        private void OpenContainer()
        {
            try
            {
                // The same container name holds both the profile and the saved songs.
                this.result = this.storageDevice.BeginOpenContainer(CONTAINER_NAME, null, null);
                this.storageState = StorageState.OpeningStorageContainer;
            }
            catch (Exception) { }
            // Blocks the calling thread on the result's wait handle until the asynchronous open
            // signals.
            this.result.AsyncWaitHandle.WaitOne();
        }

        /// <summary>
        /// Cleans up the StorageContainer when the device is disconnected.
        /// </summary>
        private void CleanUpContainer()
        {
            if (this.container != null)
            {
                // Disposed and set to null so no later step can hand a container from a lost
                // device to a service.
                this.container.Dispose();
                this.container = null;
            }
        }

        #endregion
    }
}

#endregion
