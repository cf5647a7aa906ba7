/*
 * Fills the instrument's cue table with six tom-toms followed by animal sounds, plus a
 * display-name table in the same order.
 */
using Microsoft.Xna.Framework.Audio;

namespace ABand
{
    internal class TomTomCue : InstrumentCue
    {
        public TomTomCue(SoundBank soundBank)
        : base(soundBank)
        {
        }

        /// <summary>
        /// The two arrays are parallel, with instrumentCue[i] shown as soundNames[i], so both must
        /// keep 13 entries in matching order.
        /// </summary>
        public override void Initialize()
        {
            // Set up cue array
            instrumentCue = new[]
            {
                "Tom1", "Tom2", "Tom3",
                "Tom4", "Tom5", "Tom6",
                "Cow", "Pig", "Dog",
                "Cat", "Sheep", "Donkey",
                "Rooster"
            };

            // Set up text strings
            soundNames = new[]
            {
                "Tom-tom 1", "Tom-tom 2", "Tom-tom 3",
                "Tom-tom 4", "Tom-tom 5", "Tom-tom 6",
                "Cow", "Pig", "Dog",
                "Cat", "Sheep", "Donkey",
                "Rooster"
            };
        }
    }
}
