using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ContentBeat;

namespace ABand
{
    /// <summary>
    /// The arcade player: grades the pad hits against the song's elements in order, tells the
    /// stage and counts into the stats. moveIndex is the oldest element not graded yet.
    /// </summary>
    class ArcadePlayer
    {
        #region Fields
        /// <summary>
        /// 7 is "no instrument" for InstrInput and Song.
        /// </summary>
        const int NO_INSTRUMENT = 7;

        /// <summary>
        /// Hits further than this from the next element, in ms, are not graded, so an early hit
        /// does not spend it. It matches the song's miss threshold.
        /// </summary>
        const double HIT_WINDOW = 100.0;

        readonly Game1 game;
        readonly GameArcade gameArcade;
        readonly Drums drums;
        readonly ArcadeStats stats;

        Song song;
        int drumkit;
        int moveIndex;
        bool isGig = true;
        #endregion

        #region Methods
        public ArcadePlayer( Game1 game, GameArcade gameArcade, Drums drums )
        {
            this.game = game;
            this.gameArcade = gameArcade;
            this.drums = drums;
            stats = new ArcadeStats( game );
        }

        public void InitPlayer( Song songIn, eDrumkitType drumkitIn )
        {
            song = songIn;
            drumkit = (int)drumkitIn;
            moveIndex = 0;
            stats.Reset( song.GetNumMoves );
        }

        public void Update( GameTime gameTime, double currentTime, bool gig )
        {
            isGig = gig;
            InstrInput instrInput = drums.Update( gameTime );
            gameArcade.SetFeedBackCounter( instrInput );

            if( moveIndex >= song.GetNumMoves )
            {
                return;
            }

            // Without a hit near the element only its expiry is checked (Gone after the window).
            int result;
            if( instrInput.instrument1 == NO_INSTRUMENT ||
                Math.Abs( currentTime - song.GetBeatElement( moveIndex ).time ) >= HIT_WINDOW )
            {
                result = song.IsElementCorrect( currentTime, NO_INSTRUMENT, NO_INSTRUMENT, NO_INSTRUMENT, moveIndex, drumkit );
            }
            else
            {
                result = song.IsElementCorrect( currentTime, instrInput.instrument1, instrInput.instrument2, instrInput.instrument3, moveIndex, drumkit );
            }

            SetResult( gameTime, (eMoveResult)result );
        }

        /// <summary>
        /// Every element whose time has come is played as perfect, several in one frame if need be.
        /// </summary>
        public void UpdateAutoPlay( GameTime gameTime, double currentTime, bool gig )
        {
            isGig = gig;

            while( moveIndex < song.GetNumMoves && currentTime >= song.GetBeatElement( moveIndex ).time )
            {
                BeatElement element = song.GetBeatElement( moveIndex );
                InstrInput instrInput = new InstrInput( 0 );
                for( int i = 0; i < element.instrList.Count; i++ )
                {
                    instrInput.AddInstr( element.GetInstrument( i ) );
                }
                gameArcade.SetFeedBackCounter( instrInput );
                SetResult( gameTime, eMoveResult.Perfect );
            }
        }

        /// <summary>
        /// The running score sits in the counter; rehearsal keeps no score.
        /// </summary>
        public void Draw( SpriteBatch spriteBatch )
        {
            if( isGig )
            {
                game.DrawString14( spriteBatch, eAlignment.Centre, stats.GetScoreString(), CommonText.A_COUNTER_SCORE, 0f, Color.White );
            }
        }

        public ArcadeStats GetArcadeStats()
        {
            return stats;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// None (still waiting) changes nothing. Any other result closes the current element.
        /// </summary>
        void SetResult( GameTime gameTime, eMoveResult result )
        {
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService( typeof( IAudioManagerService ) );

            switch( result )
            {
                case eMoveResult.Perfect:
                case eMoveResult.Good:
                case eMoveResult.Poor:
                    if( result == eMoveResult.Perfect )
                        stats.IncPerfects();
                    else if( result == eMoveResult.Good )
                        stats.IncGoods();
                    else
                        stats.IncPoors();
                    gameArcade.SetFeedback( gameTime, song.GetBeatElement( moveIndex ), result, isGig );
                    audio.ArcadeNotMiss();
                    NextMove();
                    break;

                case eMoveResult.Miss:
                case eMoveResult.Gone:
                    // Miss is a wrong or badly timed hit, Gone an element left unplayed; both cost
                    // a miss, mute the drum track a moment and, in a gig, wear the lights down.
                    stats.IncMisses();
                    gameArcade.SetFeedback( gameTime, song.GetBeatElement( moveIndex ), result, isGig );
                    if( isGig )
                        gameArcade.DecreaseCounterLights( gameTime );
                    if( result == eMoveResult.Miss )
                        audio.PlayFX( eFXSound.ArcadeFail );
                    audio.ArcadeMiss( gameTime );
                    NextMove();
                    break;
            }
        }

        /// <summary>
        /// Elements are closed in order, so the one killed here is the oldest live one, as
        /// SetElementDead needs. One that scrolled away is already dead and counted.
        /// </summary>
        void NextMove()
        {
            if( gameArcade.GetElement( moveIndex ).IsAlive() )
            {
                gameArcade.SetElementDead( moveIndex );
            }
            moveIndex++;
        }
        #endregion
    }
}
