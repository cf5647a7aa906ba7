/*
 * Defines the per-time element used by both Beat and Song and judges timed instrument input for a
 * song. Song.LoadContent parses moveList the same way as Beat, grouping up to three instruments
 * that share a time into one BeatElement. IsElementCorrect passes each given instrument to
 * CheckInstrument, which marks it played through BeatElement.HasInstrument and, once every
 * instrument of the element is played, grades the timing error into a code. Played flags live in
 * InstruElem objects shared by reference, so they persist across copies of the BeatElement struct
 * until Reset clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework.Content;

namespace ContentBeat
{
    /// <summary>
    /// A class rather than a struct, so setting played through a list entry changes the one object
    /// that every holder of the list sees.
    /// </summary>
    public class InstruElem
    {
        public int instrument { get; set; }
        public bool played { get; set; }
    }

   /// <summary>
   /// Copies of this struct share instrList, so callers of GetBeatElement see and change the same
   /// played flags.
   /// </summary>
   public struct BeatElement
    {
        public readonly List<InstruElem> instrList;
        public readonly double time;

        public BeatElement(List<InstruElem> ins, double time)
        {
            this.instrList = ins;
            this.time = time;
        }

        public int GetInstrument(int i)
        {
             return instrList[i].instrument;
        }
        
        /// <summary>
        /// Fills as many ref slots as the element has instruments, in list order; with any other
        /// count nothing is written.
        /// </summary>
        public void GetNotPlayedInstruments(ref int i1, ref int i2, ref int i3)
        {
            switch (instrList.Count)
            {
                case 1:
                    i1 = instrList[0].instrument;
                    break;
                case 2:
                    i1 = instrList[0].instrument;
                    i2 = instrList[1].instrument;
                    break;
                case 3:
                    i1 = instrList[0].instrument;
                    i2 = instrList[1].instrument;
                    i3 = instrList[2].instrument;
                    break;
            }
        }

        /// <summary>
        /// Marks only the first matching entry played and returns, so an element listing one
        /// instrument twice needs two hits. With drumkit 1, an element instrument 1 also accepts
        /// input 4.
        /// </summary>
        public bool HasInstrument(int inst, int drumkit)
        {
            for (int i = 0; i < instrList.Count; i++)
            {
                if (instrList[i].instrument == inst)
                {
                    instrList[i].played = true;
                    return true;
                }
                if (drumkit == 1)
                    if (instrList[i].instrument == 1 && inst == 4)
                    {
                        instrList[i].played = true;
                        return true;
                    }
            }
            return false;
        }
        
        /// <summary>
        /// An empty list counts as completed.
        /// </summary>
        public bool IsBeatCompleted()
        {
            for (int i = 0; i < instrList.Count; i++)
            {
                if (!instrList[i].played)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True for two or three instruments; parsing never builds more than three.
        /// </summary>
        public bool IsBeatDouble()
        {
            return instrList.Count > 1;
        }

        public bool IsBeatTriple()
        {
            return instrList.Count == 3;
        }

        public void ResetElement()
        {
            for (int i = 0; i < instrList.Count; i++)
            {
                instrList[i].played = false;
            }
        }
    }

    public class Song
    {
        #region song
        /// <summary>
        /// Input slot value meaning no instrument; parsed elements hold only codes 0 to 5.
        /// </summary>
        [ContentSerializerIgnore]
        private const int INSTRUMENT_NONE = 7;

        /// <summary>
        /// Grading bands on the absolute time error of the completing hit: under 30 gives 4, under
        /// 70 gives 3, under 100 gives 1, otherwise 0.
        /// </summary>
        [ContentSerializerIgnore]
        private const float THRESHOLD_PERFECT = 30;

        [ContentSerializerIgnore]
        private const float THRESHOLD_GOOD = 70;

        [ContentSerializerIgnore]
        private const float THRESHOLD_MISS = 100;

        [ContentSerializerIgnore]
        List<BeatElement> elementList;

        /// <summary>
        /// The returned codes match these values; 6 is returned while an element is only partly
        /// played or, with no input, not yet past its window.
        /// </summary>
        enum eMoveResult { Perfect = 4, Good = 3, Poor = 1, Miss = 0, Gone = 5, None = 6 }

        [ContentSerializer]
        private float speed;

        [ContentSerializer]
        private float duration;

        [ContentSerializer]
        List<string> moveList;

        /// <summary>
        /// Same grouping as Beat.LoadContent: name and time pairs with equal times join one
        /// element, up to three, and moveList is emptied afterwards.
        /// </summary>
        public void LoadContent()
        {
            elementList = new List<BeatElement>();
            int i = 0;
            while (i < moveList.Count)
            {
                List<InstruElem> inlist = new List<InstruElem>();
                int inst = GetInstrument(moveList[i++]);
                InstruElem inElem = new InstruElem();
                inElem.instrument = inst;
                inElem.played = false;
                inlist.Add(inElem);
                float time = Convert.ToInt32(moveList[i++], 10);
                if (i + 1 < moveList.Count && Convert.ToInt32(moveList[i + 1], 10) == time)
                {
                    inst = GetInstrument(moveList[i++]);
                    InstruElem inElem2 = new InstruElem();
                    inElem2.instrument = inst;
                    inElem2.played = false;
                    inlist.Add(inElem2);
                    i++;
                    if (i + 1 < moveList.Count && Convert.ToInt32(moveList[i + 1], 10) == time)
                    {
                        inst = GetInstrument(moveList[i++]);
                        InstruElem inElem3 = new InstruElem();
                        inElem3.instrument = inst;
                        inElem3.played = false;
                        inlist.Add(inElem3);
                        i++;
                    }
                }
                elementList.Add(new BeatElement(inlist, time));
            }
            moveList.Clear();
        }

        /// <summary>
        /// inst2 and inst3 are checked only while the running result is 6, meaning earlier
        /// instruments matched but left the element unfinished; any other earlier result turns the
        /// step into 0. For an element with instruments 2 and 5, inputs 2 then 5 give 6 and then a
        /// timing grade.
        /// </summary>
        public int IsElementCorrect(double currentTime, int inst1, int inst2, int inst3, int index,int drumkit)
        {
            // With no input, 5 is returned once currentTime is more than THRESHOLD_MISS past the
            // element time, and 6 before that.
            if (inst1 == INSTRUMENT_NONE)
            {
                if (elementList[index].time + THRESHOLD_MISS < currentTime)
                {
                    return 5;
                }
                return 6;
            }

            int result = CheckInstrument(currentTime, inst1, index,drumkit);

            if (inst2 != INSTRUMENT_NONE)
            {
                result = (result == 6) ? CheckInstrument(currentTime, inst2, index,drumkit) : 0;
                if (inst3 != INSTRUMENT_NONE)
                    result = (result == 6) ? CheckInstrument(currentTime, inst3, index,drumkit) : 0;
            }

            return result;
        }

        /// <summary>
        /// Grades an automatic hit as 4 within 16 time units of the element and 6 otherwise; it
        /// marks nothing played.
        /// </summary>
        public int AutoPlay(double currentTime,int index)
        {
            double diff = Math.Abs(currentTime - elementList[index].time);
                if (diff >= 0 && diff <= 16)
                    return 4;
            return 6;
        }

        public bool HasFinished(double currentTime)
        {
            return currentTime >= duration;
        }

        public BeatElement GetBeatElement(int index)
        {
            return elementList[index];
        }

        public int GetNumMoves
        {
            get { return elementList.Count; }
        }

        /// <summary>
        /// Clears played flags so the song can be judged again from the start.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < elementList.Count; i++)
            {
                elementList[i].ResetElement();
            }
        }

        public float GetSpeed
        {
            get { return speed; }
        }

        /// <summary>
        /// HasInstrument marks the instrument played whatever the timing, so a hit far from the
        /// element still counts toward completion; only the hit that completes the element is
        /// graded. Example: an element at 1000 completed at 1045 has a difference of 45, under 70
        /// but not under 30, so 3.
        /// </summary>
        private int CheckInstrument(double currentTime, int inst1, int index, int drumkit)
        {
           
            BeatElement element = elementList[index];
            if (element.HasInstrument(inst1, drumkit))
            {
                if (!elementList[index].IsBeatCompleted())
                {
                    return 6;
                }      

                double diff = Math.Abs(currentTime - elementList[index].time);

                if (diff < THRESHOLD_PERFECT)
                {
                    return 4;
                }
                if (diff < THRESHOLD_GOOD)
                {
                    return 3;
                }
                if (diff < THRESHOLD_MISS)
                {
                    return 1;
                }

                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Same mapping as Beat.GetInstrument; unknown names give 0.
        /// </summary>
        static int GetInstrument(string inst)
        {
            switch (inst)
            {

                case "Cymbal1":   // hihihat
                    return 0;
                case "Cymbal2":   // Kolmio
                    return 1;
                case "Snare1":  // pallo
                    return 2;
                case "Snare2": // lehmänpalikka
                    return 3;
                case "TomTom": // risti
                    return 4;
                case "Bass": // kuok
                    return 5;
            }
            return 0;
        }
        #endregion
    }
}
