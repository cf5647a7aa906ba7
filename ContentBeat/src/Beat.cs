/*
 * Loads rhythm patterns from content-serialized string lists and judges instrument input against
 * them. Beat.LoadContent turns moveList pairs of instrument name and time into BeatElement
 * entries, each holding one to three InstruElem played flags, then empties moveList.
 * IsElementCorrect marks matching instruments as played through BeatElement.HasInstrument and
 * returns a numeric code, while IsElementAt copies an element's instruments out to the caller near
 * its time. Degree links named Beat objects to start times, and its Reset clears played flags in
 * every Beat it references. LoadContent must run before any method that reads elementList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework.Content;

namespace ContentBeat
{
    public class Beat
    {
        #region beat
        /// <summary>
        /// Hit window in time units on either side of an element's time; CheckInstrument rejects
        /// input outside it without marking anything played.
        /// </summary>
        [ContentSerializerIgnore]
        private const float THRESHOLD_ERROR = 100;
        /// <summary>
        /// Used only when no instrument is given: IsElementCorrect returns 3 until currentTime
        /// reaches the element time plus this value.
        /// </summary>
        [ContentSerializerIgnore]
        private const float THRESHOLD_MISS = 120;
        /// <summary>
        /// Window within which IsElementAt reports an element's instruments.
        /// </summary>
        [ContentSerializerIgnore]
        private const float THRESHOLD_NPC = 16.6f;
        /// <summary>
        /// Input slot value meaning no instrument; GetInstrument never produces it, so checking it
        /// against an element always fails.
        /// </summary>
        [ContentSerializerIgnore]
        private const int INSTRUMENT_NONE = 7;
        [ContentSerializerIgnore]
        List<BeatElement> elementList;
        /// <summary>
        /// Perfect, Good and Miss share the values 4, 3 and 0 that the methods return; the code 7
        /// has no member here.
        /// </summary>
        enum eMoveResult { Perfect = 4, Good = 3, Miss = 0 }
        [ContentSerializer]
        string name;
        [ContentSerializer]
        float duration;
        [ContentSerializer]
        float delay;
        [ContentSerializer]
        List<string> moveList;

        /// <summary>
        /// moveList holds pairs of instrument name and integer time, and consecutive pairs with the
        /// same time join one element, up to three. For example Snare1,500,Bass,500,TomTom,900
        /// gives an element at 500 with instruments 2 and 5, then one at 900 with instrument 4. A
        /// time that is not an integer makes Convert.ToInt32 throw.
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
                // i now points at the next name, so moveList[i + 1] is the next pair's time.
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
            // With moveList emptied, a second LoadContent call would leave elementList empty.
            moveList.Clear();
        }

        public string GetName
        {
            get { return name; }
        }

        public float GetDelay
        {
            get { return delay; }
        }

        /// <summary>
        /// Returns 4 when the element becomes fully played, 7 when the given instruments matched
        /// but some remain, and 0 otherwise. inst2 and inst3 are checked only while the running
        /// result is 7, so if inst1 alone completes the element and inst2 is also set, the 4
        /// becomes 0.
        /// </summary>
        public int IsElementCorrect(double currentTime, int inst1, int inst2, int inst3, int index, int drumkit)
        {
            // With no input, 3 is returned until THRESHOLD_MISS past the element time; after that
            // CheckInstrument runs with 7, which never matches, giving 0.
            if (inst1 == INSTRUMENT_NONE)
            {
                if (elementList[index].time + THRESHOLD_MISS > currentTime)
                {
                    return 3;
                }
            }

            int result = CheckInstrument(currentTime, inst1, index, drumkit);

            if (inst2 != INSTRUMENT_NONE)
            {
                result = (result == 7) ? CheckInstrument(currentTime, inst2, index, drumkit) : 0;
                if (inst3 != INSTRUMENT_NONE && result == 7)
                    result = CheckInstrument(currentTime, inst3, index, drumkit);
            }

            return result;
        }

        private int CheckInstrument(double currentTime, int inst, int index,int drumkit)
        {
            // Inside the window HasInstrument marks the match before IsBeatCompleted runs, so
            // hitting the last unplayed instrument yields 4.
            if (Math.Abs(currentTime - elementList[index].time) < THRESHOLD_ERROR)
            {
                BeatElement elem = elementList[index];
                if (elem.HasInstrument(inst,drumkit))
                {
                    if (elementList[index].IsBeatCompleted())
                        return 4;
                    else
                        return 7;
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes into the ref slots only within THRESHOLD_NPC of the element's time; slots beyond
        /// the element's instrument count, and all slots when index is out of range, keep their
        /// values.
        /// </summary>
        public void IsElementAt(double currentTime, int index,ref int i1, ref int i2, ref int i3)
        {
            if (index < elementList.Count && Math.Abs(currentTime - elementList[index].time) < THRESHOLD_NPC)
            {
                elementList[index].GetNotPlayedInstruments(ref i1, ref i2, ref i3);
            }
        }

        public bool IsElementDouble(int index)
        {
            return elementList[index].IsBeatDouble();
        }

        public bool IsElementTriple(int index)
        {
            return elementList[index].IsBeatTriple();
        }

        public bool HasFinished(double currentTime)
        {
            return currentTime >= duration;
        }

        public BeatElement GetBeatElement(int index)
        {
            return elementList[index];
        }

        public int GetInstrument(int index, int instrument)
        {
            return elementList[index].GetInstrument(instrument);
        }

        public int GetNumMoves
        {
            get { return elementList.Count; }
        }

        /// <summary>
        /// Clears every played flag so the pattern can be judged again.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < elementList.Count; i++)
            {
                elementList[i].ResetElement();
            }
        }

        /// <summary>
        /// Maps content names to instrument codes 0 to 5; any unknown name also maps to 0.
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

    public struct DegreeElement
    {
        public Beat beat { get; set; }
        public float timeStart { get; set; }
    }
    public class Degree
    {
        #region song
        [ContentSerializerIgnore]
        List<DegreeElement> elementList;
        [ContentSerializer]
        string name;

        [ContentSerializer]
        float duration;

        [ContentSerializer]
        List<string> moveList;

        /// <summary>
        /// moveList alternates beat name and start time; i advances by two and stops before a
        /// trailing unpaired name. Each name is compared with the first 27 entries of beatList, the
        /// first match wins and an unmatched name adds nothing, so beatList needs at least 27
        /// entries unless every name is found earlier.
        /// </summary>
        public void LoadContent(List<Beat> beatList)
        {
            elementList = new List<DegreeElement>();
            for (int i = 0; i < moveList.Count - 1 ; i++, i++)
            {
                for (int j = 0; j < 27; j++)
                {
                    if (moveList[i] == beatList[j].GetName ){
                        DegreeElement  elem = new DegreeElement();
                        elem.beat = beatList[j];
                        elem.timeStart = Convert.ToInt32(moveList[i + 1]);
                        elementList.Add(elem);
                        break;
                    }
                }
            }
            moveList.Clear();
        }

        /// <summary>
        /// The Beat objects are held by reference, so this also resets them for any other Degree
        /// that uses them.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < elementList.Count; i++)
            {
                elementList[i].beat.Reset();
            }
        }

        public string GetName
        {
            get { return name; }
        }


        public int GetNumBeats
        {
            get { return elementList.Count; }
        }

        public bool HasFinished(double currentTime)
        {
            return currentTime >= duration;
        }

        public Beat GetBeat(int index)
        {
            return elementList[index].beat;
        }

        public float GetTimeStart(int index)
        {
            return elementList[index].timeStart;
        }

#endregion
    }
}
