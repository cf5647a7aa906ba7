namespace ABand
{
    #region Using Statements

    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Storage;
    using SpriteSheet;

    #endregion

    /// <summary>
    /// Interface that specifies the ProfileService's interface.
    /// </summary>
    internal interface IProfileService
    {
        #region Profile Methods

        /// <summary>
        /// Function that calls the save of the necessary information.
        /// </summary>
        /// <param name="container">Connection to the container</param>
        void SaveProfile(StorageContainer container);
        
        /// <summary>
        /// Function that calls the load of the necessary information.
        /// </summary>
        /// <param name="container">Connection to the container</param>
        void LoadProfile(StorageContainer container);

        /// <summary>
        /// Draws the actual profile.
        /// </summary>
        /// <param name="spriteBatch">Main SpriteBatch</param>
        /// <param name="spriteSheet">Sprite sheet with all the assets</param>
        /// <param name="textIndex">Text index of the avatar(0-7: Red, Green, Blue, Purple, Yellow, Orange, Cow, Pig)</param>
        void DrawGamerPic(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int textIndex);

        /// <summary>
        /// Draws the profile's name.
        /// </summary>
        /// <param name="spriteBatch">Main SpriteBatch</param>
        void DrawGamerTag(SpriteBatch spriteBatch);

        /// <summary>
        /// Unlocks the easter egg.
        /// </summary>
        void UnlockEasterEgg();

        /// <summary>
        /// Returns if the Easter Egg is unlocked.
        /// </summary>
        /// <returns>If the Easter Egg is unlocked</returns>
        bool GetEasterEgg();

        /// <summary>
        /// Checks the reward swap been called
        /// </summary>
        /// <param name="gameTime">Game Time</param>
        /// <returns>True if reward draw condition was met</returns>
        bool UpdateReward(GameTime gameTime);

        /// <summary>
        /// Draws the reward (called in update).
        /// </summary>
        /// <param name="spriteBatch">To draw the rewawrd</param>
        void DrawReward(SpriteBatch spriteBatch);

        /// <summary>
        /// Called when we play a song in Arcade to check if we achieve any reward.
        /// </summary>
        /// <param name="songIndex">Index of the song played</param>
        /// <param name="firstPlayed">If this was the first time we play</param>
        /// <returns>If medal is new for the song</returns>
        bool UnlockInArcade(int songIndex, bool firstPlayed);

        /// <summary>
        /// Called when we play a song in Lessons to check if we achieve any reward.
        /// </summary>
        /// <param name="lessonIndex">Index of the song played</param>
        /// <returns>If medal is new for the lesson</returns>
        bool UnlockInLesson(int lessonIndex);

        /// <summary>
        /// Called when we play a song in Challenge to check if we achieve any reward.
        /// </summary>
        /// <param name="degreeIndex">Index of the challenge played</param>
        /// <returns>If medal is new for the challenge</returns>
        bool UnlockInChallenge(int degreeIndex);

        /// <summary>
        /// Returns if a song is unlocked on Arcade Mode.
        /// </summary>
        /// <param name="songIndex">Song to check</param>
        /// <returns>If the song is unlocked</returns>
        bool IsSongUnlocked(int songIndex);

        /// <summary>
        /// Returns if a song is unlocked on Arcade Mode for the medals.
        /// </summary>
        /// <param name="songIndex">Song to check</param>
        /// <returns>If the song is played in any difficulty</returns>
        bool IsSongPlayed(int songIndex);

        /// <summary>
        /// Returns if a song is played in anydifficulty on Arcade Mode for the medals.
        /// </summary>
        /// <param name="songIndex">Song to check</param>
        /// <returns>If the song is played in any difficulty</returns>
        bool IsSongPlayedAnyDiff(int songIndex);

        /// <summary>
        /// Returns the score of the medal.
        /// </summary>
        /// <param name="medalIndex">Medal index that we want</param>
        /// <returns>The score for the medal</returns>
        int GetScore(int medalIndex);

        /// <summary>
        /// Sets the score of the medals.
        /// </summary>
        /// <param name="medalIndex">Medal index that we want</param>
        /// <param name="score">New record</param>
        /// <param name="totalMoves">How many move the challenge song has</param>
        /// <returns></returns>
        bool SetScore(int medalIndex, int score, int totalMoves);

        /// <summary>
        /// Returns the type of medal.
        /// </summary>
        /// <param name="medalIndex">Medal index</param>
        /// <returns>The medal type</returns>
        int GetMedal(int medalIndex);

        /// <summary>
        /// Returns the number of loops/rhythms unlocked.
        /// </summary>
        /// <returns>How many loops/rhythms unlocked</returns>
        int GetNumUnlockedLoops();

        /// <summary>
        /// Returns the lesson state.
        /// </summary>
        /// <param name="lessonIndex">Lesson index</param>
        /// <returns>The lesson state</returns>
        int GetLessonState(int lessonIndex);

        /// <summary>
        /// Returns the challenge state.
        /// </summary>
        /// <param name="challengeIndex">Challenge index</param>
        /// <returns>The challenge state</returns>
        int GetChallengeState(int challengeIndex);

        /// <summary>
        /// Returns the maximum number of save slots.
        /// </summary>
        /// <returns>How many save slots in total</returns>
        int GetNumSaveSlots();

        /// <summary>
        /// Checks if a sound is unlocked (level-umlocked or has medal).
        /// </summary>
        /// <param name="instrument">The instrument to check</param>
        /// <param name="songIndex">Song index that gives sound</param>
        /// <returns>If the sound is unlocked</returns>
        bool IsSoundUnlocked(eInstruments instrument, int songIndex);

        /// <summary>
        /// Returns the current saved drumkit.
        /// </summary>
        /// <returns>The current saved drumkit</returns>
        eDrumkitType GetDrumKit();

        /// <summary>
        /// Sets the current saved drumkit.
        /// </summary>
        /// <param name="drum">The drumkit type</param>
        void SetDrumKit(eDrumkitType drum);

        /// <summary>
        /// Sets the current saved sound for an instrument.
        /// </summary>
        /// <param name="instrument">The instrument being changed</param>
        /// <param name="sound">The new sound</param>
        void SetSoundSelected(eInstruments instrument, int sound);

        /// <summary>
        /// Returns the selected sound.
        /// </summary>
        /// <param name="instrument">The instrument to check</param>
        /// <returns>The current selected sound</returns>
        int GetRBInstrument(eInstruments instrument);

        /// <summary>
        /// Sets the current saved profile in RB mode.
        /// </summary>
        /// <param name="instrument">The type of instrument</param>
        void SetRBInstrument(eInstruments instrument);

        /// <summary>
        /// Returns if a specific badge is unlocked.
        /// </summary>
        /// <param name="badge">The badge to check</param>
        /// <returns>If its already unlocked</returns>
        bool IsBadgeUnlocked(eBadges badge);

        /// <summary>
        /// Returns the total number of badges unlocked.
        /// </summary>
        /// <returns>How many badges unlocked</returns>
        int GetNumUnlockedBadges();

        #endregion
    }
}
