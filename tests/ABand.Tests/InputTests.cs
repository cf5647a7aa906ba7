/*
 * Checks that each virtual pad button raises exactly the game inputs it is mapped to, and on one
 * frame only. Inside GameDriver.Play the script waits for the pad to connect. For each button it
 * holds the button, collects frame by frame the name of every input whose WasPressed is true, and
 * then releases it. It stores the comma-joined names in the captured dictionary, which the test
 * compares with the expected table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ABand.Tests
{
    public class InputTests
    {
        [Fact]
        public void EachPadButtonPressesItsMappedInputsForOneFrame()
        {
            // Names in each value must follow Enum.GetValues order, which is the order the loop
            // collects them in. An input reported on two frames would appear twice and fail the
            // comparison.
            var expected = new Dictionary<string, string>
            {
                { "A", "Enter,A,Snare2,Snare2Audio" }, { "B", "B,Snare1,Snare1Audio" }, { "X", "X,TomTom,TomTomAudio" },
                { "Y", "Y,Cymbal1,Cymbal1Audio" }, { "LB", "Bass,BassAudio" }, { "RB", "Cymbal2,Cymbal2Audio" },
                { "Start", "Start,Pause" }, { "Back", "Back" }, { "Up", "Up" }, { "Down", "Down" }, { "Left", "Left" }, { "Right", "Right" },
            };
            var pressed = new Dictionary<string, string>();
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game, pad ) );
            Assert.Equal( expected, pressed );

            // Pressed inputs are read (and so consumed) right after the input manager's update,
            // during the splash, so no screen acts on them.
            IEnumerable Script( Game1 game, VirtualPad.VirtualPad pad )
            {
                var input = (IInputManagerInterface)game.Services.GetService( typeof( IInputManagerInterface ) );
                foreach( object f in GameDriver.Until( () => GamePad.GetState( PlayerIndex.One ).IsConnected, 10, "pad" ) ) yield return f;
                foreach( object f in VirtualPad.VirtualPad.Wait( 0.5 ) ) yield return f;
                foreach( string button in expected.Keys )
                {
                    // A fresh list per button keeps each entry to the inputs raised by that button
                    // alone.
                    var seen = new List<string>();
                    pad.Set( button, true );
                    // Held until seen (a slow frame may run several updates before SDL's events are read), then a few frames more.
                    for( int frame = 0, until = 60; frame < until; frame++ )
                    {
                        yield return null;
                        seen.AddRange( Enum.GetValues<eInput>().Where( i => i != eInput.Total && input.WasPressed( i ) ).Select( i => i.ToString() ) );
                        // The first frame that sees any input caps the loop four frames later, and
                        // the until == 60 check makes this happen only once. If input is first
                        // seen at frame 5, until becomes 9, so frames 6 to 8 still run. If nothing
                        // is ever seen, the loop runs all 60 frames and the entry is empty.
                        if( seen.Count > 0 && until == 60 ) until = frame + 4;
                    }
                    pad.Set( button, false );
                    foreach( object f in VirtualPad.VirtualPad.Wait( 0.1 ) ) yield return f;
                    pressed[button] = string.Join( ",", seen );
                }
            }
        }
    }
}
