/*
 * Drives the arcade mode from end to end through the virtual pad, then checks its grading, score,
 * medal and save, reading the game's private state by reflection through GameDriver.Field.
 * ToArcade walks the menus until a song is playing. PlayChart presses each chart element's pads at
 * a chosen offset from its time. Results presses A back to the stage menu and waits for the save
 * to finish. Each helper is an iterator whose yielded items are frames, so the tests splice them
 * with nested foreach loops into one script that the pad steps once per update.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using ContentBeat;
using Microsoft.Xna.Framework;
using Xunit;
using static ABand.Tests.GameDriver;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    public class ArcadeTests
    {
        // Pad button per eInstruments value.
        static readonly string[] pads = { "Y", "RB", "B", "A", "X", "LB" };

        /// <summary>
        /// Each accessor rereads its field on every call, so it gives the arcade's current value;
        /// State and Now are polled inside Until conditions.
        /// </summary>
        internal static object Arcade( Game1 game ) => Field( game, "gameArcade" );
        internal static eGameplayState State( Game1 game ) => (eGameplayState)Field( Arcade( game ), "state" );
        internal static double Now( Game1 game ) => (double)Field( Arcade( game ), "currentTime" );
        /// <summary>
        /// Count reads a private counter of the stats object by name, such as perfects, goods or
        /// misses.
        /// </summary>
        static ArcadeStats Stats( Game1 game ) => ( (ArcadePlayer)Field( Arcade( game ), "player" ) ).GetArcadeStats();
        static int Count( Game1 game, string name ) => (int)Field( Stats( game ), name );

        /// <summary>
        /// From the main menu through Stage and the arcade popup (first band, easy) to the song playing.
        /// </summary>
        internal static IEnumerable ToArcade( Game1 game, Pad pad, bool gig )
        {
            // The stage menu and its arcade popup are looked up once, when the iterator first
            // runs; the conditions below read their fields afresh on each check.
            var menus = (IMenuManagerService)game.Services.GetService( typeof( IMenuManagerService ) );
            object stage = menus.GetMenu( eTypeMenu.MenuStage ), popUp = Field( stage, "popUpArcade" );
            foreach( object f in GameDriver.ToMainMenu( game, pad ) ) yield return f;
            foreach( object f in PressUntil( pad, "A", () => game.gameState == eGameState.MenuStage, "stage" ) ) yield return f;
            foreach( object f in PressUntil( pad, "A", () => (bool)Field( stage, "isArcadeActive" ), "arcade popup" ) ) yield return f;
            // Waits up to 600 frames for the popup's position to read Y -600 before the next
            // press.
            foreach( object f in GameDriver.Until( () => ( (Vector2)Field( popUp, "popUpPos" ) ).Y == -600, 10, "popup up" ) ) yield return f;
            // A opens the first song's difficulties, A takes the easiest, then gig or (Down) rehearsal.
            foreach( object f in PressUntil( pad, "A", () => (bool)Field( Field( popUp, "playList" ), "isMedalSelected" ), "difficulties" ) ) yield return f;
            foreach( object f in PressUntil( pad, "A", () => (bool)Field( popUp, "windowActive" ), "gig or rehearsal" ) ) yield return f;
            // Only in rehearsal: Down moves the gig-or-rehearsal window's selection to its second
            // item, index 1.
            if( !gig ) foreach( object f in PressUntil( pad, "Down", () => (int)Field( Field( popUp, "windowStart" ), "selectedItem" ) == 1, "rehearsal" ) ) yield return f;
            foreach( object f in PressUntil( pad, "A", () => (bool)Field( popUp, "startPlaying" ), "start" ) ) yield return f;
            foreach( object f in GameDriver.Until( () => game.gameState == eGameState.Arcade, 10, "arcade" ) ) yield return f;
            // Done once the intro is over while currentTime is still under 1000, so the chart is
            // played from its start.
            foreach( object f in GameDriver.Until( () => State( game ) != eGameplayState.Intro && Now( game ) < 1000, 10, "song start" ) ) yield return f;
        }

        /// <summary>
        /// Checks done before each press, so nothing is pressed once it holds; with i from 0 there
        /// are at most 21 presses, each followed by an 18-frame wait, before a TimeoutException
        /// naming the step.
        /// </summary>
        internal static IEnumerable PressUntil( Pad pad, string button, Func<bool> done, string what )
        {
            for( int i = 0; !done(); i++ )
            {
                if( i > 20 ) throw new TimeoutException( what );
                foreach( object f in pad.Press( button ) ) yield return f;
                foreach( object f in Pad.Wait( 0.3 ) ) yield return f;
            }
        }

        /// <summary>
        /// Plays the chart on the pads: each element is hit at its time plus the offset the
        /// grade function gives it (null leaves it unplayed, NaN hits a wrong pad).
        /// </summary>
        static IEnumerable PlayChart( Game1 game, Pad pad, Func<int, double?> offset )
        {
            // The song being played is the songList entry at selectedSong.
            Song song = (Song)( (IList)Field( Arcade( game ), "songList" ) )[(int)Field( Arcade( game ), "selectedSong" )];
            for( int i = 0; i < song.GetNumMoves; i++ )
            {
                BeatElement e = song.GetBeatElement( i );
                double? off = offset( i );
                if( off == null ) continue;
                // A NaN offset hits at the element's own time, but on X for every instrument it
                // holds; for example, an element at time 2000 with offset 50 is pressed once Now
                // reaches 2016.
                bool wrong = double.IsNaN( off.Value );
                // The pad is read two frames after it is set.
                foreach( object f in GameDriver.Until( () => Now( game ) >= e.time + ( wrong ? 0 : off.Value ) - 34, 30, "element " + i ) ) yield return f;
                // Every instrument of the element is held together for 0.05 s, which Wait turns
                // into 3 frames, and then all are released.
                for( int k = 0; k < e.instrList.Count; k++ ) pad.Set( wrong ? "X" : pads[e.GetInstrument( k )], true );
                foreach( object f in Pad.Wait( 0.05 ) ) yield return f;
                for( int k = 0; k < e.instrList.Count; k++ ) pad.Set( wrong ? "X" : pads[e.GetInstrument( k )], false );
            }
            // After the last element, waits up to 30 s for the results screen.
            foreach( object f in GameDriver.Until( () => State( game ) == eGameplayState.Result, 30, "results" ) ) yield return f;
        }

        /// <summary>
        /// Presses A with half a second between presses until the stage menu is back, then waits
        /// for storage to go idle so the save is on disk when the script ends and the game exits.
        /// </summary>
        static IEnumerable Results( Game1 game, Pad pad )
        {
            for( int i = 0; game.gameState != eGameState.MenuStage; i++ )
            {
                if( i > 40 ) throw new TimeoutException( "back to stage" );
                foreach( object f in pad.Press( "A" ) ) yield return f;
                foreach( object f in Pad.Wait( 0.5 ) ) yield return f;
            }
            foreach( object f in GameDriver.Until( () => !game.IsStorageActive(), 10, "save" ) ) yield return f;
        }

        [Fact]
        public void GigGradesThePadHitsAndKeepsScoreAndMedal()
        {
            string storage = GameDriver.NewStorage();
            // The -1 values and the initial enums mark results the script never reached.
            int perfects = -1, goods = -1, misses = -1, score = -1, savedScore = -1, savedMedal = -1;
            eMedalType medal = eMedalType.notPlay;
            eGameplayState mode = eGameplayState.Intro;
            // The profile is written only outside trial.
            GameDriver.PlayFullGame( storage, Script );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in ToArcade( game, pad, true ) ) yield return f;
                mode = State( game );
                // Even elements perfect, odd ones good (50 ms late); 2 unplayed, 3 on the wrong pad.
                foreach( object f in PlayChart( game, pad, i => i == 2 ? null : i == 3 ? double.NaN : i % 2 * 50 ) ) yield return f;
                perfects = Count( game, "perfects" ); goods = Count( game, "goods" ); misses = Count( game, "misses" );
                score = Stats( game ).GetScore(); medal = Stats( game ).GetMedal();
                foreach( object f in Results( game, pad ) ) yield return f;
                var profile = (IProfileService)game.Services.GetService( typeof( IProfileService ) );
                savedScore = profile.GetScore( 0 ); savedMedal = profile.GetMedal( 0 );
            }
            // A gig opens on the player's turn (UserTurn), a rehearsal on the NPC's.
            Assert.Equal( eGameplayState.UserTurn, mode );
            // Even elements 0 to 30 less element 2 make 15 perfects, odd ones 1 to 31 less element
            // 3 make 15 goods, and elements 2 and 3 are the misses.
            Assert.Equal( (15, 15, 2), (perfects, goods, misses) );
            // A perfect counts 4 points and a good 3, so 60 + 45 = 105.
            Assert.Equal( 15 * 4 + 15 * 3, score );
            Assert.Equal( eMedalType.silver, medal );
            // The profile keeps the score and the medal as 2, the number a silver is saved as,
            // both in memory and in the ABand.sav file under the storage directory.
            Assert.Equal( (score, 2), (savedScore, savedMedal) );
            XElement saved = XDocument.Load( Directory.GetFiles( storage, "ABand.sav", SearchOption.AllDirectories )[0] ).Root;
            Assert.Equal( (score, 2), ( (int)saved.Element( "arcadeScore" ).Elements().First(), (int)saved.Element( "arcadeMedals" ).Elements().First() ) );
        }

        [Fact]
        public void TheMedalTakesTheScoreRatioWithItsFraction()
        {
            // 31 perfects and a good over 32 moves is 9.9 of 10, a gold; 31 points over 10 moves is 7.75, a silver.
            var stats = new ArcadeStats( null );
            stats.Reset( 32 );
            for( int i = 0; i < 31; i++ ) stats.IncPerfects();
            stats.IncGoods();
            eMedalType nearlyPerfect = stats.GetMedal();
            stats.Reset( 10 );
            // Seven perfects and a good give 7 × 4 + 3 = 31 points; the first case gave 31 × 4 + 3
            // = 127 of 128.
            for( int i = 0; i < 7; i++ ) stats.IncPerfects();
            stats.IncGoods();
            Assert.Equal( ( eMedalType.gold, eMedalType.silver ), ( nearlyPerfect, stats.GetMedal() ) );
        }

        [Fact]
        public void RehearsalCountsThePadHitsAndKeepsNoScore()
        {
            string storage = GameDriver.NewStorage();
            int perfects = -1, misses = -1, savedScore = -1;
            eGameplayState mode = eGameplayState.Intro;
            // Play leaves trial mode on, unlike the gig test.
            GameDriver.Play( storage, Script );
            IEnumerable Script( Game1 game, Pad pad )
            {
                foreach( object f in ToArcade( game, pad, false ) ) yield return f;
                mode = State( game );
                // Even elements are hit on time and odd ones are left unplayed, giving 16 of each
                // in the asserted counts.
                foreach( object f in PlayChart( game, pad, i => i % 2 == 0 ? 0 : null ) ) yield return f;
                perfects = Count( game, "perfects" ); misses = Count( game, "misses" );
                foreach( object f in Results( game, pad ) ) yield return f;
                savedScore = ( (IProfileService)game.Services.GetService( typeof( IProfileService ) ) ).GetScore( 0 );
            }
            Assert.Equal( eGameplayState.NPCTurn, mode );
            Assert.Equal( (16, 16), (perfects, misses) );
            // Rehearsal leaves the first song's saved score at 0.
            Assert.Equal( 0, savedScore );
        }
    }
}
