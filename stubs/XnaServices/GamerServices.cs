// Stands in for XNA 4.0's Microsoft.Xna.Framework.GamerServices sign-in, profile and presence types: local offline gamers only.
namespace Microsoft.Xna.Framework.GamerServices
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    #region Gamers

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }
    }

    public class SignedInGamer : Gamer
    {
        internal SignedInGamer( PlayerIndex index )
        {
            PlayerIndex = index;
            Gamertag = "Player" + ( (int)index + 1 );
        }

        public PlayerIndex PlayerIndex { get; }
        /// <summary>
        /// Fixed false in this stub; XNA reports whether the profile is signed in to Xbox LIVE.
        /// </summary>
        public bool IsSignedInToLive => false;
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
        public GamerPresence Presence { get; } = new GamerPresence();

        public GamerProfile GetProfile()
        {
            return new GamerProfile();
        }
    }

    public class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        private readonly SignedInGamer[] gamers = new SignedInGamer[ 4 ];

        public SignedInGamer this[ PlayerIndex index ] => gamers[ (int)index ];

        internal void SignIn( PlayerIndex index )
        {
            gamers[ (int)index ] ??= new SignedInGamer( index );
        }

        public IEnumerator<SignedInGamer> GetEnumerator()
        {
            foreach( SignedInGamer gamer in gamers )
            {
                if( gamer != null )
                {
                    yield return gamer;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #endregion

    #region Profile, privileges, presence

    public class GamerProfile
    {
        // A blank 64x64 PNG: the picture a local profile has.
        private static readonly byte[] blankPicture = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAEAAAABACAYAAACqaXHeAAAAJ0lEQVR42u3BAQ0AAADCoPdPbQ43oAAAAAAAAAAAAAAAAAAAAIB3A0BAAAGveg7oAAAAAElFTkSuQmCC" );

        public Stream GetGamerPicture()
        {
            return new MemoryStream( blankPicture, false );
        }
    }

    public class GamerPrivileges
    {
        /// <summary>
        /// Fixed false here; in XNA this follows the gamer's account privileges.
        /// </summary>
        public bool AllowPurchaseContent => false;
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
        public int PresenceValue { get; set; }
    }

    public enum GamerPresenceMode
    {
        None = 0,
        SettingUp = 1,
        SelectingGameMode = 2,
        Paused = 3,
        StageResultsFailed = 4,
        StageResulstWon = 5,
    }

    #endregion

    public class GamerServicesComponent : GameComponent
    {
        /// <summary>
        /// Empty here; XNA's component initializes gamer services and updates them each frame.
        /// </summary>
        public GamerServicesComponent( Game game ) : base( game )
        {
        }
    }
}
