/*
 * Plays a playlist of loop cues from a SoundBank one after another, wrapping to the first loop
 * after the last, until StopRecord is called. playlist holds indices into the cue names given to
 * Initialize, with -1 marking an empty slot. Update must be polled so that each stopped cue is
 * followed by the next one.
 */
using Microsoft.Xna.Framework.Audio;

namespace ABand
{
    internal class RecordSongs
    {
        public RecordSongs(SoundBank soundBank)
        {
            this.soundBank = soundBank;
            // songCue is replaced by Initialize, and playlist keeps these ten slots until
            // SelectPlaylist replaces it.
            songCue = new string[10];
            playlist = new int[10];
        }

        public void Initialize(string[] loops, string[] names)
        {
            songCue = loops;
            loopNames = names;

            for (var i = 0; i < 10; i++)
            {
                playlist[i] = -1;
            }
        }

        public bool Update() // returns true if the song is still playing
        {
            if (playlist.Length > 0 && currentSongCue != null)
            {
                if (currentSongCue.IsStopped && !hasFinished)
                {
                    // Wraps using playListLength, so a length of 3 plays 0, 1, 2, 0 and so on; the
                    // hasFinished check stops any advance after StopRecord.
                    currentLoop = (currentLoop == playListLength - 1) ? 0 : currentLoop + 1;
                    PlayNextLoop();
                }
            }
            return !hasFinished;
        }

        public void StartRecordSession()
        {
            // Nothing starts when the first slot still holds -1.
            if (playlist.Length > 0 && playlist[0] > -1)
            {
                PlayNextLoop();
            }
        }

        private void PlayNextLoop()
        {
            var songPosition = playlist[currentLoop];
            // A new cue is fetched from the bank for every loop played.
            currentSongCue = soundBank.GetCue(songCue[songPosition]);
            currentSongCue.Play();
        }

        public void PauseRecord()
        {
            if (currentSongCue != null)
            {
                currentSongCue.Pause();
            }
        }

        public void ResumeRecord()
        {
            if (currentSongCue != null)
            {
                currentSongCue.Resume();
            }
        }

        public void StopRecord()
        {
            // Only a playing cue is stopped and cleared, and a paused one stays referenced.
            // hasFinished is set either way, so Update will not start another loop.
            if (currentSongCue != null && currentSongCue.IsPlaying)
            {
                currentSongCue.Stop(AudioStopOptions.Immediate);
                currentSongCue = null;
            }
            hasFinished = true;
        }

        public void SelectPlaylist(int[] songs)
        {
            playListLength = songs.Length;
            // The caller's array is stored by reference, so later changes to it are seen here.
            playlist = songs;

            currentLoop = 0;

            // StopRecord sets hasFinished, so it must run before the flag is cleared on the next
            // line or the new session would never advance.
            StopRecord();
            hasFinished = false;
        }

        public int[] GetPlaylist()
        {
            return playlist;
        }

        public string GetCurrentLoop()
        {
            // For example, playlist {3, 5} on its second loop gives loopNames[5] + " (2/2)".
            return (playlist.Length > 0 && playlist[0] > -1) ? loopNames[playlist[currentLoop]] + " (" + (currentLoop + 1) +
                                                               "/" + playlist.Length + ")" : string.Empty;
        }

        public bool CheckEndRecording()
        {
            // Must be checked before Update in a frame, since Update wraps currentLoop to 0 and
            // starts a new cue as soon as the last one stops.
            return playlist.Length > 1 && currentLoop == playlist.Length - 1 && currentSongCue.IsStopped;
        }

        private readonly SoundBank soundBank;

        private int currentLoop;
        private int playListLength;
        private int[] playlist;
        private string[] songCue;
        private string[] loopNames;

        private Cue currentSongCue;
        private bool hasFinished;
    }
}
