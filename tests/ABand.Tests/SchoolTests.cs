/*
 * Holds shared school helpers and the lesson and degree tests built on them. The helpers reach the
 * school menu, read private gameplay state by field name, and play a beat. Playing a beat means
 * pressing the virtual pad buttons for each element's instruments at the element's time, converted
 * to frames. LessonTests plays the first lesson and checks the profile's lesson states and the
 * save file. DegreeTests unlocks degree 0 in the profile, plays it, and checks lives, drawn moves
 * and the challenge state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ContentBeat;
using Xunit;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    internal static class School
    {
        /// <summary>
        /// The array is indexed by InstruElem.instrument, so its order must follow the game's
        /// instrument numbering. By the InputTests mapping, these buttons play Cymbal1, Cymbal2,
        /// Snare1, Snare2, TomTom and Bass.
        /// </summary>
        private static readonly string[] pads = { "Y", "RB", "B", "A", "X", "LB" };

        /// <summary>
        /// Both lesson and degree managers are read through this helper, using the private field
        /// name state.
        /// </summary>
        public static eGameplayState State( GamePlayManager m ) => (eGameplayState)GameDriver.Field( m, "state" );

        public static IProfileService Profile( Game1 game ) => (IProfileService)game.Services.GetService( typeof( IProfileService ) );

        /// <summary>
        /// Main menu, School, then the lessons pop-up or (degree 1 unlocked in the profile first) the degree one.
        /// </summary>
        public static IEnumerable ToPopUp( Game1 game, Pad pad, bool degree )
        {
            foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
            // The unlock is done before the school menu opens, so the profile already holds it
            // when Right moves to the degree entry below.
            if( degree ) ( (GC_Profile)Profile( game ) ).UnlockChallenge( 0 );
            foreach( object f in pad.Press( "Left" ) ) yield return f;
            foreach( object f in pad.Press( "A" ) ) yield return f;
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuSchool, 10, "school" ) ) yield return f;
            foreach( object f in Pad.Wait( 2 ) ) yield return f;
            if( degree ) foreach( object f in pad.Press( "Right" ) ) yield return f;
            foreach( object f in pad.Press( "A" ) ) yield return f;
            foreach( object f in Pad.Wait( 2 ) ) yield return f;
        }

        /// <summary>
        /// From the main menu through the first lesson, every note hit on time, to its result.
        /// </summary>
        public static IEnumerable PlayFirstLesson( Game1 game, Pad pad, Action<LessonManager> atResult )
        {
            foreach( object f in ToPopUp( game, pad, false ) ) yield return f;
            foreach( object f in pad.Press( "A" ) ) yield return f;
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.Lessons, 5, "lessons" ) ) yield return f;
            var lessons = (LessonManager)GameDriver.Field( game, "gameLessons" );
            foreach( object f in PressA( pad, () => State( lessons ) != eGameplayState.Intro, "lesson intro" ) ) yield return f;
            Beat beat = lessons.GetBeatList()[lessons.GetSelectedBeatID()];
            // Only the selected beat is played, so element times need no offset; DegreeTests adds
            // each beat's start time instead.
            var notes = Enumerable.Range( 0, beat.GetNumMoves ).Select( j => ( (double)beat.GetBeatElement( j ).time, beat.GetBeatElement( j ) ) ).ToList();
            foreach( object f in Hit( lessons, pad, notes ) ) yield return f;
            foreach( object f in GameDriver.Until( () => State( lessons ) == eGameplayState.Result, 5, "result" ) ) yield return f;
            atResult( lessons );
        }

        /// <summary>
        /// Waits for the player's turn, then hits each element's pads at its time (ms from the turn's start).
        /// </summary>
        public static IEnumerable Hit( GamePlayManager m, Pad pad, List<(double time, BeatElement elem)> notes )
        {
            foreach( object f in GameDriver.Until( () => State( m ) == eGameplayState.UserTurn, 30, "user turn" ) ) yield return f;
            // Multiplying milliseconds by 0.06 gives frames at 60 per second. The last note's
            // frame plus 3 lies past its release frame, so the loop always reaches that release.
            int last = notes.Max( n => (int)( n.time * 0.06 ) ) + 3;
            // The loop also stops when the turn ends, so any later notes are skipped if the game
            // leaves UserTurn early.
            for( int frame = 0; frame <= last && State( m ) == eGameplayState.UserTurn; frame++ )
            {
                foreach( var n in notes )
                {
                    // Each note is pressed one frame before its time and released three frames
                    // later. A note at 1000 ms gives frame 60, so its pads go down at 59 and up at
                    // 62. Notes sharing a frame press or release together.
                    int at = (int)( n.time * 0.06 ) - 1;
                    if( frame == at || frame == at + 3 )
                        foreach( InstruElem i in n.elem.instrList ) pad.Set( pads[i.instrument], frame == at );
                }
                yield return null;
            }
            // Releases every pad in case the loop ended before some note's release frame.
            foreach( string p in pads ) pad.Set( p, false );
        }

        /// <summary>
        /// Presses A every second (through intros, results and rewards) until the condition holds.
        /// </summary>
        public static IEnumerable PressA( Pad pad, Func<bool> until, string what )
        {
            // The condition is tested before each round, so nothing is pressed if it already
            // holds. After 31 presses, when i reaches 31, a condition that is still false throws
            // with the given label.
            for( int i = 0; !until(); i++ )
            {
                if( i > 30 ) throw new TimeoutException( what );
                foreach( object f in Pad.Wait( 1 ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
            }
        }
    }

    public class LessonTests
    {
        [Fact]
        public void TheTeacherPlaysThePlayerRepeatsAndTheLessonIsPassed()
        {
            int before = -1, after = -1, next = -1;
            bool completed = false;
            GameDriver.PlayFullGame( GameDriver.NewStorage(), Script );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in School.PlayFirstLesson( game, pad, lessons =>
                {
                    // Read while the result is showing, before the A presses that lead back to the
                    // school menu, so the test compares the state before and after leaving the
                    // result.
                    before = School.Profile( game ).GetLessonState( 0 );
                    completed = ( (UserLessons)GameDriver.Field( lessons, "player" ) ).LessonCompleted();
                } ) ) yield return f;
                foreach( object f in School.PressA( pad, () => game.gameState == eGameState.MenuSchool, "school again" ) ) yield return f;
                after = School.Profile( game ).GetLessonState( 0 );
                next = School.Profile( game ).GetLessonState( 1 );
            }
            Assert.True( completed );
            Assert.Equal( ( 1, 2, 1 ), ( before, after, next ) );
        }

        [Fact]
        public void LeavingTheRewardWithBStillSavesTheLesson()
        {
            string storage = GameDriver.NewStorage();
            GameDriver.PlayFullGame( storage, Script );
            IEnumerable Script( Game1 game, Pad pad )
            {
                LessonManager lessons = null;
                foreach( object f in School.PlayFirstLesson( game, pad, m => lessons = m ) ) yield return f;
                object intro = GameDriver.Field( lessons, "intro" );
                // The intro state is compared by its ToString name, so no enum type is needed
                // here.
                foreach( object f in School.PressA( pad, () => GameDriver.Field( intro, "state" ).ToString() == "Reward", "reward" ) ) yield return f;
                foreach( object f in pad.Press( "B" ) ) yield return f;
                // Waiting for storage to go idle lets the file be read once the game is no longer
                // using storage.
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.MenuSchool && !game.IsStorageActive(), 10, "school again" ) ) yield return f;
            }
            string saved = File.ReadAllText( Assert.Single( Directory.GetFiles( storage, "ABand.sav", SearchOption.AllDirectories ) ) );
            // Whitespace is allowed between the tag and its first entry. The expected value
            // matches lesson 0's state after the A path in the test above.
            Assert.Matches( "<schoolLessons>\\s*<int>2</int>", saved );
        }
    }

    public class DegreeTests
    {
        [Fact]
        public void AnUnlockedDegreeIsPlayedThroughAndPassed()
        {
            int lives = -1, after = -1, drawn = -1, notesCount = 0;
            bool completed = false;
            GameDriver.PlayFullGame( GameDriver.NewStorage(), Script );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in School.ToPopUp( game, pad, true ) ) yield return f;
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in GameDriver.Until( () => game.gameState == eGameState.Degree, 5, "degree" ) ) yield return f;
                var manager = (DegreeManager)GameDriver.Field( game, "gameDegree" );
                foreach( object f in School.PressA( pad, () => School.State( manager ) != eGameplayState.Intro, "degree intro" ) ) yield return f;
                Degree degree = manager.GetSelectedDegree();
                // Beats are flattened into one list, with each element's time offset by its beat's
                // start. An element at 500 ms in a beat starting at 4000 ms is hit at 4500 ms,
                // which is press frame 269.
                var notes = Enumerable.Range( 0, degree.GetNumBeats ).SelectMany( b => Enumerable.Range( 0, degree.GetBeat( b ).GetNumMoves )
                    .Select( j => ( degree.GetTimeStart( b ) + (double)degree.GetBeat( b ).GetBeatElement( j ).time, degree.GetBeat( b ).GetBeatElement( j ) ) ) ).ToList();
                foreach( object f in School.Hit( manager, pad, notes ) ) yield return f;
                notesCount = notes.Count;
                // Read right after the hits and before the result, then compared with the number
                // of notes sent.
                drawn = (int)GameDriver.Field( (GameDegree)GameDriver.Field( manager, "gameDegree" ), "totalMoves" );
                foreach( object f in GameDriver.Until( () => School.State( manager ) == eGameplayState.Result, 10, "result" ) ) yield return f;
                var player = (UserDegree)GameDriver.Field( manager, "player" );
                completed = player.DegreeCompleted();
                lives = (int)GameDriver.Field( player, "currentLives" );
                foreach( object f in School.PressA( pad, () => game.gameState == eGameState.MenuSchool, "school again" ) ) yield return f;
                after = School.Profile( game ).GetChallengeState( 0 );
            }
            Assert.True( completed );
            Assert.Equal( ( 3, 2, notesCount ), ( lives, after, drawn ) );
        }
    }
}
