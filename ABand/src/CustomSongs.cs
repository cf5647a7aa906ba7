/*
 * Holds user-recorded songs as an array of SongData slots, ten when built, and saves or loads the
 * whole array as one XML file in a StorageContainer. SelectSong picks the current slot, and
 * AddEvent, SetSong, SetPlaylist and the playback methods all act on that slot. During playback,
 * UpdateListening is called each frame: it plays at most one due event per call through Drums and
 * reports when the song's length has passed. songNames lists the names of slots with a positive
 * length and is topped up after each save or load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace ABand
{
    /// <summary>
    /// One saved song slot; XmlSerializer writes its public fields, except currentTime, which is
    /// marked XmlIgnore and so is never saved.
    /// </summary>
    public struct SongData
    {
        public string name;
        public float length;
        public int drumkit;
        public int cymbal1, cymbal2, snare1, snare2, tomTom, bass;
        public bool tomTomChanged;
        public int[] playlist;
        public List<Event> eventList;

        [XmlIgnore] public double currentTime;

        /// <summary>
        /// A slot counts as empty while length is 0, which is what GetNextFreeSlot and
        /// UpdateSongNamesList test, so this builds an empty slot; every playlist entry starts at
        /// -1.
        /// </summary>
        public SongData(string name)
        {
            this.name = name;
            length = 0;
            drumkit = 0;
            cymbal1 = 0;
            cymbal2 = 0;
            snare1 = 0;
            snare2 = 0;
            tomTom = 0;
            bass = 0;
            tomTomChanged = false;
            playlist = new int[10];

            for (var i = 0; i < 10; i++)
            {
                playlist[i] = -1;
            }

            eventList = new List<Event>();
            currentTime = 0;
        }
    }

    public class CustomSongs
    {
        /// <summary>
        /// Tolerance in ms ahead of the current time within which an event counts as due during
        /// playback. Events whose time has already passed also count as due.
        /// </summary>
        private const float THRESHOLD = 2.0f;
        private const string FILE_NAME = "ABand_SavedSongs.sav";

        private readonly Game1 game;
        private readonly List<string> songNames;
        /// <summary>
        /// Replaced as a whole by XMLToSongs, so its length is whatever the file held.
        /// </summary>
        private SongData[] songs;
        /// <summary>
        /// currentSong is the slot chosen by SelectSong; eventIndex is the next unplayed event in
        /// that slot's eventList.
        /// </summary>
        private int currentSong, eventIndex;
        /// <summary>
        /// Reused across frames as the ref target of GetEventAtTime.
        /// </summary>
        private Event currentEvent;

        public CustomSongs(Game1 gameIn)
        {
            game = gameIn;
            songs = new SongData[10];
            songNames = new List<string>();
            currentEvent = new Event();

            for (var i = 0; i < 10; i++)
            {
                songs[i] = new SongData(ABand.Strings.Common_Empty);
            }
        }

        /// <summary>
        /// Overwrites the save file with the full slot array, empty slots included, then tops up
        /// songNames. Any existing file is deleted first and a new one is opened with Create.
        /// </summary>
        public void SongsToXML(StorageContainer container)
        {
            if (container.FileExists(FILE_NAME))
            {
                container.DeleteFile(FILE_NAME);
            }

            var stream = container.OpenFile(FILE_NAME, FileMode.Create);

            try
            {
                var xmlFormat = new XmlSerializer(typeof(SongData[]));
                xmlFormat.Serialize(stream, songs);
            }
            catch (Exception)
            {
            }
            finally
            {
                stream.Close();
            }

            UpdateSongNamesList();
        }

        /// <summary>
        /// Loads the slot array from the save file. With no file present, the current in-memory
        /// slots are written out instead, which creates it. If deserializing throws, the file is
        /// deleted and the method calls itself, which then takes the no-file branch and saves the
        /// current slots.
        /// </summary>
        public void XMLToSongs(StorageContainer container)
        {
            if (!container.FileExists(FILE_NAME))
            {
                SongsToXML(container);
                return;
            }

            var stream = container.OpenFile(FILE_NAME, FileMode.Open);

            try
            {
                var xmlFormat = new XmlSerializer(typeof(SongData[]));
                songs = (SongData[])xmlFormat.Deserialize(stream);
            }
            catch
            {
                stream.Close();
                container.DeleteFile(FILE_NAME);

                XMLToSongs(container);
            }
            finally
            {
                stream.Close();
            }

            UpdateSongNamesList();
        }

        /// <summary>
        /// Called each playback frame with the time since playback began. A due event is played
        /// with the slot's kit, its stored sound id for that instrument and its tomTom flag. Once
        /// currentTime passes the stored length, recording is stopped through the audio service
        /// when the playlist array is non-empty, and true tells the caller the song is over.
        /// </summary>
        public bool UpdateListening(double currentTime, GameTime gameTime, Drums drums)
        {
            if (GetEventAtTime(currentTime, ref currentEvent))
            {
                drums.PlayListenStudio(currentEvent.instrument, (eDrumkitType)songs[currentSong].drumkit,
                                       GetSoundFromInstrument(currentEvent.instrument), songs[currentSong].tomTomChanged, gameTime);
            }

            if (currentTime > songs[currentSong].length)
            {
                var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

                if (songs[currentSong].playlist.Length > 0)
                {
                    audio.StopRecording();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Appends to the end of the current slot's list. Playback reads events strictly in list
        /// order, so calls must come in rising time order for playback to match the recording.
        /// </summary>
        public void AddEvent(eInstruments instrument, double currentTime)
        {
            songs[currentSong].currentTime = currentTime;
            var instrumentEvent = new Event(instrument, currentTime);
            songs[currentSong].eventList.Add(instrumentEvent);
        }

        /// <summary>
        /// Shifts later slots down one place over the removed index, empties the last slot of the
        /// shifted range, then drops the name. The range end comes from songNames.Count, so names
        /// and filled slots must be in the same order. Example: with three names, deleting index 0
        /// moves slots 1 and 2 to 0 and 1, and slot 2 becomes empty.
        /// </summary>
        public void DeleteSong(int songIndex)
        {
            int i;
            var count = songNames.Count - 1;

            for (i = songIndex; i < count; i++)
            {
                songs[i] = songs[i + 1];
            }

            songs[i] = new SongData(ABand.Strings.Common_Empty);

            songNames.RemoveAt(songIndex);
        }

        /// <summary>
        /// Rewinds playback of the current slot without changing the slot.
        /// </summary>
        public void Reset()
        {
            eventIndex = 0;
        }

        /// <summary>
        /// Also rewinds playback. Returns a display label; for example, a 125000 ms song named Demo
        /// gives "Demo (02:05)".
        /// </summary>
        public string SelectSong(int songIndex)
        {
            currentSong = songIndex;
            eventIndex = 0;

            return songs[currentSong].name + " (" + FormatTime(songs[currentSong].length) + ")";
        }

        public void SetPlaylist(int[] playlist)
        {
            songs[currentSong].playlist = playlist;
        }

        /// <summary>
        /// Stores the kit type from the profile and each instrument's current sound id from
        /// drumKit, so playback can use the same sounds. tomTomChanged is true only for the RB kit
        /// with Snare2 set to 4.
        /// </summary>
        public void SetSong(DrumKit drumKit, float length, string name)
        {
            var profile = (IProfileService)game.Services.GetService(typeof(IProfileService));

            songs[currentSong].drumkit = (int)profile.GetDrumKit();
            songs[currentSong].cymbal1 = drumKit.GetInstrumentCurrentSoundId(eInstruments.Cymbal1);
            songs[currentSong].cymbal2 = drumKit.GetInstrumentCurrentSoundId(eInstruments.Cymbal2);
            songs[currentSong].snare1 = drumKit.GetInstrumentCurrentSoundId(eInstruments.Snare1);
            songs[currentSong].snare2 = drumKit.GetInstrumentCurrentSoundId(eInstruments.Snare2);
            songs[currentSong].tomTom = drumKit.GetInstrumentCurrentSoundId(eInstruments.TomTom);
            songs[currentSong].bass = drumKit.GetInstrumentCurrentSoundId(eInstruments.Bass);
            songs[currentSong].length = length;
            songs[currentSong].name = name;
            songs[currentSong].tomTomChanged = profile.GetDrumKit() == eDrumkitType.RB && profile.GetRBInstrument(eInstruments.Snare2) == 4;
        }

        /// <summary>
        /// Scans only the first GetNumSaveSlots slots for length 0 and returns -1 when all of them
        /// are filled.
        /// </summary>
        public int GetNextFreeSlot()
        {
            var profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
            var saveSlots = profileManager.GetNumSaveSlots();

            for (var i = 0; i < saveSlots; i++)
            {
                if (songs[i].length == 0)
                    return i;
            }

            return -1;
        }

        public List<string> GetSavedSongNames()
        {
            return songNames;
        }

        public int[] GetPlaylist()
        {
            return songs[currentSong].playlist;
        }

        public int GetDrumkit()
        {
            return songs[currentSong].drumkit;
        }

        /// <summary>
        /// Recording ends at the fixed time limit even if the audio service has not reported its
        /// own end.
        /// </summary>
        public bool CheckEndRecording(double currentTime)
        {
            if (currentTime > Common.RS_MAX_RECORD_TIME)
                return true;

            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            return audio.CheckEndRecording();
        }

        /// <summary>
        /// Accepts 1 to 15 characters made of ASCII digits, letters and spaces, and rejects a name
        /// already in songNames, compared case-sensitively. Example: "My Song 2" passes, but
        /// "Rock!" fails because '!' lies below '0' and is not a space.
        /// </summary>
        public bool CheckValidName(string input)
        {
            var inputLength = input.Length;

            if (inputLength > 15 || inputLength == 0)
                return false;

            for (var i = 0; i < inputLength; i++)
            {
                if ((input[i] < '0' && input[i] != ' ') ||
                    input[i] > 'z' ||
                    (input[i] > '9' && input[i] < 'A') ||
                    (input[i] > 'Z' && input[i] < 'a'))
                    return false;
            }

            var count = songNames.Count;

            for (var i = 0; i < count; i++)
            {
                if (songNames[i] == input)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Events are consumed in list order. If the next event is not yet due (more than THRESHOLD
        /// after the current time), later events are not checked either.
        /// </summary>
        private bool GetEventAtTime(double currenTime, ref Event outEvent)
        {
            var song = songs[currentSong];

            if (eventIndex < song.eventList.Count)
            {
                outEvent = song.eventList[eventIndex];
                song.currentTime = currenTime;

                // Example: with THRESHOLD 2 and currentTime 999, an event at 1001 ms is due; one
                // at 1003 is not, and it holds back every later event until it becomes due.
                if (outEvent.time <= (song.currentTime + THRESHOLD))
                {
                    eventIndex++;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the first ten slots and only adds names: slots with length 0 or less, or with a
        /// name already listed, are skipped, and nothing is removed here.
        /// </summary>
        private void UpdateSongNamesList()
        {
            for (var i = 0; i < 10; i++)
            {
                if (songs[i].length <= 0 || songNames.Contains(songs[i].name))
                    continue;

                songNames.Add(songs[i].name);
            }
        }

        /// <summary>
        /// Maps an instrument to the sound id stored for it in the current slot; any other
        /// instrument gives -1.
        /// </summary>
        private int GetSoundFromInstrument(eInstruments instrument)
        {
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    return songs[currentSong].cymbal1;
                case eInstruments.Cymbal2:
                    return songs[currentSong].cymbal2;
                case eInstruments.Snare1:
                    return songs[currentSong].snare1;
                case eInstruments.Snare2:
                    return songs[currentSong].snare2;
                case eInstruments.TomTom:
                    return songs[currentSong].tomTom;
                case eInstruments.Bass:
                    return songs[currentSong].bass;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Length is in ms, and minutes get a leading 0. Example: 75500 ms gives min 1.258 and sec
        /// 15.5, shown as 01:15.
        /// </summary>
        private string FormatTime(float length)
        {
            var min = length / 60000.0f;
            var sec = (length / 1000.0f) % 60;

            var textTime = "0" + ((int)min) + ":";
            if (sec < 10)
                textTime += "0";
            textTime += ((int)sec);

            return textTime;
        }
    }
}
