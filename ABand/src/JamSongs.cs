/*
 * Plays a playlist of band loops from an XACT sound bank and moves through it, either when a cue
 * finishes or when the player presses Left or Right. Initialize fills three parallel ten-slot
 * tables, indexed by song ID, holding cue names, display names and metronome values, and
 * SelectSong loads a playlist of those IDs. Update runs each frame and calls CheckInput first,
 * which may stop the cue and move the playlist position. It then restarts the song, advances to
 * the next one, or holds a three-second metronome pause before StartJamSession plays the next cue.
 * Update reads m_songCue, so a cue must already have been started by StartJamSession or PlayLoop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace ABand
{
    class JamSongs
    {
        #region Members

        private readonly Game1 m_game;
        private readonly SoundBank m_soundBank;

        /// <summary>
        /// Position within m_nPlaylist, not a song ID; it wraps between 0 and m_playListLength - 1.
        /// </summary>
        private int m_iCurrentSong;
        private int m_playListLength;

        /// <summary>
        /// Song IDs in play order. Only the first m_playListLength slots are used, and Initialize
        /// sets all ten to -1 until SelectSong fills them.
        /// </summary>
        private readonly int[] m_nPlaylist;

        #region Songs

        /// <summary>
        /// Cue names looked up in the sound bank, indexed by song ID. m_sLoopNames holds the names
        /// for the same IDs at the same positions, so edit both together.
        /// </summary>
        private readonly String[] m_cncuesSongCue;
        private readonly String[] m_sLoopNames;

        #endregion

        /// <summary>
        /// Per-song value passed to Metronome.SetDelay, indexed by song ID like the name tables.
        /// </summary>
        private readonly int[] m_iBpmsList;

        private Cue m_songCue;

        /// <summary>
        /// Game time in seconds when the pause before the next song began; 0 means no pause is
        /// running.
        /// </summary>
        private Single m_fWaitTime;

        private readonly Metronome m_mMetronome;

        #endregion

        #region Member initialization

        public JamSongs( Game1 game, SoundBank bandLoopsSoundBank )
        {
            m_game = game;
            m_soundBank = bandLoopsSoundBank;

            #region Songs

            m_cncuesSongCue = new String[10];
            m_sLoopNames = new String[10];

            #endregion

            m_nPlaylist = new int[10];

            m_iBpmsList = new int[10];

            m_mMetronome = new Metronome( game );
        }

        public void Initialize()
        {

            #region Songs

            m_cncuesSongCue[0] = "tarantela";
            m_cncuesSongCue[1] = "Gloomy days";
            m_cncuesSongCue[2] = "Sexy Seventies";
            m_cncuesSongCue[3] = "Simple Sixties";
            m_cncuesSongCue[4] = "Swing Pop";
            m_cncuesSongCue[5] = "Old strings";
            m_cncuesSongCue[6] = "KrautRock";
            m_cncuesSongCue[7] = "Kings Riff";
            m_cncuesSongCue[8] = "Punkathon";
            m_cncuesSongCue[9] = "R&BZ's";


            m_sLoopNames[0] = "Fist of fire";
            m_sLoopNames[1] = "Gloomy days";
            m_sLoopNames[2] = "Sexy Seventies";
            m_sLoopNames[3] = "Simple Sixties";
            m_sLoopNames[4] = "Swing Pop";
            m_sLoopNames[5] = "Full Of Whisky";
            m_sLoopNames[6] = "Zenn Lah";
            m_sLoopNames[7] = "Kings Riff";
            m_sLoopNames[8] = "Punkathon";
            m_sLoopNames[9] = "RN&BZ's";

            #endregion

            #region BPM songs

            m_iBpmsList[0] = 750;
            m_iBpmsList[1] = 500;
            m_iBpmsList[2] = 666;
            m_iBpmsList[3] = 500;
            m_iBpmsList[4] = 500;
            m_iBpmsList[5] = 600;
            m_iBpmsList[6] = 428;
            m_iBpmsList[7] = 428;
            m_iBpmsList[8] = 315;
            m_iBpmsList[9] = 500;

            #endregion

            for (int i = 0; i < 10; ++i)
                m_nPlaylist[i] = -1; // Force invalid song
        }

        #endregion

        #region Public Fuctions

        #region Updates

        /// <summary>
        /// metro decides whether a three-second metronome pause runs before the next song; without
        /// it the next cue starts on the same frame.
        /// </summary>
        public void Update(GameTime gameTime, bool metro)
        {
            Boolean isInputLeftRight = CheckInput(gameTime);

            // This branch is also entered on every frame of the pause, because the previous cue
            // stays stopped until StartJamSession replaces it.
            if (m_songCue.IsStopped || isInputLeftRight)
            {
                if (m_playListLength == 1) // Only one song on the playlist, mustn't go to Light Jam phase
                {
                    StartJamSession();
                }
                else
                {
                    if (!metro) // At start of random song selection
                    {
                        // A key press has already moved m_iCurrentSong inside CheckInput, so only
                        // a cue that ended by itself advances here.
                        if (!isInputLeftRight)
                            m_iCurrentSong = (m_iCurrentSong == m_playListLength - 1 ? 0 : m_iCurrentSong + 1);

                        StartJamSession();
                    }
                    else
                    {
                        // On the first frame of the pause after a cue ended by itself, advance and
                        // set the new song's metronome value. After a key press, CheckInput has
                        // already set m_fWaitTime and advanced, so this step is skipped.
                        if (m_fWaitTime == 0)
                        {
                            m_fWaitTime = (Single) gameTime.TotalGameTime.TotalSeconds;

                            m_iCurrentSong = (m_iCurrentSong == m_playListLength - 1 ? 0 : m_iCurrentSong + 1);
                            m_mMetronome.SetDelay( m_iBpmsList[m_nPlaylist[m_iCurrentSong]] );
                        }
                        else
                        {
                            // Start once more than three seconds have passed, then clear
                            // m_fWaitTime so the next change begins a fresh pause.
                            if ((Single) gameTime.TotalGameTime.TotalSeconds - m_fWaitTime > 3)
                            {
                                StartJamSession();
                                m_fWaitTime = 0.0f;
                            }
                            else
                                m_mMetronome.UpdateActive( gameTime );
                        }
                    }
                }
            }
        }

        #endregion

        #region Check inputs

        /// <summary>
        /// Keys are ignored for a single-song playlist. With three songs, Right at position 2 wraps
        /// to 0 and Left at position 0 wraps to 2. Right is checked first, so if both are pressed
        /// on one frame only Right applies.
        /// </summary>
        private Boolean CheckInput( GameTime gameTime )
        {
            if(m_playListLength > 1)
            {
                var inputManager = (IInputManagerInterface) m_game.Services.GetService( typeof(IInputManagerInterface) );

                if (inputManager.WasPressed( eInput.Right ))
                {
                    StopJam();

                    // Starting the pause here is what makes Update skip its own advance step when
                    // metro is on.
                    m_fWaitTime = (Single) gameTime.TotalGameTime.TotalSeconds;

                    m_iCurrentSong = (m_iCurrentSong == m_playListLength - 1 ? 0 : m_iCurrentSong + 1);

                    m_mMetronome.SetDelay( m_iBpmsList[m_nPlaylist[m_iCurrentSong]] );

                    return true;
                }

                if (inputManager.WasPressed( eInput.Left ))
                {
                    StopJam();

                    m_fWaitTime = (Single) gameTime.TotalGameTime.TotalSeconds;

                    m_iCurrentSong = ( m_iCurrentSong == 0 ? m_iCurrentSong = m_playListLength - 1 : m_iCurrentSong - 1 );

                    m_mMetronome.SetDelay( m_iBpmsList[m_nPlaylist[m_iCurrentSong]] );

                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Jam controls

        /// <summary>
        /// Takes an index into the full cue table rather than a playlist position, and replaces
        /// m_songCue so that Update then tracks this cue.
        /// </summary>
        public void PlayLoop( int loopIndex )
        {
            m_songCue = m_soundBank.GetCue( m_cncuesSongCue[loopIndex] );

            //Play the primary audio cue.
            m_songCue.Play();
        }

        /// <summary>
        /// Plays the cue for the song ID at the current playlist position, fetching a fresh cue
        /// from the sound bank on each call.
        /// </summary>
        public void StartJamSession()
        {
            var iSongIndex = m_nPlaylist[m_iCurrentSong];

            m_songCue = m_soundBank.GetCue( m_cncuesSongCue[iSongIndex] );

            //Play the primary audio cue.
            m_songCue.Play();
        }

        public void PauseJam()
        {
            if (m_songCue != null)
                m_songCue.Pause();
        }

        public void ResumeJam()
        {
            m_songCue.Resume();
        }

        public void StopJam()
        {
            if( m_songCue != null )
                if (m_songCue.IsPlaying)
                    m_songCue.Stop( AudioStopOptions.Immediate );
        }

        #endregion

        #region Loop selector

        /// <summary>
        /// Copies the IDs into the fixed ten-slot playlist, so an array longer than ten throws
        /// IndexOutOfRangeException. Playback restarts from the first entry.
        /// </summary>
        public void SelectSong( int[] songs )
        {
            m_playListLength = songs.Length;

            for (int i = 0; i < songs.Length; ++i)
                m_nPlaylist[i] = songs[i];

            m_iCurrentSong = ( 0 );
        }

        #endregion

        #region Getters

        public String[] GetLoopNames()
        {
            return m_sLoopNames;
        }

        public String[] GetLoops()
        {
            return m_cncuesSongCue;
        }

        /// <summary>
        /// Returns -1 if called after Initialize but before SelectSong.
        /// </summary>
        public int GetCurrentLoopID()
        {
            return m_nPlaylist[m_iCurrentSong];
        }

        public Boolean HasPlayListOneSong()
        {
            return m_playListLength == 1;
        }

        #endregion

        #endregion
    }
}
