// Stands in for the game pad or drum kit: an SDL virtual game controller that MonoGame sees as
// GamePad PlayerIndex.One, pressed by a script run one step a frame on the game's own thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace VirtualPad
{
    public class VirtualPad : GameComponent
    {
        private const string SDL = "libSDL2-2.0.so.0";
        private const int PRESS_FRAMES = 3;

        [DllImport( SDL )] private static extern int SDL_JoystickAttachVirtual( int type, int naxes, int nbuttons, int nhats );
        [DllImport( SDL )] private static extern IntPtr SDL_JoystickOpen( int deviceIndex );
        [DllImport( SDL )] private static extern int SDL_JoystickSetVirtualButton( IntPtr joystick, int button, byte value );
        [DllImport( SDL )] private static extern void SDL_JoystickUpdate();

        private static readonly Dictionary<string, int> buttons = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase )
        {
            { "A", 0 }, { "B", 1 }, { "X", 2 }, { "Y", 3 }, { "Back", 4 }, { "Guide", 5 }, { "Start", 6 },
            { "LB", 9 }, { "RB", 10 }, { "Up", 11 }, { "Down", 12 }, { "Left", 13 }, { "Right", 14 },
        };

        private static readonly Buttons[] seen =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start, 0, 0,
            Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
        };

        private readonly IEnumerator script;
        private IntPtr joystick;

        public bool Finished { get; private set; }

        /// <summary>
        /// The script is stepped once a frame; each item it yields stands for one frame.
        /// </summary>
        public VirtualPad( Game game, Func<VirtualPad, IEnumerable> script ) : base( game )
        {
            this.script = script( this ).GetEnumerator();
        }

        public override void Update( GameTime gameTime )
        {
            // SDL is up once the game runs, so the controller is attached on the first update.
            if( joystick == IntPtr.Zero )
            {
                joystick = SDL_JoystickOpen( SDL_JoystickAttachVirtual( 1, 6, 15, 0 ) );
            }
            else if( !Finished && !script.MoveNext() )
            {
                Finished = true;
            }
            base.Update( gameTime );
        }

        public void Set( string button, bool down )
        {
            SDL_JoystickSetVirtualButton( joystick, buttons[button], (byte)( down ? 1 : 0 ) );
            // Seen by the next read, even when a slow tick runs several updates between SDL's event pumps.
            SDL_JoystickUpdate();
        }

        /// <summary>
        /// Holds the button for a few frames, then lets go for as many.
        /// </summary>
        public IEnumerable Press( string button )
        {
            Set( button, true );
            for( int i = 0; i < PRESS_FRAMES || ( !Seen( button, true ) && i < 120 ); i++ ) yield return null;
            Set( button, false );
            for( int i = 0; i < PRESS_FRAMES || ( !Seen( button, false ) && i < 120 ); i++ ) yield return null;
        }

        /// <summary>
        /// SDL shows a button change only when the game pumps events, once a frame drawn; a slow
        /// game runs several updates per pump, so a press is held until the game sees it.
        /// </summary>
        private static bool Seen( string button, bool down )
        {
            return GamePad.GetState( PlayerIndex.One ).IsButtonDown( seen[buttons[button]] ) == down;
        }

        public static IEnumerable Wait( double seconds )
        {
            for( int i = 0; i < seconds * 60; i++ ) yield return null;
        }

        /// <summary>
        /// Each line names a button to press, or is "wait SECONDS".
        /// </summary>
        public IEnumerable Run( IEnumerable<string> lines )
        {
            foreach( string line in lines )
            {
                string[] words = line.Trim().Split( ' ', StringSplitOptions.RemoveEmptyEntries );
                IEnumerable step = words.Length == 0 ? Wait( 0 )
                    : words[0] == "wait" ? Wait( double.Parse( words[1], System.Globalization.CultureInfo.InvariantCulture ) )
                    : Press( words[0] );
                foreach( object frame in step ) yield return frame;
            }
        }
    }
}
