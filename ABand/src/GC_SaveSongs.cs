namespace ABand
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Storage;
    using Microsoft.Xna.Framework.GamerServices;

    #endregion

    /// <summary>
    /// GameComponent for saving and loading songs defined in XML files
    /// </summary>
    public class GC_SaveSongs : GameComponent, ISaveSongsService
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="game">Game identifier</param>
        public GC_SaveSongs(Game1 game) : base(game)
        {
            // The service is registered from the constructor, so other components can resolve
            // ISaveSongsService once this component has been constructed, before Initialize runs.
            this.game = game;
            this.songs = new CustomSongs(game);

            game.Services.AddService(
                        typeof(ISaveSongsService), this);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load all custom songs from storage container.
        /// </summary>
        /// <param name="container">Storage container</param>
        public void LoadSongs(StorageContainer container)
        {
            this.songs.XMLToSongs(container);
        }

        /// <summary>
        /// Save custom songs to storage container.
        /// </summary>
        /// <param name="container">Storage container</param>
        public void SaveSongs(StorageContainer container)
        {
            // The input manager is looked up on each call and not cached, because it may be
            // registered after this component.
            IInputManagerInterface inputManager = (IInputManagerInterface)this.game.Services.GetService(
                        typeof(IInputManagerInterface));

            // Songs are written only while the gamer at the input manager's player index is signed
            // in; otherwise the call does nothing and nothing is written.
            if (Gamer.SignedInGamers[inputManager.GetPlayerIndex()] != null)
            {
                this.songs.SongsToXML(container);
            }
        }

        /// <summary>
        /// Called when the DrumPlayMode is set to Listening with a custom song.
        /// </summary>
        /// <param name="currentTime">Elapsed time in Listening State</param>
        /// <param name="gameTime">Time, used to animate audience input</param>
        /// <param name="drums">Drums Object, used for playing sounds</param>
        /// <returns>Continue or not</returns>
        public bool UpdateListening(double currentTime, GameTime gameTime, Drums drums)
        {
            return this.songs.UpdateListening(currentTime, gameTime, drums);
        }

        /// <summary>
        /// Sets as current editing song/recording a song from the list of saved songs.
        /// </summary>
        /// <param name="songIndex">Song index</param>
        /// <returns>Song name</returns>
        public String SelectSong(Int32 songIndex)
        {
            return this.songs.SelectSong(songIndex);
        }

        /// <summary>
        /// Adds event to current song being recorded, given an instrument and its time.
        /// </summary>
        /// <param name="instrument">Instrument played</param>
        /// <param name="currentTime">Total time elapsed</param>
        public void AddEvent(eInstruments instrument, Double currentTime)
        {
            this.songs.AddEvent(instrument, currentTime);
        }

        /// <summary>
        /// Recording Mode service for startRecording functionality of SongTool.
        /// </summary>
        /// <param name="playlist">Playlist of the song</param>
        public void StartRecording(Int32[] playlist)
        {
            // The new recording goes into the next free slot, so it never overwrites a saved song;
            // the slot must be selected before the playlist is set and the song reset.
            this.songs.SelectSong(this.songs.GetNextFreeSlot());

            // An empty playlist leaves whatever playlist the selected slot already had.
            if (playlist.Length > 0)
            {
                this.songs.SetPlaylist(playlist);
            }

            // Reset runs last so that it acts on the newly selected slot and its playlist.
            this.songs.Reset();
        }

        /// <summary>
        /// Deletes a song with the corresponding index.
        /// </summary>
        /// <param name="songIndex">Index of the song to delete from storage container</param>
        public void DeleteSong(Int32 songIndex)
        {
            this.songs.DeleteSong(songIndex);

            // Switching to SaveSongs mode after the delete makes the game write the reduced song
            // list back to storage.
            this.game.SetLoadSaveMode(eSaveLoadMode.SaveSongs);
        }

        /// <summary>
        /// Sets common Song properties.
        /// </summary>
        /// <param name="drumKit">Selected drumkit</param>
        /// <param name="length">Length of the song</param>
        /// <param name="name">Name of the song</param>
        public void SetSong(
            DrumKit drumKit,
            float length,
            String name)
        {
            this.songs.SetSong(drumKit, length, name);
        }

        /// <summary>
        /// Gets a collection of all the saved songs names.
        /// </summary>
        /// <returns>Saved song names</returns>
        public List<String> GetSavedSongNames()
        {
            return this.songs.GetSavedSongNames();
        }

        /// <summary>
        /// Gets the current song playlist.
        /// </summary>
        /// <returns>The current playlist</returns>
        public Int32[] GetPlaylist()
        {
            return this.songs.GetPlaylist();
        }

        /// <summary>
        /// Gets the selected song drumkit.
        /// </summary>
        /// <returns>The selected song drumkit</returns>
        public Int32 GetDrumkit()
        {
            return this.songs.GetDrumkit();
        }

        /// <summary>
        /// Determines if the recording has ended by time alone.
        /// </summary>
        /// <param name="currentTime">Current recording time</param>
        /// <returns>Ended or not</returns>
        public bool CheckEndRecording(Double currentTime)
        {
            return this.songs.CheckEndRecording(currentTime);
        }

        /// <summary>
        /// Determines if text input is a valid song name.
        /// </summary>
        /// <param name="input">Text input</param>
        /// <returns>Valid or not</returns>
        public bool CheckValidName(String input)
        {
            return this.songs.CheckValidName(input);
        }

        #endregion

        #region Fields

        private readonly Game1 game;
        private readonly CustomSongs songs;

        #endregion
    }
}
