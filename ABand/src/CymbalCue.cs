/*
 * Fills two parallel lookup tables for a cymbal-style instrument: cue names that are looked up in
 * the sound bank, and display names used in lessons. The constructor only hands the sound bank to
 * the base class, so the tables exist only once Initialize has been called.
 */
using Microsoft.Xna.Framework.Audio;

namespace ABand
{
    class CymbalCue : InstrumentCue
    {
        //------------------------------------------

        public CymbalCue(SoundBank soundBank)
            : base(soundBank)
        {
        }

        //------------------------------------------

        public override void Initialize()
        {
            // Both tables have 18 slots, and index i in instrumentCue pairs with index i in
            // soundNames. Adding, removing or reordering a sound means changing both arrays the
            // same way.
            instrumentCue = new string[18];

            instrumentCue[0] = "cymbal1";
            instrumentCue[1] = "cymbal2";
            instrumentCue[2] = "cymbal3";
            instrumentCue[3] = "cymbal4";
            instrumentCue[4] = "cymbal5";
            instrumentCue[5] = "cymbal6";

            instrumentCue[6] = "HiHat1";
            instrumentCue[7] = "HiHat2";
            instrumentCue[8] = "HiHat3";
            instrumentCue[9] = "HiHat4";
            instrumentCue[10] = "HiHat5";

            // Indices 11 to 17 are animal sounds rather than cymbals, but they are part of this
            // same table and are picked by the same indices.
            instrumentCue[11] = "Cow";
            instrumentCue[12] = "Pig";
            instrumentCue[13] = "Dog";
            instrumentCue[14] = "Cat";
            instrumentCue[15] = "Sheep";
            instrumentCue[16] = "Donkey";
            instrumentCue[17] = "Rooster";


            // Lesson names
            soundNames = new string[18];

            soundNames[0] = "Cymbal 1";
            soundNames[1] = "Cymbal 2";
            soundNames[2] = "Cymbal 3";
            soundNames[3] = "Cymbal 4";
            soundNames[4] = "Cymbal 5";
            soundNames[5] = "Cymbal 6";

            soundNames[6] = "Hi-hat 1";
            soundNames[7] = "Hi-hat 2";
            soundNames[8] = "Hi-hat 3";
            soundNames[9] = "Hi-hat 4";
            soundNames[10] = "Hi-hat 5";

            soundNames[11] = "Cow";
            soundNames[12] = "Pig";
            soundNames[13] = "Dog";
            soundNames[14] = "Cat";
            soundNames[15] = "Sheep";
            soundNames[16] = "Donkey";
            soundNames[17] = "Rooster";
        }

        //------------------------------------------
    }
}
