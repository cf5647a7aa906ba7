using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace ABand
{
    /// <summary>
    /// Profile info.
    /// </summary>
    class Profile
    {
        private const string FILE_NAME = "ABand.sav";

        private readonly Game1 game;

        private ProfileData profile;

        private readonly Rectangle profilePic = new Rectangle((int)Common.MG_PROFILE_PHOTO.X, (int)Common.MG_PROFILE_PHOTO.Y, 108, 108);
        private Texture2D pic;
        private string gamerTag;

        /// <summary>
        /// Profile contructor.
        /// </summary>
        /// <param name="gameIn">The game</param>
        public Profile(Game1 gameIn)
        {
            game = gameIn;
            profile = new ProfileData();
            profile.Initialise();
        }

        /// <summary>
        /// Saves the profile.
        /// </summary>
        /// <param name="container">A storage container.</param>
        public void ProfileToXML(StorageContainer container)
        {
            // Removing the file first means an old longer file leaves no trailing bytes after the
            // new XML.
            if (container.FileExists(FILE_NAME)) container.DeleteFile(FILE_NAME);
            Stream stream = container.OpenFile(FILE_NAME, FileMode.Create);
            try
            {
                // Any serialization error is swallowed, so a failed save leaves a partial or empty
                // file with no report to the caller.
                XmlSerializer xml = new XmlSerializer(typeof(ProfileData));
                xml.Serialize(stream, profile);
            }
            catch
            {
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Loads the previous profile.
        /// </summary>
        /// <param name="container">A storage container.</param>
        public void XMLToProfile(StorageContainer container)
        {
            // Creating the default file when none exists also leaves the in-memory profile at its
            // initial values.
            LoadGamerTag();
            if (!container.FileExists(FILE_NAME))
            {
                ProfileToXML(container);
                return;
            }
            Stream stream = container.OpenFile(FILE_NAME, FileMode.Open);
            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(ProfileData));
                profile = (ProfileData)xml.Deserialize(stream);
            }
            catch
            { // if there is an error in the save file we recover it
                stream.Close();
                container.DeleteFile(FILE_NAME);
                XMLToProfile(container);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Loads the users current gamer tag if it hasn't been loaded previously.
        /// </summary>
        private void LoadGamerTag()
        {
            IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

            // If we don't have their profile picture already, look it up and set it
            if ((pic == null) && (Gamer.SignedInGamers[inputManager.GetPlayerIndex()] != null))
            {
                GamerProfile gmrProf = Gamer.SignedInGamers[inputManager.GetPlayerIndex()].GetProfile();
                pic = Texture2D.FromStream(game.GraphicsDevice, gmrProf.GetGamerPicture());
                gamerTag = Gamer.SignedInGamers[inputManager.GetPlayerIndex()].Gamertag;
            }
        }

        /// <summary>
        /// Draw the profile picture.
        /// </summary>
        /// <param name="spriteBatchIn">A spriteBatch.</param>
        /// <param name="spriteSheet">A spriteSheet.</param>
        /// <param name="textIndex">The index of the default picture texture on the spriteSheet.</param>
        public void DrawGamerPic(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheet, int textIndex)
        {
            if (pic != null)
            { // Use gamer tag
                spriteBatchIn.Draw(pic, profilePic, Color.White);
            }
            else
            {
                spriteBatchIn.Draw(spriteSheet.GetSingleTexture, Common.MG_PROFILE_PHOTO, spriteSheet.GetSpritePosition(textIndex), Color.White);
            }
        }

        /// <summary>
        /// Draw the gamer tag.
        /// </summary>
        /// <param name="spriteBatchIn">A spriteBatch.</param>
        public void DrawGamerTag(SpriteBatch spriteBatchIn)
        {
            game.DrawString20(spriteBatchIn, eAlignment.Centre, gamerTag, CommonText.MG_GAMERTAG, 0.0f, Color.White);
        }

        /// <summary>
        /// Unlock the easter egg.
        /// </summary>
        public void UnlockEasterEgg()
        {
            profile.easterEgg = true;
        }

        /// <summary>
        /// Have easterEgg been unlocked.
        /// </summary>
        /// <returns>True is unlocked. False if not unlocked.</returns>
        public bool GetEasterEgg()
        {
            return profile.easterEgg;
        }

        /// <summary>
        /// Check if a song is unlocked..
        /// </summary>
        /// <param name="songIndex">The All index of a song.</param>
        /// <returns>True is unlocked. False if not unlocked.</returns>
        public bool IsSongUnlocked(int songIndex)
        {
            return profile.arcadeSongs[songIndex];
        }

        /// <summary>
        /// Checks if song has been played in any difficulty.
        /// </summary>
        /// <param name="songIndex">The All index of any difficulty in a song.</param>
        /// <returns>True if has been played, False if not.</returns>
        public bool IsSongPlayedAnyDiff(int songIndex)
        {
            // Song entries come in groups of three, one per difficulty. Example: index 7 rounds
            // down to 6, so entries 6, 7 and 8 are checked.
            int index = songIndex - (songIndex % 3);
            return ((profile.arcadeScore[index] != 0) || (profile.arcadeScore[index + 1] != 0) || (profile.arcadeScore[index + 2] != 0));
        }

        /// <summary>
        /// Check if a song has been played in an scpecific diffculty.
        /// </summary>
        /// <param name="songIndex">The song's dificulty All Id.</param>
        /// <returns>True if has been played, False if not.</returns>
        public bool IsSongPlayed(int songIndex)
        {
            return (profile.arcadeScore[songIndex] != 0);
        }

        /// <summary>
        /// Unlock a song.
        /// </summary>
        /// <param name="songIndex">The song All Id.</param>
        public void UnlockSong(int songIndex)
        {
            profile.arcadeSongs[songIndex] = true;
        }

        /// <summary>
        /// Get the score of an song difficulty.
        /// </summary>
        /// <param name="medalIndex">The song difficulty All index.</param>
        /// <returns>The score.</returns>
        public int GetScore(int medalIndex)
        {
            return profile.arcadeScore[medalIndex];
        }

        /// <summary>
        /// Set a score, then check and set medals.
        /// </summary>
        /// <param name="medalIndex">The song difficulty All index.</param>
        /// <param name="score">The player score/</param>
        /// <param name="totalMoves">The ios total moves.</param>
        /// <returns>If the player has topped his score.</returns>
        public bool SetScore(int medalIndex, int score, int totalMoves)
        {
            // Ratio of score to four points per move, times ten. Example: 850 points over 100
            // moves gives 8.5, a silver (2). Over 9.0 is 3, over 7.5 is 2, any other is 1.
            float percent = (float)score * 10 / (totalMoves * 4);
            int medal = 1;
            if (percent > 9.0f) medal = 3;
            else if (percent > 7.5f) medal = 2;

            // The medal and the best score are each kept at their highest, so a lower score can
            // still raise the medal. A zero totalMoves gives an infinite or undefined ratio.
            if (profile.arcadeMedals[medalIndex] < medal) profile.arcadeMedals[medalIndex] = medal;
            if (profile.arcadeScore[medalIndex] >= score) return false;
            profile.arcadeScore[medalIndex] = score;
            return true;
        }

        /// <summary>
        /// Get the current medal for a song difficulty.
        /// </summary>
        /// <param name="medalIndex">The song difficulty All index.</param>
        /// <returns>The medal.</returns>
        public int GetMedal(int medalIndex)
        {
            return profile.arcadeMedals[medalIndex];
        }

        /// <summary>
        /// Unlock all songs. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllSongs()
        {
            // Entries 0 and 1 are left as they are; only 2 to 11 are set.
            for (int i = 2; i < 12; i++)
            {
                profile.arcadeSongs[i] = true;
            }
        }

        /// <summary>
        /// Unlock all loops. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllLoops()
        {
            for (int i = 2; i < 10; i++)
            {
                profile.jamLoops[i] = true;
            }
        }

        /// <summary>
        /// Unlock the next locked loop.
        /// </summary>
        public void UnlockLoop()
        {
            for (int i = 2; i < 10; i++)
            {
                if (profile.jamLoops[i]) continue;
                profile.jamLoops[i] = true;
                break;
            }
        }

        /// <summary>
        /// Get the number of unlocked loops.
        /// </summary>
        /// <returns>The number of unlocked loops.</returns>
        public int GetNumUnlockedLoops()
        {
            // Starts at 2 to count loops 0 and 1, which are never checked here, so the highest
            // result is 10.
            int num = 2;
            for (int i = 2; i < 10; i++)
            {
                if (profile.jamLoops[i]) num++;
            }

            return num;
        }

        /// <summary>
        /// Check if all loops are unlocked.
        /// </summary>
        /// <returns>True if all are unlocked. False if not.</returns>
        public bool AllLoopsUnlocked()
        {
            return GetNumUnlockedLoops() == 10;
        }

        /// <summary>
        /// Get the state of a certain lesson.
        /// </summary>
        /// <param name="lessonIndex">The lesson index.</param>
        /// <returns>The lesson state.</returns>
        public int GetLessonState(int lessonIndex)
        {
            return profile.schoolLessons[lessonIndex];
        }

        /// <summary>
        /// Get the state of a certain challenge.
        /// </summary>
        /// <param name="challengeIndex">The challenge index.</param>
        /// <returns>The challenge state.</returns>
        public int GetChallengeState(int challengeIndex)
        {
            return profile.schoolChallenges[challengeIndex];
        }

        /// <summary>
        /// Unlock a lesson.
        /// </summary>
        /// <param name="lessonIndex">The lesson index.</param>
        public void UnlockLesson(int lessonIndex)
        {
            // Lesson and challenge state is 0 locked, 1 unlocked, 2 completed.
            profile.schoolLessons[lessonIndex] = 1;
        }

        /// <summary>
        /// Unlock a challenges.
        /// </summary>
        /// <param name="challengeIndex">The challenge index.</param>
        public void UnlockChallenge(int challengeIndex)
        {
            profile.schoolChallenges[challengeIndex] = 1;
        }

        /// <summary>
        /// Mark lesson as completed.
        /// </summary>
        /// <param name="lessonIndex">The lesson index.</param>
        public void SetLessonCompleted(int lessonIndex)
        {
            profile.schoolLessons[lessonIndex] = 2;
        }

        /// <summary>
        /// Mark challenge as completed.
        /// </summary>
        /// <param name="challengeIndex">The challenge index.</param>
        public void SetChallengeCompleted(int challengeIndex)
        {
            profile.schoolChallenges[challengeIndex] = 2;
        }

        /// <summary>
        /// Unlocks all the lessons. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllLessons()
        {
            for (int i = 0; i < Common.S_NUM_LESSONS; i++)
            {
                if (profile.schoolLessons[i] == 0) profile.schoolLessons[i] = 1;
            }
        }

        /// <summary>
        /// Unlocks all the challenges. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllChallenges()
        {
            for (int i = 0; i < Common.S_NUM_CHALLENGES; i++)
            {
                if (profile.schoolChallenges[i] == 0) profile.schoolChallenges[i] = 1;
            }
        }

        /// <summary>
        /// Get the number of unlocked save slots.
        /// </summary>
        /// <returns>Number of unlocked save slots.</returns>
        public int GetNumUnlockedSaveSlots()
        {
            return profile.numSaveSlots;
        }

        /// <summary>
        /// Increase by 1 the number of save slots.
        /// </summary>
        public void IncreaseNumSaveSlots()
        {
            // The slot count is capped at 10; AllSlotsUnlocked relies on that cap.
            if (profile.numSaveSlots >= 10) return;
            profile.numSaveSlots++;
        }

        /// <summary>
        /// Check if all the save slots are open.
        /// </summary>
        /// <returns>True if all save slot are unlocked, false if not.</returns>
        public bool AllSlotsUnlocked()
        {
            return profile.numSaveSlots == 10;
        }

        /// <summary>
        /// Unlocks all save slots. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllSlots()
        {
            profile.numSaveSlots = 10;
        }

        /// <summary>
        /// Check is an instrument is unlocked.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="ID">The sound id.</param>
        /// <returns>True if unlocked. False if not.</returns>
        public bool IsSoundUnlocked(eInstruments instrument, int ID)
        {
            // Snare2 shares the snare array and Cymbal2 the cymbal array; any other instrument
            // counts as locked.
            switch (instrument)
            {
                case eInstruments.Snare1:
                case eInstruments.Snare2:
                    return profile.snareSounds[ID];

                case eInstruments.Cymbal1:
                case eInstruments.Cymbal2:
                    return profile.cymbalSounds[ID];

                case eInstruments.TomTom:
                    return profile.tomTomSounds[ID];

                case eInstruments.Bass:
                    return profile.bassSounds[ID];
            }

            return false;
        }

        /// <summary>
        /// Check if all drum hits are unlocked.
        /// </summary>
        /// <returns>True if all are unlocked. False if not.</returns>
        public bool AllDrumHitsUnlocked()
        {
            // 40 is the 4 counted as always unlocked by GetNumUnlockedDrumHits plus every other
            // entry it checks.
            return GetNumUnlockedDrumHits() == Common.NUM_TOTAL_SOUNDS;
        }

        /// <summary>
        /// Unlock a random drum hit.
        /// </summary>
        /// <returns>True if it unlocked a sound, false otherwise.</returns>
        public bool UnlockRandomDrumSound()
        {
            // Returns early when all hits are unlocked, since the loop below would otherwise never
            // end.
            bool unlocked = false;
            if (GetNumUnlockedDrumHits() == Common.NUM_TOTAL_SOUNDS)
            {
                return false;
            }
            do
            {
                // The random pick repeats until it lands on an instrument that still has a locked
                // entry.
                eInstruments instrument = (eInstruments)MoreMathHelper.GetRandomInteger(6);
                if (instrument == eInstruments.Cymbal2)
                {
                    // Cymbal2 sounds are entries 6 to 10 of the cymbal array shared with Cymbal1,
                    // which uses 1 to 5.
                    for (int i = 6; i < 11; i++)
                    {
                        if (IsSoundUnlocked(eInstruments.Cymbal2, i)) continue;
                        UnlockDrumSound(eInstruments.Cymbal2, i);
                        unlocked = true;
                        break;
                    }
                }
                else
                {
                    // Entry 0 of each instrument is skipped, so it can never be unlocked through
                    // this method.
                    for (int i = 1; i < GetNumSoundsPerInstrument(instrument); i++)
                    {
                        if (IsSoundUnlocked(instrument, i)) continue;
                        UnlockDrumSound(instrument, i);
                        unlocked = true;
                        break;
                    }
                }
            } while (!unlocked);

            return true;
        }

        /// <summary>
        /// Get the current drum kit.
        /// </summary>
        /// <returns>The drum kit.</returns>
        public eDrumkitType GetDrumKit()
        {
            return (eDrumkitType)profile.drumKit;
        }

        /// <summary>
        /// Sets the drum kit.
        /// </summary>
        /// <param name="drum">The drum kit.</param>
        public void SetDrumKit(eDrumkitType drum)
        {
            profile.drumKit = (int)drum;
        }

        /// <summary>
        /// Get the playback sound of a particular istrument. Note that this will return the rbConfiguration sound if the kit is rock band.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <returns>The selected sound for said instrument.</returns>
        public int GetSoundSelectedFromInstrument(eInstruments instrument)
        {
            // On a Rock Band kit every instrument but Cymbal1 is looked up through rbConfiguration,
            // which is indexed from instrument minus one; other kits use the instrument value
            // directly.
            int id = (profile.drumKit == (int)eDrumkitType.RB) && (instrument != eInstruments.Cymbal1) ? profile.rbConfiguration[(int)instrument - 1] : (int)instrument;
            return profile.soundsSelected[id];
        }

        /// <summary>
        /// Sets a selected sound for an instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="sound">The sound selected.</param>
        public void SetSoundSelected(eInstruments instrument, int sound)
        {
            int id = (profile.drumKit == (int)eDrumkitType.RB) && (instrument != eInstruments.Cymbal1) ? profile.rbConfiguration[(int)instrument - 1] : (int)instrument;
            profile.soundsSelected[id] = sound;
        }

        /// <summary>
        /// Gets the current sound assigned to a rock band configurations instrument.
        /// </summary>
        /// <param name="instrument">The instrument, the instruments that can be changed are: Snare2 and TomTom.</param>
        /// <returns>The sound id.</returns>
        public int GetRBInstrument(eInstruments instrument)
        {
            return instrument == eInstruments.Cymbal1 ? profile.rbConfiguration[0] : profile.rbConfiguration[(int)instrument - 1];
        }

        /// <summary>
        /// Move rock band instruments left or right.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        public void SetRBInstrument(eInstruments instrument)
        {
            switch (instrument)
            {
                case eInstruments.Snare2:
                    // Snare2 toggles its slot between 4 and 3; taking 4 moves TomTom to 1, so the
                    // two never both hold 4.
                    if (profile.rbConfiguration[2] == 4)
                    {
                        profile.rbConfiguration[2] = 3;
                    }
                    else
                    {
                        profile.rbConfiguration[2] = 4;
                        profile.rbConfiguration[3] = 1;
                    }
                    break;

                case eInstruments.TomTom:
                    if (profile.rbConfiguration[3] == 4)
                    {
                        profile.rbConfiguration[3] = 1;
                    }
                    else
                    {
                        profile.rbConfiguration[3] = 4;
                        profile.rbConfiguration[2] = 3;
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlock all drum sounds. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllDrumSounds()
        {
            for (int i = 0; i < 14; i++)
            {
                profile.snareSounds[i] = true;
            }
            for (int i = 0; i < 11; i++)
            {
                profile.cymbalSounds[i] = true;
            }
            for (int i = 0; i < 6; i++)
            {
                profile.tomTomSounds[i] = true;
            }

            for (int i = 0; i < 9; i++)
            {
                profile.bassSounds[i] = true;
            }
        }

        /// <summary>
        /// Check if a badge is unlocked.
        /// </summary>
        /// <param name="badge">The badge.</param>
        /// <returns>True if unlocked. False if not.</returns>
        public bool IsBadgeUnlocked(eBadges badge)
        {
            return profile.badges[(int)badge];
        }

        /// <summary>
        /// Unlock a badge.
        /// </summary>
        /// <param name="badge">The badge.</param>
        public void UnlockBadge(eBadges badge)
        {
            profile.badges[(int)badge] = true;
        }

        /// <summary>
        /// Get the number of unlocked badges.
        /// </summary>
        public int GetNumUnlockedBadges()
        {
            int numUnlocked = 0;
            for (int i = 0; i < 6; i++)
            {
                if (profile.badges[i]) numUnlocked++;
            }
            return numUnlocked;
        }

        /// <summary>
        /// Unlock all badges. Debug purposes only.
        /// </summary>
        public void DebugUnlockAllBadges()
        {
            for (int i = 0; i < 6; i++)
            {
                profile.badges[i] = true;
            }
        }

        /// <summary>
        /// Unlocks a given drum hit.
        /// </summary>
        /// <param name="instrument">The instrument of the hit.</param>
        /// <param name="ID">The if of the hit.</param>
        private void UnlockDrumSound(eInstruments instrument, int ID)
        {
            switch (instrument)
            {
                case eInstruments.Snare1:
                case eInstruments.Snare2:
                    profile.snareSounds[ID] = true;
                    break;

                case eInstruments.Cymbal1:
                case eInstruments.Cymbal2:
                    profile.cymbalSounds[ID] = true;
                    break;

                case eInstruments.TomTom:
                    profile.tomTomSounds[ID] = true;
                    break;

                case eInstruments.Bass:
                    profile.bassSounds[ID] = true;
                    break;
            }
        }

        /// <summary>
        /// Gets the total num of sounds available per instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <returns>The number</returns>
        private int GetNumSoundsPerInstrument(eInstruments instrument)
        {
            switch (instrument)
            {
                case eInstruments.Snare1:
                case eInstruments.Snare2:
                    return Common.NUM_SNARE_SOUNDS;

                case eInstruments.Cymbal1:
                    return Common.NUM_CYMBALS_SOUNDS;

                case eInstruments.Cymbal2:
                    return Common.NUM_HIHATS_SOUNDS;

                case eInstruments.TomTom:
                    return Common.NUM_TOMTOM_SOUNDS;

                case eInstruments.Bass:
                    return Common.NUM_BASS_SOUNDS;
            }

            return 0;
        }

        /// <summary>
        /// Calculate the number of unlocked sounds.
        /// </summary>
        /// <returns>Number of unlocked drum hits.</returns>
        private int GetNumUnlockedDrumHits()
        {
            // Starts at 4 for entry 0 of the snare, cymbal, tom and bass arrays, which are not
            // checked here.
            int numUnlocked = 4;
            for (int i = 1; i < GetNumSoundsPerInstrument(eInstruments.Snare1); i++)
            {
                if (profile.snareSounds[i]) numUnlocked++;
            }
            for (int i = 1; i < GetNumSoundsPerInstrument(eInstruments.Cymbal1); i++)
            {
                if (profile.cymbalSounds[i]) numUnlocked++;
            }
            for (int i = 6; i < 11; i++)
            {
                if (profile.cymbalSounds[i]) numUnlocked++;
            }
            for (int i = 1; i < GetNumSoundsPerInstrument(eInstruments.TomTom); i++)
            {
                if (profile.tomTomSounds[i]) numUnlocked++;
            }
            for (int i = 1; i < GetNumSoundsPerInstrument(eInstruments.Bass); i++)
            {
                if (profile.bassSounds[i]) numUnlocked++;
            }

            return numUnlocked;
        }
    }
}
