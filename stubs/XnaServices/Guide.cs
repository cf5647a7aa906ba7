// Stands in for XNA 4.0's Microsoft.Xna.Framework.GamerServices.Guide: never shown, stays in trial, sells nothing.
namespace Microsoft.Xna.Framework.GamerServices
{
    using System;
    using Microsoft.Xna.Framework.Input;

    public static class Guide
    {
        /// <summary>
        /// What IsTrialMode answers. Only a test sets it.
        /// </summary>
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode => SimulateTrialMode;

        public static bool IsVisible => false;

        /// <summary>
        /// Signs in a local, offline gamer on each pad holding Start (the pad that asks), at most
        /// paneCount; when no pad holds Start, on PlayerIndex.One.
        /// </summary>
        public static void ShowSignIn( int paneCount, bool onlineOnly )
        {
            if( onlineOnly )
            {
                return;
            }
            int signed = 0;
            for( PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four && signed < paneCount; i++ )
            {
                if( StartHeld( i ) )
                {
                    Gamer.SignedInGamers.SignIn( i );
                    signed++;
                }
            }
            if( signed == 0 )
            {
                Gamer.SignedInGamers.SignIn( PlayerIndex.One );
            }
        }

        private static bool StartHeld( PlayerIndex index )
        {
            try
            {
                GamePadState state = GamePad.GetState( index );
                return state.IsConnected && state.Buttons.Start == ButtonState.Pressed;
            }
            catch( Exception )
            {
                return false;
            }
        }

        public static void ShowMarketplace( PlayerIndex player )
        {
        }

        public static IAsyncResult BeginShowKeyboardInput( PlayerIndex player, string title, string description,
            string defaultText, AsyncCallback callback, object state )
        {
            return new DoneResult( defaultText, callback, state );
        }

        public static string EndShowKeyboardInput( IAsyncResult result )
        {
            return DoneResult.Take<string>( result );
        }
    }
}
