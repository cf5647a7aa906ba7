/*
 * Holds a player's saved progress as public fields for XML serialization, and Initialise fills in
 * the defaults for a new profile. Because this is a struct, its arrays stay null until Initialise
 * runs, and Initialise changes only the copy it is called on.
 */
using System.Xml.Serialization;

namespace ABand
{
    public struct ProfileData
    {
        public void Initialise()
        {
			numSaveSlots = 1;
			drumKit = 2;

			// Medals and scores are both sized by A_NUM_MEDALS, and the first two songs start
			// unlocked.
			arcadeSongs = new bool[Common.A_NUM_SONGS];
			arcadeMedals = new int[Common.A_NUM_MEDALS];
			arcadeScore = new int[Common.A_NUM_MEDALS];
			arcadeSongs[0] = true;
			arcadeSongs[1] = true;
			for(int i = 2; i < Common.A_NUM_SONGS; i++)
			{
				arcadeSongs[i] = false;
			}
			for(int i = 0; i < Common.A_NUM_MEDALS; i++)
			{
				arcadeMedals[i] = 0;
			}

			for(int i = 0; i < Common.A_NUM_MEDALS; i++)
			{
				arcadeScore[i] = 0;
			}


			jamLoops = new bool[Common.J_NUM_LOOPS];
			jamLoops[0] = true;
			jamLoops[1] = true;
			for(int i = 2; i < Common.J_NUM_LOOPS; i++)
			{
				jamLoops[i] = false;
			}

			// The first lesson starts at 1 and every other lesson at 0.
			schoolLessons = new int[Common.S_NUM_LESSONS];
			schoolLessons[0] = 1;
			for(int i = 1; i < Common.S_NUM_LESSONS; i++)
			{
				schoolLessons[i] = 0;
			}
			schoolChallenges = new int[Common.S_NUM_CHALLENGES];
			for(int i = 0; i < Common.S_NUM_CHALLENGES; i++)
			{
				schoolChallenges[i] = 0;
			}

			soundsSelected = new int[6];
			soundsSelected[0] = 6;
			soundsSelected[1] = 0;
			soundsSelected[2] = 0;
			soundsSelected[3] = 1;
			soundsSelected[4] = 0;
			soundsSelected[5] = 0;
            rbConfiguration = new int[5];
            rbConfiguration[0] = 0;
            rbConfiguration[1] = 2;
            rbConfiguration[2] = 3;
            rbConfiguration[3] = 4;
            rbConfiguration[4] = 5;

            // Unlock flags for each sound: every array starts with index 0 and its last seven
            // entries unlocked, plus snare index 1 and cymbal index 6.
            snareSounds = new bool[21];
			cymbalSounds = new bool[18];
			tomTomSounds = new bool[13];
			bassSounds = new bool[16];

			snareSounds[0] = true;
			snareSounds[1] = true;
			for(int i = 2; i < 14; i++)
			{
				snareSounds[i] = false;
			}
			for(int i = 14; i < 21; i++)
			{
				snareSounds[i] = true;
			}

			cymbalSounds[0] = true;
			for(int i = 1; i < 11; i++)
			{
				cymbalSounds[i] = false;
			}
			// Must come after the loop above, which clears index 6.
			cymbalSounds[6] = true;
			for(int i = 11; i < 18; i++)
			{
				cymbalSounds[i] = true;
			}

			tomTomSounds[0] = true;
			for(int i = 1; i < 6; i++)
			{
				tomTomSounds[i] = false;
			}
			for(int i = 6; i < 13; i++)
			{
				tomTomSounds[i] = true;
			}

			bassSounds[0] = true;
			for(int i = 1; i < 9; i++)
			{
				bassSounds[i] = false;
			}
			for(int i = 9; i < 16; i++)
			{
				bassSounds[i] = true;
			}

			// Six badges, all unearned, and the easter egg starts off.
			badges = new bool[6];
			for(int i = 0; i < 6; i++)
			{
				badges[i] = false;
			}

			easterEgg = false;
        }

        public int numSaveSlots;
		public int drumKit;
		public bool[] arcadeSongs;
		public int[] arcadeScore;
		public int[] arcadeMedals;
		public bool[] jamLoops;
		public int[] schoolLessons;
		public int[] schoolChallenges;
		public int[] soundsSelected;
        public int[] rbConfiguration;
		public bool[] snareSounds;
		public bool[] cymbalSounds;
		public bool[] tomTomSounds;
		public bool[] bassSounds;
		public bool[] badges;
		public bool easterEgg;
    }
}
