/*
 * Checks the beat content types against fixed timelines: Song and Beat group hits at one time into
 * chords and grade hits by timing, and Degree maps beat names to start times. Each object is built
 * by Make, which writes private fields by reflection, and is then loaded with LoadContent; each
 * test asserts the values the game's code must return. NONE fills the instrument slots a call
 * leaves unused, and Reset is called between hits that must be graded from a fresh start.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ContentBeat;
using Xunit;

namespace ABand.Tests
{
    /// <summary>
    /// Beat, Song and Degree built as the content reader does: private serialized fields, then LoadContent.
    /// Instruments: Cymbal1 0, Cymbal2 1, Snare1 2, Snare2 3, TomTom 4, Bass 5, none 7.
    /// </summary>
    public class ContentBeatTests
    {
        private const int NONE = 7;

        /// <summary>
        /// fieldValues alternates field name and value, so its length must be even; a name that is
        /// not a private instance field of T makes GetField give null and the SetValue call throw.
        /// </summary>
        private static T Make<T>( params object[] fieldValues ) where T : new()
        {
            var made = new T();
            for( int i = 0; i < fieldValues.Length; i += 2 )
                typeof( T ).GetField( (string)fieldValues[i], BindingFlags.NonPublic | BindingFlags.Instance ).SetValue( made, fieldValues[i + 1] );
            return made;
        }

        private static Song NewSong( params string[] moves )
        {
            Song song = Make<Song>( "duration", 3000f, "moveList", moves.ToList() );
            song.LoadContent();
            return song;
        }

        private static Beat NewBeat( params string[] moves )
        {
            Beat beat = Make<Beat>( "duration", 3000f, "moveList", moves.ToList() );
            beat.LoadContent();
            return beat;
        }

        /// <summary>
        /// Seven hits at four times; the grouping expected below keeps each chord's hits in list
        /// order: Bass at 100, Snare1 and Cymbal1 at 500, TomTom, Bass and Snare2 at 900, Cymbal2
        /// at 1300.
        /// </summary>
        private static readonly string[] chordMoves =
            { "Bass", "100", "Snare1", "500", "Cymbal1", "500", "TomTom", "900", "Bass", "900", "Snare2", "900", "Cymbal2", "1300" };

        [Fact]
        public void MoveListJoinsHitsAtOneTimeIntoChords()
        {
            Song song = NewSong( chordMoves );
            var elements = Enumerable.Range( 0, song.GetNumMoves ).Select( i => song.GetBeatElement( i ) )
                .Select( e => string.Join( ",", e.instrList.Select( h => h.instrument ) ) + "@" + e.time );
            Assert.Equal( new[] { "5@100", "2,0@500", "4,5,3@900", "1@1300" }, elements );

            Beat beat = NewBeat( chordMoves );
            Assert.Equal( 4, beat.GetNumMoves );
            // Element 1 has two hits and element 2 has three, and both count as double; only
            // element 2 counts as triple.
            Assert.Equal( new[] { false, true, true, false }, Enumerable.Range( 0, 4 ).Select( beat.IsElementDouble ) );
            Assert.Equal( new[] { false, false, true, false }, Enumerable.Range( 0, 4 ).Select( beat.IsElementTriple ) );
            // The third hit of the element at 900 is Snare2, instrument 3.
            Assert.Equal( 3, beat.GetInstrument( 2, 2 ) );
        }

        [Fact]
        public void SongGradesAHitByItsDistanceFromTheElementTime()
        {
            Song song = NewSong( "Bass", "1000" );
            // Resets before each graded hit, so every call judges the single Bass element at 1000
            // afresh.
            int Hit( double time, int instrument )
            {
                song.Reset();
                return song.IsElementCorrect( time, instrument, NONE, NONE, 0, 0 );
            }
            // With no hit at all, the expected value goes from 6 at 1100 to 5 at 1101, one
            // millisecond later on the same song without Reset.
            Assert.Equal( 6, song.IsElementCorrect( 1100, NONE, NONE, NONE, 0, 0 ) );
            Assert.Equal( 5, song.IsElementCorrect( 1101, NONE, NONE, NONE, 0, 0 ) );
            // A Bass 29 ms early gives 4, 30 ms late gives 3, 70 ms early gives 1 and 100 ms late
            // gives 0; the wrong instrument on time also gives 0.
            Assert.Equal( 4, Hit( 971, 5 ) );
            Assert.Equal( 3, Hit( 1030, 5 ) );
            Assert.Equal( 1, Hit( 930, 5 ) );
            Assert.Equal( 0, Hit( 1100, 5 ) );
            Assert.Equal( 0, Hit( 1000, 2 ) );
        }

        [Fact]
        public void SongGradesAChordOnTheHitThatCompletesIt()
        {
            Song song = NewSong( "Snare1", "2000", "Cymbal1", "2000" );
            // Both hits in one call at the chord's time give 4; split across calls, the first hit
            // gives 6 and the completing one, 40 ms late, gives 3; a Bass in place of Cymbal1
            // gives 0.
            Assert.Equal( 4, song.IsElementCorrect( 2000, 2, 0, NONE, 0, 0 ) );
            song.Reset();
            Assert.Equal( 6, song.IsElementCorrect( 1990, 2, NONE, NONE, 0, 0 ) );
            Assert.Equal( 3, song.IsElementCorrect( 2040, 0, NONE, NONE, 0, 0 ) );
            song.Reset();
            Assert.Equal( 0, song.IsElementCorrect( 2000, 2, 5, NONE, 0, 0 ) );
        }

        [Fact]
        public void OnTheRbKitTomTomCountsForCymbal2()
        {
            Song song = NewSong( "Cymbal2", "1000" );
            Assert.Equal( 0, song.IsElementCorrect( 1000, 4, NONE, NONE, 0, 0 ) );
            // Only the last argument differs: 0 rejects TomTom for Cymbal2, 1 accepts it.
            Assert.Equal( 4, song.IsElementCorrect( 1000, 4, NONE, NONE, 0, 1 ) );
        }

        [Fact]
        public void BeatAcceptsHitsWithinItsWindowAndWaitsForTheWholeChord()
        {
            Beat beat = NewBeat( "Bass", "1000", "Snare1", "2000", "Cymbal1", "2000" );
            // Bass at 1000: a call with no hit gives 3 at 1119 and 0 at 1120; Snare1 or a Bass 100
            // ms late gives 0, and a Bass 99 ms early gives 4.
            Assert.Equal( 3, beat.IsElementCorrect( 1119, NONE, NONE, NONE, 0, 0 ) );
            Assert.Equal( 0, beat.IsElementCorrect( 1120, NONE, NONE, NONE, 0, 0 ) );
            Assert.Equal( 0, beat.IsElementCorrect( 1000, 2, NONE, NONE, 0, 0 ) );
            Assert.Equal( 0, beat.IsElementCorrect( 1100, 5, NONE, NONE, 0, 0 ) );
            Assert.Equal( 4, beat.IsElementCorrect( 901, 5, NONE, NONE, 0, 0 ) );
            // For the chord at 2000, with the fifth argument 1, Snare1 alone gives 7 and Cymbal1
            // then completes it with 4; after Reset both hits together 50 ms late also give 4.
            Assert.Equal( 7, beat.IsElementCorrect( 2000, 2, NONE, NONE, 1, 0 ) );
            Assert.Equal( 4, beat.IsElementCorrect( 2000, 0, NONE, NONE, 1, 0 ) );
            beat.Reset();
            Assert.Equal( 4, beat.IsElementCorrect( 2050, 0, 2, NONE, 1, 0 ) );
        }

        [Fact]
        public void HasFinishedOnceTheDurationIsReached()
        {
            Song song = NewSong( "Bass", "1000" );
            Beat beat = NewBeat( "Bass", "1000" );
            Degree degree = Make<Degree>( "duration", 3000f );
            // Each type finishes at its 3000 duration, not a millisecond before.
            Assert.Equal( new[] { false, true }, new[] { song.HasFinished( 2999 ), song.HasFinished( 3000 ) } );
            Assert.Equal( new[] { false, true }, new[] { beat.HasFinished( 2999 ), beat.HasFinished( 3000 ) } );
            Assert.Equal( new[] { false, true }, new[] { degree.HasFinished( 2999 ), degree.HasFinished( 3000 ) } );
        }

        [Fact]
        public void DegreeFindsItsBeatsByNameAndDropsUnknownNames()
        {
            // Twenty-seven beats named B0 to B26; the move list pairs a beat name with its start
            // time, and "Nope" matches no beat.
            List<Beat> beats = Enumerable.Range( 0, 27 ).Select( j => Make<Beat>( "name", "B" + j ) ).ToList();
            Degree degree = Make<Degree>( "moveList", new List<string> { "B3", "0", "Nope", "500", "B26", "5000" } );
            degree.LoadContent( beats );
            // The unknown name is dropped together with its time, so two beats remain, starting at
            // 0 and 5000.
            Assert.Equal( 2, degree.GetNumBeats );
            Assert.Same( beats[3], degree.GetBeat( 0 ) );
            Assert.Same( beats[26], degree.GetBeat( 1 ) );
            Assert.Equal( new[] { 0f, 5000f }, new[] { degree.GetTimeStart( 0 ), degree.GetTimeStart( 1 ) } );
        }
    }
}
