using Microsoft.Xna.Framework.Audio;

namespace ABand
{
    /// <summary>
    /// Class used to pply instrument sounds in the Jam Pad and the School Menu.
    /// </summary>
    class InstrumentCue
    {
        private readonly SoundBank soundBank;
        private int soundSelected;

        /// <summary>
        /// Strings used to play the cue in the soudBank.
        /// </summary>
        protected string[] instrumentCue;
        /// <summary>
        /// List of sound names for a particular instrument.
        /// </summary>
        protected string[] soundNames;

        /// <summary>
        /// Creates an instrument cue with a particular soundbank.
        /// </summary>
        /// <param name="soundBank"></param>
        protected InstrumentCue(SoundBank soundBank)
        {
            this.soundBank = soundBank;
        }

        /// <summary>
        /// Initializes the cue arrays.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Play the currently selected sound.
        /// </summary>
        public void Play()
        {
            // The selected index is not range checked; it must be a valid index into
            // instrumentCue.
            soundBank.PlayCue(instrumentCue[soundSelected]);
        }

        /// <summary>
        /// Select current playback sound.
        /// </summary>
        /// <param name="sound">Index of the sound to be played.</param>
        public void SelectSound(int sound)
        {
            soundSelected = sound;
        }

        /// <summary>
        /// Play the sound by id.
        /// </summary>
        /// <param name="sound">Index of the sound to be played, this will not chnage the current selected sound.</param>
        public void PlaySound(int sound)
        {
            soundBank.PlayCue(instrumentCue[sound]);
        }

        /// <summary>
        /// Get the list of sound names present for a particular instrument..
        /// </summary>
        /// <returns>List of sound names.</returns>
        public string[] GetInstrumentSoundList()
        {
            return soundNames;
        }

        /// <summary>
        /// Get the id of the current sound.
        /// </summary>
        /// <returns>Current selected sound id.</returns>
        public int GetCurrentSoundId()
        {
            return soundSelected;
        }
    }

    /// <summary>
    /// Specialized class for BASS SFX 1.0
    /// </summary>
    class BassCue : InstrumentCue
    {
        public BassCue(SoundBank soundBank)
            : base(soundBank)
        {
        }

        /// <summary>
        /// Initializes the cue arrays.
        /// </summary>
        public override void Initialize()
        {

            // Both arrays hold 16 entries and must stay the same length and order, since one index
            // is used for both.
            instrumentCue = new string[16];
            instrumentCue[0] = "bass1";
            instrumentCue[1] = "bass2";
            instrumentCue[2] = "bass3";
            instrumentCue[3] = "bass4";
            instrumentCue[4] = "bass5";
            instrumentCue[5] = "bass6";
            instrumentCue[6] = "bass7";
            instrumentCue[7] = "bass8";
            instrumentCue[8] = "bass9";
            instrumentCue[9] = "Cow";
            instrumentCue[10] = "Pig";
            instrumentCue[11] = "Dog";
            instrumentCue[12] = "Cat";
            instrumentCue[13] = "Sheep";
            instrumentCue[14] = "Donkey";
            instrumentCue[15] = "Rooster";

            soundNames = new string[16];
            soundNames[0] = "Bass 1";
            soundNames[1] = "Bass 2";
            soundNames[2] = "Bass 3";
            soundNames[3] = "Bass 4";
            soundNames[4] = "Bass 5";
            soundNames[5] = "Bass 6";
            soundNames[6] = "Bass 7";
            soundNames[7] = "Bass 8";
            soundNames[8] = "Bass 9";
            soundNames[9] = "Cow";
            soundNames[10] = "Pig";
            soundNames[11] = "Dog";
            soundNames[12] = "Cat";
            soundNames[13] = "Sheep";
            soundNames[14] = "Donkey";
            soundNames[15] = "Rooster";
        }
    }
}
