using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using ABand;
using Pad = VirtualPad.VirtualPad;

namespace ABand.Tests
{
    /// <summary>
    /// Runs the game as the program does, with the controller stand-in playing a script; the
    /// game exits when the script ends.
    /// </summary>
    internal static class GameDriver
    {
        public static string NewStorage()
        {
            string dir = Path.Combine( Path.GetTempPath(), "aband-tests", Guid.NewGuid().ToString( "N" ) );
            Directory.CreateDirectory( dir );
            return dir;
        }

        /// <summary>
        /// Several games run one after another in the test process: MonoGame (DesktopGL) would delete
        /// the last game's GL context during the next game (a crash), and the last game's sounds,
        /// finalized late, would delete the next game's OpenAL buffers of the same ids.
        /// </summary>
        public static void Play( string storage, Func<Game1, Pad, IEnumerable> script )
        {
            Run( storage, script );
            ( (IList)typeof( GraphicsDevice ).GetField( "_disposeContexts", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ) ).Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private static void Run( string storage, Func<Game1, Pad, IEnumerable> script )
        {
            Environment.SetEnvironmentVariable( "ABAND_STORAGE_DIR", storage );
            using( var game = new Game1() )
            {
                game.Components.Add( new Pad( game, pad => Then( script( game, pad ), game ) ) );
                game.Run();
            }
        }

        /// <summary>
        /// Record, Listen, Lessons and Degree are locked in trial, and the profile is saved only
        /// outside it, so these runs are on the full game.
        /// </summary>
        public static void PlayFullGame( string storage, params Func<Game1, Pad, IEnumerable>[] scripts )
        {
            Guide.SimulateTrialMode = false;
            try
            {
                foreach( var script in scripts ) Play( storage, script );
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        /// <summary>
        /// A private field of the object or of its base classes.
        /// </summary>
        public static object Field( object o, string name )
        {
            for( Type t = o.GetType(); t != null; t = t.BaseType )
            {
                FieldInfo f = t.GetField( name, BindingFlags.NonPublic | BindingFlags.Instance );
                if( f != null ) return f.GetValue( o );
            }
            throw new MissingFieldException( name );
        }

        private static IEnumerable Then( IEnumerable script, Game1 game )
        {
            foreach( object frame in script ) yield return frame;
            game.Exit();
        }

        public static IEnumerable Until( Func<bool> condition, double seconds, string what )
        {
            for( int frame = 0; !condition(); frame++ )
            {
                if( frame > seconds * 60 ) throw new TimeoutException( what );
                yield return null;
            }
        }

        /// <summary>
        /// From the splash to the main menu, choosing the kit when the profile has none (A, the
        /// first kit, unless other buttons are given).
        /// </summary>
        public static IEnumerable ToMainMenu( Game1 game, Pad pad, params string[] kitChoice )
        {
            foreach( object f in Until( () => game.gameState == eGameState.MenuFrontEnd, 30, "front end" ) ) yield return f;
            foreach( object f in Pad.Wait( 2 ) ) yield return f;
            foreach( object f in pad.Press( "Start" ) ) yield return f;
            foreach( object f in Until( () => game.gameState == eGameState.MenuDrumSelect || game.gameState == eGameState.MenuMain, 20, "kit choice or main menu" ) ) yield return f;
            if( game.gameState == eGameState.MenuDrumSelect )
            {
                foreach( object f in Pad.Wait( 2 ) ) yield return f;
                foreach( string b in kitChoice.Length > 0 ? kitChoice : new[] { "A" } ) foreach( object f in pad.Press( b ) ) yield return f;
            }
            foreach( object f in Until( () => game.gameState == eGameState.MenuMain, 20, "main menu" ) ) yield return f;
            foreach( object f in Pad.Wait( 2 ) ) yield return f;
        }
    }
}
