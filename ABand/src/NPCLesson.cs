/*
 * Plays a Beat as a computer-controlled demonstration. Each Update asks the beat about the element
 * at soundIndex for currentTime, plays its one to three instruments through Drums, and moves to
 * the next element. Once the beat has finished with 500 to spare, the lesson switches to the
 * user's turn. ResetNPC must supply a beat before the first Update, because beat starts null.
 */
using Microsoft.Xna.Framework;
using ContentBeat;

namespace ABand
{
    class NPCLesson
    {
        private readonly LessonManager lessons;
        private readonly Drums drums;
        private Beat beat;
        private int soundIndex;

        public NPCLesson(LessonManager lessonsIn, Drums drumsIn)
        {
            lessons = lessonsIn;
            drums = drumsIn;
        }

        public void Update(GameTime gameTime, double currentTime)
        {
            // Slots start empty, so nothing plays unless IsElementAt fills them.
            InstrInput inputIns = new InstrInput(0);

            // Check if beat at the given time exists
            beat.IsElementAt(currentTime, soundIndex, ref inputIns.instrument1, ref inputIns.instrument2,
                                ref inputIns.instrument3);
            
            // Only a filled first slot plays and advances soundIndex; otherwise the same element
            // is checked again next frame.
            if (inputIns.instrument1 != (int)eInstruments.None) 
            {
                lessons.SetMoveState(soundIndex, false);
                drums.PlayInstrumentSchool((eInstruments)inputIns.instrument1, gameTime);

                // The extra instruments come from the beat's slots 1 and 2, and a triple is only
                // checked inside a double.
                if (beat.IsElementDouble(soundIndex))
                {
                    drums.PlayInstrumentSchool((eInstruments)beat.GetInstrument(soundIndex, 1), gameTime);

                    if (beat.IsElementTriple(soundIndex)) 
                        drums.PlayInstrumentSchool((eInstruments)beat.GetInstrument(soundIndex, 2), gameTime);
                }
                
                soundIndex++;
            }

            // Subtracting 500 delays the hand-off until the beat ended 500 time units earlier.
            if (beat.HasFinished(currentTime - 500))
                lessons.SetState(gameTime, eGameplayState.UserTurn);
        }

        /// <summary>
        /// Starts playback again from the first element of the new beat.
        /// </summary>
        public void ResetNPC(Beat beatIn)
        {
            beat = beatIn;
            soundIndex = 0;
        }
    }
}
