namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;

    #endregion


    #region IAudioManagerService Namespaces

    /// <summary>
    /// Interface that specifies the AudioManagerService's interface.
    /// </summary>
    public interface IAudioManagerService
    {
        // DRUMS AND INSTRUMENTS

        /// <summary>
        /// Plays a sound from the current drumkit
        /// </summary>
        /// <param name="instrument">The type of instrument being played</param>
        /// <param name="sound">What sound index we are on</param>
        void PlayInstrumentSound(eInstruments instrument, int sound);

        /// <summary>
        /// Plays an instrument sound in the school
        /// </summary>
        /// <param name="instrument">The instrument to play</param>
        void PlayInstrumentSchool(eInstruments instrument);

        /// <summary>
        /// Plays an instrument in the correct drum kit
        /// </summary>
        /// <param name="inputManager">The input manager</param>
        /// <param name="drumkit">Drum kit we choose to play</param>
        void PlayDrums(IInputManagerInterface inputManager, eDrumkitType drumkit);

        /// <summary>
        /// Plays an instrument in the school
        /// </summary>
        /// <param name="inputManager">The input manager</param>
        void PlayDrumsSchool(IInputManagerInterface inputManager);

        /// <summary>
        /// Selects the sound.
        /// </summary>
        /// <param name="instrument">The instrument to change</param>
        /// <param name="sound">The sound index.</param>
        void SelectInstrumentSound(eInstruments instrument, int sound);

        /// <summary>
        /// Returns the current drumkit.
        /// </summary>
        /// <returns>The current drumkit</returns>
        DrumKit GetDrumKit();

        /// <summary>
        /// Returns a playlist with the names of sound.
        /// </summary>
        /// <param name="instrument">Which sound do we want</param>
        /// <returns>The names of the sounds</returns>
        string[] GetInstrumentSoundList(eInstruments instrument);

        /// <summary>
        /// Returns the index of the current selected sound.
        /// </summary>
        /// <param name="instrument">Which sound do we want</param>
        /// <returns>The index of the sound</returns>
        int GetInstrumentCurrentSoundId(eInstruments instrument);

        // SONGS
        /// <summary>
        /// Plays the arcade song with a specified index (we already know the drumkit).
        /// </summary>
        /// <param name="index">The song's index</param>
        void PlayArcadeSong(int index);


        /// <summary>
        /// Sets the song for gig and solo.
        /// </summary>
        /// <param name="gig">If the song is for the gig</param>
        void PlaySong(bool gig);

        /// <summary>
        /// Plays a miss feedback in the song.
        /// </summary>
        /// <param name="gameTime">The game's time (to set the miss length).</param>
        void ArcadeMiss(GameTime gameTime);

        /// <summary>
        /// Stops the miss feedback in the song.
        /// </summary>
        void ArcadeNotMiss();

        /// <summary>
        /// Returns the list of the arcade songs
        /// </summary>
        /// <returns>a list with the arcade songs</returns>
        string[] GetArcadeSongList();


        // JAM SESSION
        /// <summary>
        /// Updates the metronome when we toggle it in Jam.
        /// </summary>
        /// <param name="gameTime">The game's time (used to update the metronome)</param>
        /// <param name="metro">If we want to enable it (true) or not (false)</param>
        void UpdateJam(GameTime gameTime, bool metro);

        /// <summary>
        /// Previews a loop in the jam studio.
        /// </summary>
        /// <param name="loopIndex">The index of the loop (for categories and songs)</param>
        void PreviewJamLoop(int loopIndex);

        /// <summary>
        /// Stops the current loop in the jam studio.
        /// </summary>
        void StopJamLoop();
        
        /// <summary>
        /// Starts the Playlist for Jam Session.
        /// </summary>
        void PlayJamSong();

        /// <summary>
        /// Changes the songs (Loops and Rhythms) in jam
        /// </summary>
        /// <param name="songs">The new songs</param>
        void SelectJamSong(int[] songs);

        /// <summary>
        /// Returns the names of the Jam loops.
        /// </summary>
        /// <returns>List of the Jam loops names</returns>
        string[] GetLoopNames();

        /// <summary>
        /// Returns the current Loop ID
        /// </summary>
        /// <returns>ID of the current Jam loop</returns>
        int GetCurrentJamLoopID();

        /// <summary>
        /// Returns the if the songs list has only one song.
        /// It can be true if we only have the Rhythm or Loop category unlocked.
        /// </summary>
        /// <returns>If the list has only one song</returns>
        bool HasPlayListOneSong();

        /// <summary>
        /// Plays the specified songs for the Music Record Studio
        /// </summary>
        void PlayRecordSong();

        /// <summary>
        /// Stops the record song looping
        /// </summary>
        void StopRecording();

        /// <summary>
        /// Changes the songs (Loops and Rhythms) for the Record Studio
        /// </summary>
        /// <param name="songs">The new songs</param>
        void SelectRecordPlaylist(int[] songs);

        /// <summary>
        /// Returns the selected playlist for the Record Studio songs
        /// </summary>
        /// <returns>Slected playlist</returns>
        int[] GetRecordPlaylist();

        /// <summary>
        /// Returns the name of the current loop playing on the record streo.
        /// </summary>
        /// <returns>Name of record playlist song</returns>
        string GetCurrentRecordLoop();
        
        /// <summary>
        /// Checks if we finished recording the current playlist.
        /// </summary>
        /// <returns>True if the playlist has finished playing</returns>
        bool CheckEndRecording();

        /// <summary>
        /// Play background song on the menu.
        /// </summary>
        /// <param name="index">Id for the song list</param>
        void PlayBackgroundSong(int index);

        // GENERAL
        /// <summary>
        /// Sets the volume for the entire game.
        /// </summary>
        /// <param name="volume">The new volume</param>
        void SetVolume(float volume);

        /// <summary>
        /// Stops the song being played.
        /// </summary>
        void StopSong();

        /// <summary>
        /// Checks if the song is playing.
        /// </summary>
        /// <returns>True if a song is playing</returns>
        bool IsSongPlaying();

        /// <summary>
        /// Sets the playlist state
        /// </summary>
        /// <param name="state">New playlist state</param>
        void SetPlaylistState(ePlaylistState state);

        // MENU SOUNDS

        /// <summary>
        /// Add a single fx
        /// </summary>
        /// <param name="sound"> The ID of the sound we are going to play</param>
        void PlayFX(eFXSound sound);

        /// <summary>
        /// Stops any looping fx
        /// </summary>
        void StopFXLoop();

        /// <summary>
        /// Plays Menu Enter
        /// </summary>
        void PlayMenuEnter();

        /// <summary>
        /// Plays Menu Move
        /// </summary>
        void PlayMenuMove();

        /// <summary>
        /// Plays Menu Back
        /// </summary>
        void PlayMenuBack();

        /// <summary>
        /// Plays Menu Add
        /// </summary>
        void PlayMenuAdd();

        /// <summary>
        /// Plays Menu Remove
        /// </summary>
        void PlayMenuRemove();

        /// <summary>
        /// Plays Menu To Move List
        /// </summary>
        void PlayMenuMoveList();

        /// <summary>
        /// Plays Pop Up Move
        /// </summary>
        void PlayPopUpMove();
    }


    #endregion
}
