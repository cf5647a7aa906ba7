/*
 * Maps sound effects to cue names in the sound bank and plays them. Initialize fills the name
 * table, so it must run before PlayFX, because each eFXSound value, cast to int, is used directly
 * as an index into that table. Sounds before Stage in the enum are fire-and-forget through
 * PlayCue. Sounds at or after Stage are kept as Cue objects in a five-slot array. The menu can
 * then skip a sound already playing and stop them all later with StopFXLoop. currentCue is shared
 * by PlayFX, StopFXLoop and SoundAlreadyPlaying as the count of filled slots.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// Class that controls all sounds from the game
    /// </summary>
    public class FxManager
    {
        /// <summary>
        /// Sound bank that every cue is created from or played through; it is supplied by the
        /// caller and never replaced.
        /// </summary>
        private readonly SoundBank soundBank;
        /// <summary>
        /// Cue names indexed by eFXSound value; the slots stay null until Initialize runs.
        /// </summary>
        private readonly string[] fxCue;
        /// <summary>
        /// Cue instances kept for the tracked sounds, so they can be checked and stopped.
        /// </summary>
        private readonly Cue[] cues;

        /// <summary>
        /// Number of slots in cues that are in use; PlayFX writes at this index and
        /// SoundAlreadyPlaying scans up to it.
        /// </summary>
        private int currentCue = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="soundBank">Soundbank where all sounds are loaded saved</param>
        public FxManager(SoundBank soundBank)
        {
            this.soundBank = soundBank;
            // 74 entries, matching the indices 0 to 73 that Initialize fills.
            this.fxCue = new string[74];
            // Five slots for tracked cues, the same count that StopFXLoop walks.
            this.cues = new Cue[5];
        }

        /// <summary>
        /// Initialize the Array of cues images
        /// </summary>
        public void Initialize()
        {
            this.fxCue[0] = "flame";
            this.fxCue[1] = "Drum_solo";
            this.fxCue[2] = "Move";
            this.fxCue[3] = "MoveList";
            this.fxCue[4] = "Enter";
            this.fxCue[5] = "Back";
            this.fxCue[6] = "Add";
            this.fxCue[7] = "GarageDoor";
            this.fxCue[8] = "car_In";
            this.fxCue[9] = "Car_out";
            this.fxCue[10] = "NeonLoop";
            this.fxCue[11] = "StartGig";
            this.fxCue[12] = "Flash";
            this.fxCue[13] = "chainFast";
            this.fxCue[14] = "paper";
            this.fxCue[15] = "sliding";
            this.fxCue[16] = "page";
            this.fxCue[17] = "godzilla";
            this.fxCue[18] = "beep";
            this.fxCue[19] = "celo";
            this.fxCue[20] = "delete";
            this.fxCue[21] = "evilLaugh";
            this.fxCue[22] = "pause";
            this.fxCue[23] = "retroGame";
            this.fxCue[24] = "siren";
            this.fxCue[25] = "sparks";
            this.fxCue[26] = "stamp";
            this.fxCue[27] = "electricity";
            this.fxCue[28] = "carAlarm";
            this.fxCue[29] = "Drill";
            this.fxCue[30] = "footsteps";
            this.fxCue[31] = "policeSiren";
            this.fxCue[32] = "Snake";
            this.fxCue[33] = "Metronome";
            this.fxCue[34] = "ArcadeFail";
            this.fxCue[35] = "cheering_high";
            this.fxCue[36] = "cheering_med";
            this.fxCue[37] = "cheering_low";
            this.fxCue[38] = "booing";
            this.fxCue[39] = "CrowdGood";
            this.fxCue[40] = "CrowdBad";
            this.fxCue[41] = "TicketIn";
            this.fxCue[42] = "ticketTear";
            this.fxCue[43] = "TicketOut";
            this.fxCue[44] = "TickNumbers";
            this.fxCue[45] = "LightsOn";
            this.fxCue[46] = "Pop";
            this.fxCue[47] = "brokenStick";
            this.fxCue[48] = "paperBall";
            this.fxCue[49] = "degreeCounter";
            this.fxCue[50] = "failSchool";
            this.fxCue[51] = "fireRoar";
            this.fxCue[52] = "Flapping";
            this.fxCue[53] = "birdLesson";
            this.fxCue[54] = "MetronomeCStart";
            this.fxCue[55] = "robotReady";
            this.fxCue[56] = "robotPlay";
            this.fxCue[57] = "Gorilla";
            this.fxCue[58] = "Hawk";
            this.fxCue[59] = "Stage";
            this.fxCue[60] = "Engine";
            this.fxCue[61] = "chainSlow";
            this.fxCue[62] = "rain";
            this.fxCue[63] = "screen";
            this.fxCue[64] = "AmbianceMenuLessons";
            this.fxCue[65] = "AmbianceChallenge";
            this.fxCue[66] = "AmbianceCredits";
            this.fxCue[67] = "AmbianceJam";
            this.fxCue[68] = "AmbianceRehearsal";
            this.fxCue[69] = "AmbienceLesson";
            this.fxCue[70] = "AmbianceFail";
            this.fxCue[71] = "metronomeChallenge";
            this.fxCue[72] = "fireLoop";
            this.fxCue[73] = "Jungle";
        }

        /// <summary>
        /// To call when the game wants to play any sound
        /// </summary>
        /// <param name="sound">Sound that will be played</param>
        public void PlayFX(eFXSound sound)
        {
            // Enum values at or after Stage go through the tracked path; all earlier values are
            // played without keeping a handle.
            if (sound >= eFXSound.Stage)
            {
                // Skips starting a second copy when a cue with the same name is still playing in a
                // used slot.
                if (!this.SoundAlreadyPlaying(sound))
                {
                    // GetCue returns a Cue instance that stays queryable and stoppable, unlike
                    // PlayCue, which returns nothing.
                    this.cues[this.currentCue] = this.soundBank.GetCue(this.fxCue[(int)sound]);
                    this.cues[this.currentCue].Play();
                    ++this.currentCue;
                }
            }
            else
            {
                // One-shot sounds keep no reference, so they can't be stopped or checked
                // afterwards.
                this.soundBank.PlayCue(this.fxCue[(int)sound]);
            }
        }

        /// <summary>
        /// Stops every tracked cue that is playing, and lowers currentCue by one for each non-null
        /// slot found either playing or already stopped. For example, with three filled slots all
        /// playing, currentCue goes 3, 2, 1, 0, so the next PlayFX writes into slot 0 again. The
        /// slots are not cleared.
        /// </summary>
        public void StopFXLoop()
        {
            for (int i = 0; i < 5; ++i)
            {
                if (this.cues[i] != null && this.cues[i].IsPlaying)
                {
                    this.cues[i].Stop(AudioStopOptions.Immediate);
                    // The clamp keeps the count at zero or more when there are more stopped slots
                    // than currentCue.
                    this.currentCue = MoreMathHelper.ClampMinInt(this.currentCue - 1, 0);
                }
                else if (this.cues[i] != null && this.cues[i].IsStopped)
                {
                    this.currentCue = MoreMathHelper.ClampMinInt(this.currentCue - 1, 0);
                }
            }
        }

        #region Menu Sounds
        public void PlayMenuEnter()
        {
            this.PlayFX(eFXSound.Enter);
        }

        public void PlayMenuMove()
        {
            this.PlayFX(eFXSound.Move);
        }

        public void PlayMenuBack()
        {
            this.PlayFX(eFXSound.Back);
        }

        /// <summary>
        /// Adding reuses the Enter sound.
        /// </summary>
        public void PlayMenuAdd()
        {
            this.PlayFX(eFXSound.Enter);
        }

        /// <summary>
        /// Removing reuses the Back sound.
        /// </summary>
        public void PlayMenuRemove()
        {
            this.PlayFX(eFXSound.Back);
        }

        public void PlayMenuMoveList()
        {
            this.PlayFX(eFXSound.MoveList);
        }

        /// <summary>
        /// The popup slide uses the TicketIn sound.
        /// </summary>
        public void PlayPopUpMove()
        {
            this.PlayFX(eFXSound.TicketIn);
        }
        #endregion

        /// <summary>
        /// Helps us know if a sound is already playing to prevent the program from distorting the sound
        /// </summary>
        /// <param name="sound">Sound that is wanted to be played</param>
        /// <returns>If the sound is already playing or not</returns>
        private bool SoundAlreadyPlaying(eFXSound sound)
        {
            // Only slots below currentCue are checked, and the match is by cue name against the
            // name registered for this sound.
            for (int i = 0; i < this.currentCue; ++i)
            {
                if (this.cues[i].IsPlaying && this.cues[i].Name == this.fxCue[(int)sound])
                {
                    return true;
                }
            }

            return false;
        }
    }        
}
