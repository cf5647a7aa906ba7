namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Storage;
    using System.Collections.Generic;

    #endregion


    #region ISaveSongsService Namespaces

    /// <summary>
    /// Interface that specifies the SaveSongsService's interface.
    /// </summary>
    internal interface ISaveSongsService
    {
        /// <summary>
        /// Calls the listen task to the record.
        /// </summary>
        /// <param name="currentTime">About it's hit time</param>
        /// <param name="gameTime">Used for the magic line</param>
        /// <param name="drums">Used for the magic line</param>
        /// <returns>If there is a note to listen or not</returns>
        bool UpdateListening(double currentTime, GameTime gameTime, Drums drums);

        /// <summary>
        /// Get all the information from a specific song
        /// </summary>
        /// <param name="songIndex">Which song we want</param>
        /// <returns>The song name</returns>
        string SelectSong(int songIndex);

        /// <summary>
        /// Returns the playlist of the current selected song.
        /// </summary>
        /// <returns>The current song playlist</returns>
        int[] GetPlaylist();

        /// <summary>
        /// Returns the drumkit of the current selected song.
        /// </summary>
        /// <returns>The current song drumkit</returns>
        int GetDrumkit();

        /// <summary>
        /// Calls the load of the necessary information.
        /// </summary>
        /// <param name="container">Connection to the container</param>
        void LoadSongs(StorageContainer container);

        /// <summary>
        /// Calls the save of the necessary information.
        /// </summary>
        /// <param name="container">Connection to the container</param>
        void SaveSongs(StorageContainer container);

        /// <summary>
        /// Starts the recording.
        /// </summary>
        /// <param name="playlist">The playlist selected by the user.</param>
        void StartRecording(int[] playlist);

        /// <summary>
        /// Adds the even of an instrument being played.
        /// </summary>
        /// <param name="instrument">The instrument we want to save</param>
        /// <param name="currentTime">Current time media play</param>
        void AddEvent(eInstruments instrument, double currentTime);

        /// <summary>
        /// Adds the final selection of the name and instrument
        /// </summary>
        /// <param name="drumKit">Selected DrumKit</param>
        /// <param name="length">Length of song(in miliseconds)</param>
        /// <param name="name">Name of the song(includes name and placeholder character at start)</param>
        void SetSong(DrumKit drumKit, float length, string name);

        /// <summary>
        /// Checks if it has finished to record (the current time surpasses the song length).
        /// </summary>
        /// <param name="currentTime">The current time in game</param>
        /// <returns>if it has reached it's limit</returns>
        bool CheckEndRecording(double currentTime);

        /// <summary>
        /// Checks if the song name is valid.
        /// </summary>
        /// <param name="input">The song name to check</param>
        /// <returns>If the name is valid</returns>
        bool CheckValidName(string input);

        /// <summary>
        /// Deletes a song from the record studio.
        /// </summary>
        /// <param name="songIndex">Index of the song</param>
        void DeleteSong(int songIndex);

        /// <summary>
        /// Returns the list of names of saved songs.
        /// </summary>
        /// <returns>List of names of saved songs</returns>
        List<string> GetSavedSongNames();
    }

    #endregion
}
