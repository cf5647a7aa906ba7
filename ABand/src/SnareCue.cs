/*
 * Supplies the snare sound choices as two parallel arrays filled by Initialize: instrumentCue
 * holds the cue name strings and soundNames holds the matching labels.
 */
using Microsoft.Xna.Framework.Audio;

namespace ABand
{
	///
	/// SnareCue
	/// Initialises the audio that will be played when snare is hit.
	/// 
	internal class SnareCue : InstrumentCue
	{
		/// <summary>
		/// Only hands the sound bank to InstrumentCue; this class fills its arrays in Initialize.
		/// </summary>
		public SnareCue(SoundBank soundBank) : base(soundBank)
		{
		}

		///
		/// Initialize
		/// Sets each cue to its corresponding snare or drum
		/// 
		public override void Initialize()
		{
			// Both arrays get 21 entries, and index i in one pairs with index i in the other: 0 to
			// 13 are the fourteen snares, and 14 to 20 are seven animal sounds whose cue names and
			// labels are identical.
			instrumentCue = new string[21];

			instrumentCue[0] = "snare1";
			instrumentCue[1] = "snare2";
			instrumentCue[2] = "snare3";
			instrumentCue[3] = "snare4";
			instrumentCue[4] = "snare5";
			instrumentCue[5] = "snare6";
			instrumentCue[6] = "snare7";
			instrumentCue[7] = "snare8";
			instrumentCue[8] = "snare9";
			instrumentCue[9] = "snare10";
			instrumentCue[10] = "snare11";
			instrumentCue[11] = "snare12";
			instrumentCue[12] = "snare13";
			instrumentCue[13] = "snare14";
			instrumentCue[14] = "Cow";
			instrumentCue[15] = "Pig";
			instrumentCue[16] = "Dog";
			instrumentCue[17] = "Cat";
			instrumentCue[18] = "Sheep";
			instrumentCue[19] = "Donkey";
			instrumentCue[20] = "Rooster";
			
			soundNames = new string[21];

			soundNames[0] = "Snare 1";
			soundNames[1] = "Snare 2";
			soundNames[2] = "Snare 3";
			soundNames[3] = "Snare 4";
			soundNames[4] = "Snare 5";
			soundNames[5] = "Snare 6";
			soundNames[6] = "Snare 7";
			soundNames[7] = "Snare 8";
			soundNames[8] = "Snare 9";
			soundNames[9] = "Snare 10";
			soundNames[10] = "Snare 11";
			soundNames[11] = "Snare 12";
			soundNames[12] = "Snare 13";
			soundNames[13] = "Snare 14";
			soundNames[14] = "Cow";
			soundNames[15] = "Pig";
			soundNames[16] = "Dog";
			soundNames[17] = "Cat";
			soundNames[18] = "Sheep";
			soundNames[19] = "Donkey";
			soundNames[20] = "Rooster";
		}
	}
}
