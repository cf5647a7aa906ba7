/*
 * Plays arcade backing songs as two cues per song, a full track and a separate drum track, and
 * lowers the drum track for a short window after a miss. Initialize fills the cue and name tables.
 * SelectSong stores an index that StartArcade and PlaySelectedSong later read, while
 * PlayArcadeSong takes its index directly. Each start path calls StopArcade first, which stops the
 * cues this object last started. SetMiss changes the drum cue's ArcadeVolume variable and Update
 * or SetNotMiss sets it back, so Update must run every frame while a song plays.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace ABand
{
    class ArcadeSongs
    {
        #region Fields
        // Sound bank with all cues
        private readonly SoundBank soundBank;
        #endregion

        // Song selected
        private int songSelected;

        // Names of the songs
        private readonly string[] songNames;

        // Cue list of song names
        readonly string[] songCue;

        // Current song and drum cues
        Cue currentSongCue, currentDrumCue;

        // Miss state of the drum track
        const int MISS_TIME = 200;
        /// <summary>
        /// Values written to the drum cue's ArcadeVolume variable: MAX_VOLUME (0) in normal play
        /// and MIN_VOLUME (95) while a miss lasts.
        /// </summary>
        const int MAX_VOLUME = 0;
        const int MIN_VOLUME = 95;
        bool miss;
        /// <summary>
        /// Total game time in milliseconds at which the current miss ends; it is 0 when no miss is
        /// active.
        /// </summary>
        double missTime;

        public ArcadeSongs(SoundBank soundBank)
        {
            this.soundBank = soundBank;
            // Indexes 0-11 hold the full tracks and 12-23 the drum tracks, so song i pairs with
            // cue i + 12; for example, song 3 plays cues 3 and 15.
            songCue = new string[24];
            songNames = new string[12];
        }

        /// <summary>
        /// Must run before any play method, since every songCue entry is null until then.
        /// </summary>
        public void Initialize()
        {
            songCue[0] = "TheRebels_Ding_Dong_1";
            songCue[1] = "TenYearVamp_Got_To_Me_1";
            songCue[2] = "Sananda_Recicla_1";
            songCue[3] = "HellaDonna_Good_Things_1";
            songCue[4] = "Faye_Dont_1";
            songCue[5] = "Bedford_Kinda_Makes_Me_1";
            songCue[6] = "LosRockers_Calles_y_Bares_1";
            songCue[7] = "JustDave_Waste_1";
            songCue[8] = "TheJaywalker_Point_of_no_return_1";
            songCue[9] = "RedVelvet_Tonight_1";
            songCue[10] = "Noiseaux_Cessation_1";
            songCue[11] = "ImariTones_JesusTrain_1";

            songCue[12] = "TheRebels_Ding_Dong_0";
            songCue[13] = "TenYearVamp_Got_To_Me_0";
            songCue[14] = "Sananda_Recicla_0";
            songCue[15] = "HellaDonna_Good_Things_0";
            songCue[16] = "Faye_Dont_0";
            songCue[17] = "Bedford_Kinda_Makes_Me_0";
            songCue[18] = "LosRockers_Calles_y_Bares_0";
            songCue[19] = "JustDave_Waste_0";
            songCue[20] = "TheJaywalker_Point_of_no_return_0";
            songCue[21] = "RedVelvet_Tonight_0";
            songCue[22] = "Noiseaux_Cessation_0";
            songCue[23] = "ImariTones_JesusTrain_0";

            songNames[0] = "The Rebels";
            songNames[1] = "Ten Year Vamp";
            songNames[2] = "Sananda";
            songNames[3] = "Hella Donna";
            songNames[4] = "Faye";
            songNames[5] = "Bedford";
            songNames[6] = "Los Rockers";
            songNames[7] = "Just Dave";
            songNames[8] = "The Jaywalker";
            songNames[9] = "Red Velvet Line";
            songNames[10] = "Noiseaux";
            songNames[11] = "Imari Tones";
        }

        /// <summary>
        /// A miss set at 1000 ms gets missTime 1200, and the first Update after 1200 ms restores
        /// the drum cue to MAX_VOLUME.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Is miss and miss time?
            if (miss && missTime < gameTime.TotalGameTime.TotalMilliseconds)
            {
                miss = false;
                missTime = 0;
                currentDrumCue.SetVariable("ArcadeVolume", MAX_VOLUME);
            }
        }

        /// <summary>
        /// Valid indexes are 0-11; index 12 would start cue 12 as the full track and then throw on
        /// songCue[24]. The miss state is left unchanged.
        /// </summary>
        public void PlayArcadeSong(int index)
        {
            // Stop the actual song; in non-gig mode only the drum cue plays.
            StopArcade();

            currentSongCue = soundBank.GetCue(songCue[index]);
            currentSongCue.Play();
            currentDrumCue = soundBank.GetCue(songCue[index + 12]);
            currentDrumCue.Play();
        }

        /// <summary>
        /// With gig false only the drum track starts, and currentSongCue keeps its previous cue.
        /// </summary>
        public void StartArcade(bool gig)
        {
            missTime = 0;
            miss = false;

            // Stop the actual song
            StopArcade();

            // Start the actual song
            if (gig)
            {
                currentSongCue = soundBank.GetCue(songCue[songSelected]);
                currentSongCue.Play();
            }
            currentDrumCue = soundBank.GetCue(songCue[songSelected + 12]);
            currentDrumCue.Play();
        }

        public void PlaySelectedSong()
        {
            StopArcade();
            currentSongCue = soundBank.GetCue(songCue[songSelected]);
            currentSongCue.Play();
            currentDrumCue = soundBank.GetCue(songCue[songSelected + 12]);
            currentDrumCue.Play();
        }

        /// <summary>
        /// currentDrumCue must already be set by a start method; the full track is paused only when
        /// it is playing.
        /// </summary>
        public void PauseArcade()
        {
            currentDrumCue.Pause();
            if (currentSongCue.IsPlaying) currentSongCue.Pause();
        }

        public void ResumeArcade()
        {
            currentDrumCue.Resume();
            if (currentSongCue.IsPlaying) currentSongCue.Resume();
        }

        /// <summary>
        /// Null and non-playing cues are skipped, so this can be called before any song has
        /// started.
        /// </summary>
        public void StopArcade()
        {
            // Stop the actual song
            if (currentDrumCue != null && currentDrumCue.IsPlaying) currentDrumCue.Stop(AudioStopOptions.Immediate);
            if (currentSongCue != null && currentSongCue.IsPlaying) currentSongCue.Stop(AudioStopOptions.Immediate);
        }

        /// <summary>
        /// Change the song
        /// </summary>
        /// <param name="song">Index of the song to select</param>
        public void SelectSong(int song)
        {
            songSelected = song;
        }

        /// <summary>
        /// Each call moves the deadline to now plus MISS_TIME (200 ms), so repeated misses extend
        /// the quiet window.
        /// </summary>
        public void SetMiss(GameTime gameTime)
        {
            miss = true;
            missTime = gameTime.TotalGameTime.TotalMilliseconds + MISS_TIME;
            currentDrumCue.SetVariable("ArcadeVolume", MIN_VOLUME);
        }

        public void SetNotMiss()
        {
            if (miss)
            {
                miss = false;
                missTime = 0;
                currentDrumCue.SetVariable("ArcadeVolume", MAX_VOLUME);
            }
        }

        /// <summary>
        /// Returns the stored array itself, so changes made by the caller alter the names.
        /// </summary>
        public string[] GetNameSongs()
        {
            return songNames;
        }

        /// <summary>
        /// Checks only the drum cue, because every start path plays it, in gig mode or not.
        /// </summary>
        public bool IsSongPlaying()
        {
            return (currentDrumCue != null && currentDrumCue.IsPlaying);
        }
    }
}
