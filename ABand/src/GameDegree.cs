using System.Collections.Generic;
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// The challenge screen: the notes of every beat of the degree scroll to the goal in one run,
    /// a flame travels with the first note of each beat, and the wheels turn behind.
    /// </summary>
    class GameDegree : GameSchool
    {
        /// <summary>
        /// Challenge sheet: notes at 11 to 17 (17 the RB cymbal), hidden 18, goal 19, failed 20.
        /// </summary>
        private const int BEAT_OFFSET = 11;

        private static readonly Vector2[] WHEELS_BLACK_S = { Common.SC_WHEEL_BLACK_S_0, Common.SC_WHEEL_BLACK_S_1, Common.SC_WHEEL_BLACK_S_2, Common.SC_WHEEL_BLACK_S_3 };
        private static readonly Vector2[] WHEELS_BLACK_B = { Common.SC_WHEEL_BLACK_B_0, Common.SC_WHEEL_BLACK_B_1, Common.SC_WHEEL_BLACK_B_2, Common.SC_WHEEL_BLACK_B_3, Common.SC_WHEEL_BLACK_B_4, Common.SC_WHEEL_BLACK_B_5 };
        private static readonly Vector2[] WHEELS_COLOUR_S = { Common.SC_WHEEL_COLOUR_S_0, Common.SC_WHEEL_COLOUR_S_1, Common.SC_WHEEL_COLOUR_S_2, Common.SC_WHEEL_COLOUR_S_3 };
        private static readonly Vector2[] WHEELS_COLOUR_M = { Common.SC_WHEEL_COLOUR_M_0, Common.SC_WHEEL_COLOUR_M_1, Common.SC_WHEEL_COLOUR_M_2, Common.SC_WHEEL_COLOUR_M_3, Common.SC_WHEEL_COLOUR_M_4, Common.SC_WHEEL_COLOUR_M_5, Common.SC_WHEEL_COLOUR_M_6 };
        private static readonly Vector2[] WHEELS_COLOUR_B = { Common.SC_WHEEL_COLOUR_B_0, Common.SC_WHEEL_COLOUR_B_1 };

        private readonly DegreeManager degreeManager;
        private readonly Fire fire;
        /// <summary>
        /// Index of the first note of each beat; nextFire is the one the flame goes with now.
        /// </summary>
        private readonly List<int> beatStarts;
        private int nextFire;

        private string degreeName;
        private float wheelRotation, wheelSpeed;

        public GameDegree( Game1 game, DegreeManager degreeManager ) : base( game )
        {
            this.degreeManager = degreeManager;
            this.fire = new Fire();
            this.beatStarts = new List<int>();
            this.degreeName = "";
        }

        /// <summary>
        /// The degree's speed is its first beat's delay (450 or 650).
        /// </summary>
        public void Initialise( string name, float delay )
        {
            degreeName = name;
            speed = delay;
            timeToGoal = TimeToGoalFromSpeed();

            metronome.InitDegree( speed );
        }

        /// <summary>
        /// Lays the beats end to end: a note's time is its beat's start plus its time in the beat,
        /// so the note indices match UserDegree's totalIndex.
        /// </summary>
        public void StartGame( Degree degree, eDrumkitType drumkit )
        {
            int local_index = 0;
            beatStarts.Clear();
            fire.Clear();
            nextFire = 0;

            for( int b = 0; b < degree.GetNumBeats; b++ )
            {
                Beat beat = degree.GetBeat( b );
                beatStarts.Add( local_index );
                fire.Add( local_index );

                for( int j = 0; j < beat.GetNumMoves && local_index < itemList.Length; j++ )
                {
                    this.itemList[local_index].Reset();

                    for( int k = 0; k < beat.GetBeatElement( j ).instrList.Count; k++ )
                    {
                        this.itemList[local_index].SetInstrument( beat.GetInstrument( j, k ) );
                    }

                    this.itemList[local_index].SetTime( degree.GetTimeStart( b ) + beat.GetBeatElement( j ).time );
                    this.itemList[local_index].SetTextIndex( drumkit, BEAT_OFFSET );

                    local_index++;
                }
            }

            this.totalMoves = local_index;
        }

        public void Update( GameTime gameTime, double currentTime )
        {
            float timeStep = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            int num = this.movesCompleted;
            while( num < this.totalMoves &&
                this.itemList[num].time - currentTime <= this.timeToGoal )
            {
                if( this.itemList[num].Update( timeStep, this.speed ) )
                {
                    this.movesCompleted++;
                    // The flame waits at the goal until its note has gone by.
                    fire.CheckIfReset( num );
                    if( nextFire < beatStarts.Count && beatStarts[nextFire] == num )
                    {
                        nextFire++;
                    }
                }
                num++;
            }

            // The flame leaves the right edge with the first note of its beat, at the same speed.
            bool go = nextFire < beatStarts.Count && beatStarts[nextFire] < this.totalMoves &&
                this.itemList[beatStarts[nextFire]].time - currentTime <= this.timeToGoal;
            fire.Update( go, gameTime, this.speed );

            metronome.Update( gameTime );
            UpdateDecoration( gameTime );
        }

        public void UpdateMetronome( GameTime gameTime )
        {
            metronome.Update( gameTime );
        }

        public void UpdateDecoration( GameTime gameTime )
        {
            float ste = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            this.wheelSpeed = MoreMathHelper.ClampMin( this.wheelSpeed - ste * INC_SPEED, MIN_SPEED );
            this.wheelRotation -= ste * this.wheelSpeed;
        }

        /// <summary>
        /// currentBeat is the beat the player is on, shown under the degree's name.
        /// </summary>
        public void Draw( int currentBeat )
        {
            DrawBackground( this.wheelRotation );
            this.metronome.Draw( spriteBatch, spriteSheet.GetSingleTexture, spriteSheet.GetSpritePosition( 1 ), spriteSheet.GetSpritePosition( 19 ) );
            fire.Draw( spriteBatch, spriteSheet );

            int num = this.movesCompleted;
            while( num < this.totalMoves && this.itemList[num].alive )
            {
                this.itemList[num].DrawDegree( spriteBatch, spriteSheet );
                num++;
            }

            game.DrawString14( spriteBatch, eAlignment.Left, degreeName, CommonText.S_LESSON_NAME, 0f, Common.M_COLOR_ORANGE );
            game.DrawString14( spriteBatch, eAlignment.Left, ( currentBeat + 1 ) + ". " + degreeManager.GetCurrentBeatName( currentBeat ), CommonText.S_LESSON_DIFFICULTY, 0f, Common.M_COLOR_ORANGE );
        }

        /// <summary>
        /// Sprites: 0 back, 23 bottom, 24 wheel, 25 guitar, 26 snake's tail, 27 to 31 the small
        /// and big black wheels and the small, medium and big colour wheels.
        /// </summary>
        public void DrawBackground( float wheelRotationIn )
        {
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition( 0 ), Color.White );
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.SC_BG_BOTTOM, spriteSheet.GetSpritePosition( 23 ), Color.White );

            DrawWheels( WHEELS_BLACK_S, 27, Common.SC_WHEEL_BLACK_S_ORI, wheelRotationIn );
            DrawWheels( WHEELS_BLACK_B, 28, Common.SC_WHEEL_B_ORIGEN, wheelRotationIn );
            DrawWheels( WHEELS_COLOUR_S, 29, Common.SC_WHEEL_COLOUR_S_O, wheelRotationIn );
            DrawWheels( WHEELS_COLOUR_M, 30, Common.SC_WHEEL_COLOUR_M_O, wheelRotationIn );
            DrawWheels( WHEELS_COLOUR_B, 31, Common.SC_WHEEL_B_ORIGEN, wheelRotationIn );

            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.SC_WHEEL, spriteSheet.GetSpritePosition( 24 ), Color.White, wheelRotationIn, Common.SC_WHEEL_ORIG, 1f, SpriteEffects.None, 1f );
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.SC_GUITAR, spriteSheet.GetSpritePosition( 25 ), Color.White, 0f, Common.SC_GUITAR_ORIG, 1f, SpriteEffects.None, 1f );

            // The two tails face each other, one the mirror of the other.
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.SC_SNAKES_TALE_0, spriteSheet.GetSpritePosition( 26 ), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f );
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.SC_SNAKES_TALE_1, spriteSheet.GetSpritePosition( 26 ), Color.White );
        }

        public override void Reset()
        {
            base.Reset();
            fire.Clear();
            beatStarts.Clear();
            nextFire = 0;
        }

        private void DrawWheels( Vector2[] positions, int sprite, Vector2 origin, float rotation )
        {
            for( int i = 0; i < positions.Length; i++ )
            {
                spriteBatch.Draw( spriteSheet.GetSingleTexture, positions[i], spriteSheet.GetSpritePosition( sprite ), Color.White, rotation, origin, 1f, SpriteEffects.None, 1f );
            }
        }
    }
}
